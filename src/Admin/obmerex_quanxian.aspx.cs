/*
 * Writes the obmerex_quanxian_dengji value for the signed-in user as plain text. First it finds
 * the user's obmerex_yuangongxinxi_zhiwei by matching obmerex_yuangongxinxi_yuangongbianhao to
 * User.Identity.Name. Then it looks up that zhiwei in obmerex_Tquanxian. If that lookup does not
 * yield exactly one row, it writes "4" instead.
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

public partial class obmerex_quanxian : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);

    protected void Page_Load(object sender, EventArgs e)
    {
        String sql = "select obmerex_yuangongxinxi_zhiwei from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@bianhao";
        SqlDataAdapter selectcmd = new SqlDataAdapter(sql, conn);
        selectcmd.SelectCommand.Parameters.AddWithValue("@bianhao", User.Identity.Name);
        DataSet dataset = new DataSet();
        selectcmd.Fill(dataset);
        // If the user has no obmerex_Tyuangongxinxi row, zhiwei becomes "" and the second query
        // still runs with that value. Only the first row is used if several match.
        String zhiwei=dataset.Tables[0].Rows.Count==0 ? "" : dataset.Tables[0].Rows[0][0].ToString();

        String sql2 = "select obmerex_quanxian_dengji from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiwei";
        SqlDataAdapter selectcmd2 = new SqlDataAdapter(sql2, conn);
        selectcmd2.SelectCommand.Parameters.AddWithValue("@zhiwei", zhiwei);
        DataSet dataset2 = new DataSet();
        selectcmd2.Fill(dataset2);
        // Only exactly one match writes the stored value. Zero matches and several matches both
        // fall through to "4".
        if(dataset2.Tables[0].Rows.Count==1)
        {
            Response.Write(dataset2.Tables[0].Rows[0][0].ToString());
        }
        else{Response.Write("4");}
    }
}
