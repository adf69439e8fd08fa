/*
 * Builds three HTML fragments for the page markup from three independent queries run in sequence.
 * shuchu gets a label and text box for each obmerex_Tgongzileixing row. shuchuzhigonghao gets one
 * option for each employee bianhao in ascending order. shuchujieri gets a fixed first option
 * followed by one option for each obmerex_jierijiangjin_jieri.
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

public partial class obmerex_yuangonggongzishezhi : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    public string shuchu;
    public string shuchuzhigonghao;
    public string shuchujieri;
    protected void Page_Load(object sender, EventArgs e)
    {
        
            String sql = "SELECT obmerex_gongzileixing_zhonglei,obmerex_gongzileixing_zengjian FROM obmerex_Tgongzileixing";
            SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
            DataSet dataset = new DataSet();
            selectcmd.Fill(dataset);
            for (int i = 0; i <= dataset.Tables[0].Rows.Count - 1; i++)
            {
                // Only column 0, the zhonglei name, appears in the markup. The ids sp{i} and
                // txt{i} count from 0 in row order, so client code can pair label and box by
                // index.
                this.shuchu = this.shuchu + "<li style='float:left; width:220px;text-align:left;'><span id='sp"+i+"' style='display:inline-block;width:100px;'>" + HttpUtility.HtmlEncode(dataset.Tables[0].Rows[i][0].ToString()) + "：</span><input id='txt" + i + "' type='text' style='width:100px;'></li>";
            }

            // The ORDER BY makes the employee options appear sorted ascending by
            // obmerex_yuangongxinxi_yuangongbianhao.
            string sql2 = "select obmerex_yuangongxinxi_yuangongbianhao from dbo.obmerex_Tyuangongxinxi order by obmerex_yuangongxinxi_yuangongbianhao";
            SqlDataAdapter selectcmd2 = new SqlDataAdapter(sql2, conn);
            DataSet dataset2 = new DataSet();
            selectcmd2.Fill(dataset2);
            for (int i = 0; i <= dataset2.Tables[0].Rows.Count - 1; i++)
            {
                this.shuchuzhigonghao = this.shuchuzhigonghao + "<option value='" + HttpUtility.HtmlEncode(dataset2.Tables[0].Rows[i][0].ToString()) + "'>" + HttpUtility.HtmlEncode(dataset2.Tables[0].Rows[i][0].ToString()) + "</option>";
            }

            string sql3 = "select obmerex_jierijiangjin_jieri from dbo.obmerex_Tjierijiangjin";
            SqlDataAdapter selectcmd3 = new SqlDataAdapter(sql3, conn);
            DataSet dataset3 = new DataSet();
            selectcmd3.Fill(dataset3);
            // Starting with the fixed 无 option keeps that choice first and keeps the list
            // non-empty even when obmerex_Tjierijiangjin has no rows.
            this.shuchujieri = "<option value='无'>无</option>";
            for (int i = 0; i <= dataset3.Tables[0].Rows.Count - 1; i++)
            {
                this.shuchujieri = this.shuchujieri + "<option value='" + HttpUtility.HtmlEncode(dataset3.Tables[0].Rows[i][0].ToString()) + "'>" + HttpUtility.HtmlEncode(dataset3.Tables[0].Rows[i][0].ToString()) + "</option>";
            }
    }
}
