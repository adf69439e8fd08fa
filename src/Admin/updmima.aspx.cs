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
        selectcmd.SelectCommand.Parameters.AddWithValue("@bianhao", Request.Cookies["zhigongbianhao"].Value);
        DataSet dataset = new DataSet();
        selectcmd.Fill(dataset);
        String shuchu;
        if (Request["yuanmima"] != dataset.Tables[0].Rows [0][0].ToString())
        {
            shuchu= "原密码错误";
        }
        else
        {           
            conn.Open();
            String addstr = "UPDATE obmerex_Tyonghu SET obmerex_yonghu_mima=@mima WHERE obmerex_yonghu_yuangongbianhao=@bianhao";
            SqlCommand cmd = new SqlCommand(addstr, conn);
            cmd.Parameters.AddWithValue("@mima", Request["xinmima"] ?? "");
            cmd.Parameters.AddWithValue("@bianhao", Request.Cookies["zhigongbianhao"].Value);
            if (cmd.ExecuteNonQuery() > 0)
            {
                shuchu = "修改成功";
            }
            else
            {
                shuchu = "修改失败";
            }
            conn.Close();          
        }
        Response.Write(shuchu);      
    }
}
