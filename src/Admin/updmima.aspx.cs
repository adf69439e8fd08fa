/*
 * Changes the signed-in user's password and writes one plain-text result. It reads the stored
 * value for User.Identity.Name and checks yuanmima against it with obmerex_mima.Yanzheng. Only if
 * that check passes does it store obmerex_mima.Jiami applied to xinmima for the same bianhao.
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
public partial class updmima : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        String sql = "select obmerex_yonghu_mima from dbo.obmerex_Tyonghu where obmerex_yonghu_yuangongbianhao=@bianhao";
        SqlDataAdapter selectcmd = new SqlDataAdapter(sql, conn);
        selectcmd.SelectCommand.Parameters.AddWithValue("@bianhao", User.Identity.Name);
        DataSet dataset = new DataSet();
        selectcmd.Fill(dataset);
        String shuchu;
        // With no obmerex_Tyonghu row for the user, it fails before any password check.
        if (dataset.Tables[0].Rows.Count == 0)
        {
            shuchu = "修改失败";
        }
        else if (!obmerex_mima.Yanzheng(Request["yuanmima"], dataset.Tables[0].Rows [0][0].ToString()))
        {
            // This branch is reached when Yanzheng returns false for yuanmima against the stored
            // value. The table is left unchanged.
            shuchu= "原密码错误";
        }
        else
        {           
            // The connection is opened only on the update path, and the finally block closes it
            // even if the update throws.
            conn.Open();
            try
            {
                String addstr = "UPDATE obmerex_Tyonghu SET obmerex_yonghu_mima=@mima WHERE obmerex_yonghu_yuangongbianhao=@bianhao";
                SqlCommand cmd = new SqlCommand(addstr, conn);
                cmd.Parameters.AddWithValue("@mima", obmerex_mima.Jiami(Request["xinmima"]));
                // The WHERE clause uses User.Identity.Name, the same key as the lookup above, so
                // only the signed-in user's row can change.
                cmd.Parameters.AddWithValue("@bianhao", User.Identity.Name);
                if (cmd.ExecuteNonQuery() > 0)
                {
                    shuchu = "修改成功";
                }
                else
                {
                    shuchu = "修改失败";
                }
            }
            finally
            {
                conn.Close();
            }
        }
        Response.Write(shuchu);      
    }
}
