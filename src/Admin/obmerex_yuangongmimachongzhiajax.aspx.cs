/*
 * Resets the stored password for the obmerex_Tyonghu row whose bianhao matches the zhigonghao
 * request field. The new value is obmerex_mima.Jiami of a fixed literal. It writes the success
 * text when a row was updated, otherwise the failure text.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class obmerex_yuangongmimachongzhiajax : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        String result;
        conn.Open();
        try
        {
            string sql = "UPDATE obmerex_Tyonghu SET obmerex_yonghu_mima=@mima WHERE obmerex_yonghu_yuangongbianhao=@bianhao";
            SqlCommand cmd = new SqlCommand(sql, conn);
            // The same Jiami call used at registration produces the stored value, so the reset
            // password is kept in the same form as the others.
            cmd.Parameters.AddWithValue("@mima", obmerex_mima.Jiami("123456"));
            cmd.Parameters.AddWithValue("@bianhao", Request["zhigonghao"]);
            // The update affects 0 rows when no obmerex_Tyonghu row has that bianhao, for example
            // for an employee who never registered. That case writes the failure text.
            if (cmd.ExecuteNonQuery() > 0)
            {
                result = "重置成功";

            }
            else
            {
                result = "重置失败";
            }
        }
        finally
        {
            conn.Close();
        }
        Response.Write(result);
    }
}
