/*
 * Builds chongzhi, a string of HTML option elements, one per row of obmerex_Tyonghu, with
 * obmerex_yonghu_yuangongbianhao as both value and text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.OleDb;

public partial class obmerex_mimachongzhi : System.Web.UI.Page
{
	/// <summary>
	/// Starts null; string concatenation treats null as empty, so with zero rows it stays null.
	/// </summary>
	public string chongzhi;
	SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		string sel_zhigongzhanghu = "select obmerex_yonghu_yuangongbianhao from dbo.obmerex_Tyonghu";
		SqlDataAdapter Sqlda_sel_zhigongzhanghu = new SqlDataAdapter(sel_zhigongzhanghu,conn);
		DataSet Sqlds_sel_zhigongzhanghu = new DataSet();
		Sqlda_sel_zhigongzhanghu.Fill(Sqlds_sel_zhigongzhanghu);
		for(int i=0;i<=Sqlds_sel_zhigongzhanghu.Tables[0].Rows.Count-1;i++)
		{
			// The same column is HTML-encoded twice, once for the attribute and once for the
			// visible text.
			chongzhi = chongzhi+"<option value='"+HttpUtility.HtmlEncode(Sqlds_sel_zhigongzhanghu.Tables[0].Rows[i][0].ToString())+"'>"+HttpUtility.HtmlEncode(Sqlds_sel_zhigongzhanghu.Tables[0].Rows[i][0].ToString())+"</option>";
		}
	}
}
