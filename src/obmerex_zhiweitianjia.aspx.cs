/*
 * Adds a row to obmerex_Tyuangongzhiwei pairing the zhiweiming request value with the bumen name
 * found for the bumenbianhao id, and writes a plain-text result. An unknown id, or a name already
 * present in that bumen, stops it before the insert.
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

public partial class obmerex_zhiweitianjia : System.Web.UI.Page
{
	SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		string select = "select obmerex_bumenxinxi_bumen from dbo.obmerex_Tbumenxinxi where obmerex_bumenxinxi_bianhao=@bumenbianhao";
		SqlDataAdapter Sqlda_select = new SqlDataAdapter(select,conn);
		Sqlda_select.SelectCommand.Parameters.AddWithValue("@bumenbianhao", Request["bumenbianhao"]);
		DataSet Sqlds_select = new DataSet();
		Sqlda_select.Fill(Sqlds_select);
		if(Sqlds_select.Tables[0].Rows.Count==0)
		{
			Response.Write("添加失败");
			return;
		}
		string sel_zhiwei = "select obmerex_yuangongzhiwei_yuangongzhiwei from dbo.obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_yuangongzhiwei=@zhiweiming and obmerex_yuangongzhiwei_suozaibumen=@suozaibumen";
		SqlDataAdapter Sqlda_sel_zhiwei = new SqlDataAdapter(sel_zhiwei,conn);
		// A missing zhiweiming becomes an empty string here and again in the insert, so the check
		// and the stored value agree.
		Sqlda_sel_zhiwei.SelectCommand.Parameters.AddWithValue("@zhiweiming", Request["zhiweiming"] ?? "");
		// The existence check is limited to one bumen, so the same zhiweiming can exist under
		// different bumen names.
		Sqlda_sel_zhiwei.SelectCommand.Parameters.AddWithValue("@suozaibumen", Sqlds_select.Tables[0].Rows[0][0].ToString());
		DataSet Sqlds_sel_zhiwei = new DataSet();
		Sqlda_sel_zhiwei.Fill(Sqlds_sel_zhiwei);
		string msg;
		if(Sqlds_sel_zhiwei.Tables[0].Rows.Count!=0)
		{
			msg = "添加失败，该职位已存在！";
			Response.Write(msg);
			return;
		}
		// conn is opened here for the command; the try/finally closes it whether the insert
		// succeeds or throws.
		conn.Open();
		try
		{
			string strSql="INSERT INTO obmerex_Tyuangongzhiwei(obmerex_yuangongzhiwei_yuangongzhiwei,obmerex_yuangongzhiwei_suozaibumen)"+
				"VALUES(@zhiweiming,@suozaibumen)";
			SqlCommand cmd=new SqlCommand(strSql,conn);
			cmd.Parameters.AddWithValue("@zhiweiming", Request["zhiweiming"] ?? "");
			// The stored suozaibumen is the name looked up from obmerex_Tbumenxinxi, not the
			// bumenbianhao id from the request.
			cmd.Parameters.AddWithValue("@suozaibumen", Sqlds_select.Tables[0].Rows[0][0].ToString());
			if(cmd.ExecuteNonQuery()>0)
			{
				msg="添加成功";
			}
			else
			{	
				msg="添加失败";
			}
		}
		finally
		{
			conn.Close();
		}
		Response.Write(msg);
	}
}
