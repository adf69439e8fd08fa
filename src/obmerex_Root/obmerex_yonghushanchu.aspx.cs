/*
 * Deletes the login account of the posted employee number from obmerex_Tyonghu and answers 删除成功 if
 * a row was removed, 删除失败 if none was.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;

public partial class obmerex_yonghushanchu : System.Web.UI.Page
{
	SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		string msg;
		conn.Open();
		try
		{
			string strSql="DELETE FROM obmerex_Tyonghu WHERE obmerex_yonghu_yuangongbianhao=@zhigonghao";
			SqlCommand cmd=new SqlCommand(strSql,conn);
			// A missing number becomes an empty string.
			cmd.Parameters.AddWithValue("@zhigonghao", Request["zhigonghao"] ?? "");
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
		// The message is written after the connection closes. An exception skips the write.
		Response.Write(msg);
	}
}
