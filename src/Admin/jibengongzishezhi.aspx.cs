/*
 * Builds the HTML in shuchu: one label and one empty text box for each distinct
 * obmerex_yuangongzhiwei_yuangongzhiwei value, which the page markup then emits. The query keeps
 * only the row with the highest obmerex_yuangongzhiwei_bianhao for each distinct name, so repeated
 * names give one entry.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class obmerex_jibengongzishezhi : System.Web.UI.Page
{
    /// <summary>
    /// One connection is created per page instance from the ConnectionString setting.
    /// SqlDataAdapter.Fill opens a closed connection and closes it again, so no explicit Open is
    /// needed here.
    /// </summary>
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    public string shuchu;
    protected void Page_Load(object sender, EventArgs e)
    {
        String sql = "select obmerex_yuangongzhiwei_yuangongzhiwei from dbo.obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_bianhao in(SELECT MAX(obmerex_yuangongzhiwei_bianhao) AS id FROM dbo.obmerex_Tyuangongzhiwei GROUP BY obmerex_yuangongzhiwei_yuangongzhiwei)";
        SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
        DataSet dataset = new DataSet();
        selectcmd.Fill(dataset);
        for (int i = 0; i <= dataset.Tables[0].Rows.Count - 1; i++)
        {
                    // The ids sp0/txt0, sp1/txt1 and so on follow row position. The
                    // obmerex_jibengongzishezhiajax page runs the same query and matches the
                    // posted jibengongzi{i} to row i. With zero rows, shuchu stays null.
                    this.shuchu = this.shuchu + "<li style='float:left; width:200px;text-align:left;'><span id='sp" + i + "' style='display:inline-block;width:60px;'>" + HttpUtility.HtmlEncode(dataset.Tables[0].Rows[i][0].ToString()) + "：</span><input id='txt" + i + "' type='text' style='width:100px;'></li>";
        }
    }
}
