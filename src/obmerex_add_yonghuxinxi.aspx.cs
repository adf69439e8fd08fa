/*
 * On each load, reads every row of obmerex_Tbumenxinxi and builds sel_bumen, a string of HTML
 * option elements for the page's markup, led by a placeholder option with value 99999.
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

public partial class obmerex_add_yonghuxinxi : System.Web.UI.Page
{
	public string sel_bumen;
	SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		string select = "select * from dbo.obmerex_Tbumenxinxi";
		SqlDataAdapter Sqlda_select = new SqlDataAdapter(select, conn);
		DataSet Sqlds_select = new DataSet();
		Sqlda_select.Fill(Sqlds_select);
		sel_bumen = "<option value='99999'>请选择</option>";
		for(int i=0;i<=Sqlds_select.Tables[0].Rows.Count-1;i++)
		{
			// Column 0 goes into the value attribute unencoded and column 1, HTML-encoded, into
			// the visible text; the positions follow the table's own column order because the
			// query uses select *.
			sel_bumen = sel_bumen+"<option value='"+Sqlds_select.Tables[0].Rows[i][0].ToString()+"'>"+HttpUtility.HtmlEncode(Sqlds_select.Tables[0].Rows[i][1].ToString())+"</option>";
		}
	}
}
