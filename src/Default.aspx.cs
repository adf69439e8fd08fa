/*
 * Builds two values for the page markup on each load. For a signed-in user, user_info is an HTML
 * greeting with their name and level, the date and a weekday from Week(). For every request,
 * yuangongshu is the row count of obmerex_Tyuangongxinxi. The user's obmerex_quanxian_dengji is
 * found through the zhiwei column of their own row, so the two user queries must run in that
 * order.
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

public partial class _Default : System.Web.UI.Page
{
	/// <summary>
	/// Stays null for anonymous requests; only the stored name is HTML-encoded, the rest is fixed
	/// markup, the level and the date.
	/// </summary>
	public string user_info;
	public int yuangongshu;
	/// <summary>
	/// Shared by every adapter on the page; Fill opens a closed connection itself and closes it
	/// again afterwards.
	/// </summary>
	SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		if(User.Identity.IsAuthenticated)
		{
			string sel_userinfo = "select obmerex_yuangongxinxi_xingming,obmerex_yuangongxinxi_zhiwei from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@zhigongbianhao";
			SqlDataAdapter Sqlda_sel_userinfo = new SqlDataAdapter(sel_userinfo, conn);
			Sqlda_sel_userinfo.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", User.Identity.Name);
			DataSet Sqlds_sel_userinfo = new DataSet();
			Sqlda_sel_userinfo.Fill(Sqlds_sel_userinfo);
			string quanxian = "select obmerex_quanxian_dengji from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiwei";
			SqlDataAdapter Sqlda_quanxian = new SqlDataAdapter(quanxian, conn);
			// Column 1 of the user row is the zhiwei value; if no row matches User.Identity.Name,
			// Rows[0] throws here.
			Sqlda_quanxian.SelectCommand.Parameters.AddWithValue("@zhiwei", Sqlds_sel_userinfo.Tables[0].Rows[0][1].ToString());
			DataSet Sqlds_quanxian = new DataSet();
			Sqlda_quanxian.Fill(Sqlds_quanxian);
			if (Sqlds_quanxian.Tables[0].Rows.Count == 0)
			{
				Sqlds_quanxian.Tables[0].Rows.Add(4);//未设置权限的职位按 4 级（职员）
			}
			user_info = "欢迎您："+HttpUtility.HtmlEncode(Sqlds_sel_userinfo.Tables[0].Rows[0][0].ToString())+"<br />您的权限等级："+Sqlds_quanxian.Tables[0].Rows[0][0]+"级<br />今天是"+System.DateTime.Now.Year.ToString()+"年"+System.DateTime.Now.Month.ToString()+"月"+System.DateTime.Now.Day.ToString()+"日"+Week()+"<br />祝您生活愉快！<a href='javascript:void(0)' onclick='anquantuichu()'>安全退出</a>";
		}
		string select = "select obmerex_yuangongxinxi_bianhao from dbo.obmerex_Tyuangongxinxi";
		SqlDataAdapter Sqlda_select = new SqlDataAdapter(select, conn);
		DataSet Sqlds_select = new DataSet();
		Sqlda_select.Fill(Sqlds_select);
		// Counts rows by loading every bianhao value into the DataSet, not with a COUNT query.
		yuangongshu = Sqlds_select.Tables[0].Rows.Count;
	}
	public string Week()
	{
		string[] arrWeek = new string[7]{"星期日","星期一","星期二","星期三","星期四","星期五","星期六"};
		// DayOfWeek runs from 0 for Sunday to 6 for Saturday, matching the index order of arrWeek.
		string week = arrWeek[Convert.ToInt32(System.DateTime.Now.DayOfWeek)];
		return week;
	}
}
