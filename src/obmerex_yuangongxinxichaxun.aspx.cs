/*
 * Fills yuangongxinxi with HTML table rows from obmerex_Tyuangongxinxi chosen by the caller's
 * dengji, with paging links in yeshu, the page count in jiye and the matching row count in
 * tiaoshu. The caller's row, found by User.Identity.Name, gives their zhiwei, which is looked up
 * in obmerex_Tquanxian; a zhiwei with no level counts as 4. Level 1 sees all rows, level 2 only
 * rows with their own bumen, both ten per page, and levels 3 and 4 only their own row. The yeshu
 * request value picks the page, and links call the client function sel_yuangonginfo.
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

public partial class obmerex_yuangongxinxichaxun : System.Web.UI.Page
{
	/// <summary>
	/// Holds either table rows or the fixed no-data message; the page writes it as markup.
	/// </summary>
	public string yuangongxinxi;
	/// <summary>
	/// Pages needed at ten rows each; stays 0 when the method returns early.
	/// </summary>
	public int jiye;
	public string yeshu;
	public int tiaoshu;
	SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
	protected void Page_Load(object sender, EventArgs e)
	{
		string sel_userinfo = "select obmerex_yuangongxinxi_zhiwei,obmerex_yuangongxinxi_bumen from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@zhigongbianhao";
		SqlDataAdapter Sqlda_sel_userinfo = new SqlDataAdapter(sel_userinfo, conn);
		Sqlda_sel_userinfo.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", User.Identity.Name);
		DataSet Sqlds_sel_userinfo = new DataSet();
		Sqlda_sel_userinfo.Fill(Sqlds_sel_userinfo);
		// Without a row for the caller there is no zhiwei to look up, so the method stops with the
		// no-data message.
		if(Sqlds_sel_userinfo.Tables[0].Rows.Count==0)
		{
			yuangongxinxi = "抱歉，暂无数据";
			return;
		}
		string quanxian = "select obmerex_quanxian_dengji from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiwei";
		SqlDataAdapter Sqlda_quanxian = new SqlDataAdapter(quanxian, conn);
		// Column 0 of the caller's row is their zhiwei, which selects the obmerex_Tquanxian row.
		Sqlda_quanxian.SelectCommand.Parameters.AddWithValue("@zhiwei", Sqlds_sel_userinfo.Tables[0].Rows[0][0].ToString());
		DataSet Sqlds_quanxian = new DataSet();
		Sqlda_quanxian.Fill(Sqlds_quanxian);
		if (Sqlds_quanxian.Tables[0].Rows.Count == 0)
		{
			Sqlds_quanxian.Tables[0].Rows.Add(4);//未设置权限的职位按 4 级（职员）
		}
		// The level is parsed as short; a level outside 1 to 4 matches no branch and leaves every
		// output field at its default.
		if(short.Parse(Sqlds_quanxian.Tables[0].Rows[0][0].ToString())==1)
		{
			// Request["yeshu"] must be present and parse as a short, or the request ends in an
			// exception; values above jiye are clamped below, while zero or negative values pass
			// through unchanged.
			int dangqianye = short.Parse(Request["yeshu"].ToString());
			string strSql1="SELECT obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM obmerex_Tyuangongxinxi";
			SqlDataAdapter Sqlda_1 = new SqlDataAdapter(strSql1,conn);
			DataSet Sqlds_1 = new DataSet();
			Sqlda_1.Fill(Sqlds_1);
			if(Sqlds_1.Tables[0].Rows.Count==0)
			{
				yuangongxinxi = "抱歉，暂无数据";
				return;
			}
			// Ceiling division: 25 rows gives 25/10+1 = 3 pages, 30 rows gives exactly 3.
			if(Sqlds_1.Tables[0].Rows.Count%10!=0)
			{
				jiye = Sqlds_1.Tables[0].Rows.Count/10+1;
			}
			else
			{
				jiye = Sqlds_1.Tables[0].Rows.Count/10;
			}
			if(dangqianye>jiye)
			{
				dangqianye = jiye;
			}
			// tiaoshu is the full matching row count, not the number shown on this page.
			tiaoshu = Sqlds_1.Tables[0].Rows.Count;
			//------------------------------------分页
			int o=10*(dangqianye-1)+1;//每页的开始条数

			//上一页
			for(int i=dangqianye-2;i<dangqianye+2+1;i++)
			{ 
				// The loop visits i from dangqianye-2 to dangqianye+2, so up to five page numbers
				// surround the current one. The previous link is plain text on page 1, emitted
				// when i reaches 1; on other pages it links to dangqianye-1 and is emitted on the
				// first pass, before any number.
				if(dangqianye==1 && i==1)
				{	
					yeshu = yeshu + "<span>上一页</span>&nbsp;";
				}
				else if(i==dangqianye-2 && dangqianye!=1)	
				{	
					int shangyiye = i+1;
					yeshu = yeshu+"<a href='javascript:void(0)' onclick=\"sel_yuangonginfo('"+shangyiye+"')\"><span>上一页</span></a>&nbsp;";					
				}
				// Only numbers within 1..jiye are output, the current page as plain text and the
				// others as links. Example: page 5 of 9 yields previous, 3 4 5 6 7, next.
				if(i>0 && i<=jiye) 
				{
					if(i==dangqianye)			
					{
						yeshu = yeshu+"<span>"+i+"</span>&nbsp;";
					}
					else
					{		
						yeshu = yeshu+"<a href='javascript:void(0)'  onclick=\"sel_yuangonginfo('"+i+"')\">"+i+"</a>&nbsp;";							
					}
				}
				// The next link is plain text on the last page, emitted after number jiye;
				// otherwise it links to dangqianye+1 and is emitted on the final pass, after the
				// numbers.
				if(dangqianye == jiye && i==jiye)	
				{	
					yeshu = yeshu + "<span>下一页</span>&nbsp;";
				}
				else if(i==dangqianye+2 && dangqianye!=jiye)	
				{
					int xyiye = i-1;
					yeshu = yeshu+"<a href='javascript:void(0)' onclick=\"sel_yuangonginfo('"+xyiye+"')\"><span>下一页</span></a>&nbsp;";							
				}
			}
			//行数据sql
			string strSql2="SELECT TOP 10 "+
				"obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM dbo.obmerex_Tyuangongxinxi "+
				"WHERE obmerex_yuangongxinxi_bianhao >=(SELECT ISNULL(MAX(obmerex_yuangongxinxi_bianhao),0) FROM "+
				"(SELECT TOP "+o+" obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM dbo.obmerex_Tyuangongxinxi ORDER BY obmerex_yuangongxinxi_bianhao) obmerex_yuangongxinxi_bianhao)ORDER BY obmerex_yuangongxinxi_bianhao";
			// The inner query takes the first o rows by bianhao, and the outer one returns ten
			// rows from the largest of those bianhao values upward. For page 3, o is 21, so the
			// page starts at the 21st bianhao; ISNULL gives 0 if the inner set is empty.
			SqlDataAdapter Sqlda_2 = new SqlDataAdapter(strSql2,conn);
			DataSet Sqlds_2 = new DataSet();
			Sqlda_2.Fill(Sqlds_2);
			for(int j=0;j<=Sqlds_2.Tables[0].Rows.Count-1;j++)
			{
				// Each of the seven selected columns becomes one HTML-encoded cell, in query
				// order.
				yuangongxinxi = yuangongxinxi+"<tr><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][0].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][1].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][2].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][3].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][4].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][5].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][6].ToString())+"</td></tr>";
			}
		}
		else if(short.Parse(Sqlds_quanxian.Tables[0].Rows[0][0].ToString())==2)
		{
			int dangqianye = short.Parse(Request["yeshu"].ToString());
			string strSql1="SELECT obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_bumen=@bumen";
			SqlDataAdapter Sqlda_1 = new SqlDataAdapter(strSql1,conn);
			// Column 1 of the caller's row is their bumen; both strSql1 and strSql2 filter on it,
			// so the row count and the pages cover only that bumen.
			Sqlda_1.SelectCommand.Parameters.AddWithValue("@bumen", Sqlds_sel_userinfo.Tables[0].Rows[0][1].ToString());
			DataSet Sqlds_1 = new DataSet();
			Sqlda_1.Fill(Sqlds_1);
			if(Sqlds_1.Tables[0].Rows.Count==0)
			{
				yuangongxinxi = "抱歉，暂无数据";
				return;
			}
			if(Sqlds_1.Tables[0].Rows.Count%10!=0)
			{
				jiye = Sqlds_1.Tables[0].Rows.Count/10+1;
			}
			else
			{
				jiye = Sqlds_1.Tables[0].Rows.Count/10;
			}
			if(dangqianye>jiye)
			{
				dangqianye = jiye;
			}
			tiaoshu = Sqlds_1.Tables[0].Rows.Count;
			//------------------------------------分页
			int o=10*(dangqianye-1)+1;//每页的开始条数

			//上一页
			for(int i=dangqianye-2;i<dangqianye+2+1;i++)
			{ 
				if(dangqianye==1 && i==1)
				{	
					yeshu = yeshu + "<span>上一页</span>&nbsp;";
				}
				else if(i==dangqianye-2 && dangqianye!=1)	
				{	
					int shangyiye = i+1;
					yeshu = yeshu+"<a href='javascript:void(0)' onclick=\"sel_yuangonginfo('"+shangyiye+"')\"><span>上一页</span></a>&nbsp;";					
				}
				if(i>0 && i<=jiye) 
				{
					if(i==dangqianye)			
					{
						yeshu = yeshu+"<span>"+i+"</span>&nbsp;";
					}
					else
					{		
						yeshu = yeshu+"<a href='javascript:void(0)'  onclick=\"sel_yuangonginfo('"+i+"')\">"+i+"</a>&nbsp;";							
					}
				}
				if(dangqianye == jiye && i==jiye)	
				{	
					yeshu = yeshu + "<span>下一页</span>&nbsp;";
				}
				else if(i==dangqianye+2 && dangqianye!=jiye)	
				{
					int xyiye = i-1;
					yeshu = yeshu+"<a href='javascript:void(0)' onclick=\"sel_yuangonginfo('"+xyiye+"')\"><span>下一页</span></a>&nbsp;";							
				}
			}
			//行数据sql
			string strSql2="SELECT TOP 10 "+
				"obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM dbo.obmerex_Tyuangongxinxi "+
				"WHERE obmerex_yuangongxinxi_bumen=@bumen and obmerex_yuangongxinxi_bianhao >=(SELECT ISNULL(MAX(obmerex_yuangongxinxi_bianhao),0) FROM "+
				"(SELECT TOP "+o+" obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_bumen=@bumen ORDER BY obmerex_yuangongxinxi_bianhao) obmerex_yuangongxinxi_bianhao)ORDER BY obmerex_yuangongxinxi_bianhao";
			SqlDataAdapter Sqlda_2 = new SqlDataAdapter(strSql2,conn);
			// @bumen appears twice in strSql2, in the outer filter and in the inner TOP o, so the
			// starting bianhao is the o-th within that bumen.
			Sqlda_2.SelectCommand.Parameters.AddWithValue("@bumen", Sqlds_sel_userinfo.Tables[0].Rows[0][1].ToString());
			DataSet Sqlds_2 = new DataSet();
			Sqlda_2.Fill(Sqlds_2);
			for(int j=0;j<=Sqlds_2.Tables[0].Rows.Count-1;j++)
			{
				yuangongxinxi = yuangongxinxi+"<tr><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][0].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][1].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][2].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][3].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][4].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][5].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[j][6].ToString())+"</td></tr>";
			}
		}
		else if(short.Parse(Sqlds_quanxian.Tables[0].Rows[0][0].ToString())==3 || short.Parse(Sqlds_quanxian.Tables[0].Rows[0][0].ToString())==4)
		{
			int dangqianye = short.Parse(Request["yeshu"].ToString());
			string strSql1 = "SELECT obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@zhigongbianhao";
			SqlDataAdapter Sqlda_1 = new SqlDataAdapter(strSql1,conn);
			Sqlda_1.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", User.Identity.Name);
			DataSet Sqlds_1 = new DataSet();
			Sqlda_1.Fill(Sqlds_1);
			if(Sqlds_1.Tables[0].Rows.Count==0)
			{
				yuangongxinxi = "抱歉，暂无数据";
				return;
			}
			if(Sqlds_1.Tables[0].Rows.Count%10!=0)
			{
				jiye = Sqlds_1.Tables[0].Rows.Count/10+1;
			}
			else
			{
				jiye = Sqlds_1.Tables[0].Rows.Count/10;
			}
			if(dangqianye>jiye)
			{
				dangqianye = jiye;
			}
			tiaoshu = Sqlds_1.Tables[0].Rows.Count;
			// Repeats the strSql1 query; this branch never sets yeshu, so no paging links appear.
			string strSql2 = " SELECT obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao,obmerex_yuangongxinxi_xingming,"+
				"obmerex_yuangongxinxi_xingbie,obmerex_yuangongxinxi_nianling,obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei "+
				"FROM obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@zhigongbianhao";
			SqlDataAdapter Sqlda_2 = new SqlDataAdapter(strSql2,conn);
			Sqlda_2.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", User.Identity.Name);
			DataSet Sqlds_2 = new DataSet();
			Sqlda_2.Fill(Sqlds_2);
			// Assigns rather than appends, so only the first row is shown even if several rows
			// share the caller's yuangongbianhao.
			yuangongxinxi = "<tr><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[0][0].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[0][1].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[0][2].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[0][3].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[0][4].ToString())+"</td><td>"+HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[0][5].ToString())+"</td><td>"+
				HttpUtility.HtmlEncode(Sqlds_2.Tables[0].Rows[0][6].ToString())+"</td></tr>";
		}
	}
}
