/*
 * Deletes the obmerex_Tquanxian rows whose zhiwei equals the zhiweiming request value and writes a
 * plain-text result to the response.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.OleDb;

public partial class obmerex_quanxianshanchu : System.Web.UI.Page
{
	SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		string msg;
		conn.Open();
		try
		{
			// The IN clause lets the delete touch rows only when the caller's own zhiwei, joined
			// through obmerex_Tyuangongxinxi by User.Identity.Name, maps to dengji 1; otherwise
			// nothing matches and the failure message is sent.
			string strSql="DELETE FROM obmerex_Tquanxian WHERE obmerex_quanxian_yuangongzhiwei=@zhiweiming"+
				" AND 1 IN (SELECT q.obmerex_quanxian_dengji FROM obmerex_Tquanxian q,obmerex_Tyuangongxinxi y WHERE q.obmerex_quanxian_yuangongzhiwei=y.obmerex_yuangongxinxi_zhiwei AND y.obmerex_yuangongxinxi_yuangongbianhao=@bianhao)";
			SqlCommand cmd=new SqlCommand(strSql,conn);
			// A missing zhiweiming becomes an empty string, which matches only a zhiwei stored as
			// empty.
			cmd.Parameters.AddWithValue("@zhiweiming", Request["zhiweiming"] ?? "");
			cmd.Parameters.AddWithValue("@bianhao", User.Identity.Name);
			if(cmd.ExecuteNonQuery()>0)
			{
				msg="删除成功";
			}
			else
			{	
				msg="删除失败";
			}
		}
		finally
		{
			conn.Close();
		}
		Response.Write(msg);
	}
}
