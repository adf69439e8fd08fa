/*
 * Adds a row to obmerex_Tyuangongxinxi from request values and writes a plain-text result. It
 * first rejects a zhigonghao that already has a row, then turns the suozaibumen and suoshuzhiwu
 * ids into names from obmerex_Tbumenxinxi and obmerex_Tyuangongzhiwei and stores those names, not
 * the ids. Each failed check writes a message and returns before the insert.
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

public partial class obmerex_zhigongxinxitianjia : System.Web.UI.Page
{
	SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		string select = "select obmerex_yuangongxinxi_bianhao from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@zhigonghao";
		SqlDataAdapter Sqlda_select = new SqlDataAdapter(select, conn);
		Sqlda_select.SelectCommand.Parameters.AddWithValue("@zhigonghao", Request["zhigonghao"]);
		DataSet Sqlds_select = new DataSet();
		Sqlda_select.Fill(Sqlds_select);
		string msg;
		if(Sqlds_select.Tables[0].Rows.Count!=0)
		{
			msg = "添加失败，该职工已存在！";
			Response.Write(msg);
			return;
		}
		string sel_bumenname = "select obmerex_bumenxinxi_bumen from dbo.obmerex_Tbumenxinxi where obmerex_bumenxinxi_bianhao=@suozaibumen";
		SqlDataAdapter Sqlda_sel_bumenname = new SqlDataAdapter(sel_bumenname, conn);
		Sqlda_sel_bumenname.SelectCommand.Parameters.AddWithValue("@suozaibumen", Request["suozaibumen"]);
		DataSet Sqlds_sel_bumenname = new DataSet();
		Sqlda_sel_bumenname.Fill(Sqlds_sel_bumenname);
		if(Sqlds_sel_bumenname.Tables[0].Rows.Count==0)
		{
			Response.Write("添加失败");
			return;
		}
		// Only the first matching name is used if several rows share the id.
		string bumen = Sqlds_sel_bumenname.Tables[0].Rows[0][0].ToString();
		string sel_zhiweiname = "select obmerex_yuangongzhiwei_yuangongzhiwei from dbo.obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_bianhao=@suoshuzhiwu";
		SqlDataAdapter Sqlda_sel_zhiweiname = new SqlDataAdapter(sel_zhiweiname, conn);
		Sqlda_sel_zhiweiname.SelectCommand.Parameters.AddWithValue("@suoshuzhiwu", Request["suoshuzhiwu"]);
		DataSet Sqlds_sel_zhiweiname = new DataSet();
		Sqlda_sel_zhiweiname.Fill(Sqlds_sel_zhiweiname);
		if(Sqlds_sel_zhiweiname.Tables[0].Rows.Count==0)
		{
			Response.Write("添加失败");
			return;
		}
		string zhiwei = Sqlds_sel_zhiweiname.Tables[0].Rows[0][0].ToString();
		// The adapters above open and close conn themselves, but the command needs it opened here;
		// finally closes it even when the insert throws.
		conn.Open();
		try
		{
			string strSql = "INSERT INTO obmerex_Tyuangongxinxi(obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei)"+
				"VALUES(@zhigonghao,@xingming,@xingbie,@nianling,@bumen,@zhiwei)";
			SqlCommand cmd = new SqlCommand(strSql,conn);
			cmd.Parameters.AddWithValue("@zhigonghao", Request["zhigonghao"]);
			cmd.Parameters.AddWithValue("@xingming", Request["xingming"] ?? "");
			cmd.Parameters.AddWithValue("@xingbie", Request["xingbie"] ?? "");
			// A missing nianling is sent as DBNull so the column gets NULL, while missing xingming
			// and xingbie become empty strings.
			cmd.Parameters.AddWithValue("@nianling", (object)Request["nianling"] ?? DBNull.Value);
			cmd.Parameters.AddWithValue("@bumen", bumen);
			cmd.Parameters.AddWithValue("@zhiwei", zhiwei);
			// ExecuteNonQuery returns the number of rows affected, so 1 means the row was stored.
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
