/*
 * Registers a login from the zhigongbianhao and mima request fields and writes one plain-text
 * result. The checks run in order. It refuses when obmerex_Tyonghu already has that bianhao, and
 * refuses when obmerex_Tyuangongxinxi has no employee with it. Otherwise it inserts the bianhao
 * with the output of obmerex_mima.Jiami applied to mima. Only the insert step opens the connection
 * explicitly. Both lookups rely on Fill managing it.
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
public partial class obmerex_reg : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {

            String sql = "SELECT obmerex_yonghu_yuangongbianhao FROM obmerex_Tyonghu where obmerex_yonghu_yuangongbianhao=@bianhao";
            SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
            // zhigongbianhao is used unchanged in all three commands, so the duplicate check, the
            // employee check and the insert all refer to the same value.
            selectcmd.SelectCommand.Parameters.AddWithValue("@bianhao", Request["zhigongbianhao"]);
            DataSet dataset = new DataSet();
            selectcmd.Fill(dataset);
            String shuchu;     
            if (dataset.Tables[0].Rows.Count != 0)
            {
                shuchu="注册失败，职工号已存在！";
            }
            else
            {
                 // This second lookup keeps the rule that a login is only created for a bianhao
                 // that has an obmerex_Tyuangongxinxi row at the time of the check.
                 string sql2 = "select obmerex_yuangongxinxi_bianhao from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@bianhao";
                 SqlDataAdapter selectcmd2 = new SqlDataAdapter(sql2, conn);
                 selectcmd2.SelectCommand.Parameters.AddWithValue("@bianhao", Request["zhigongbianhao"]);
                 DataSet dataset2 = new DataSet();
                 selectcmd2.Fill(dataset2);
                 if (dataset2.Tables[0].Rows.Count == 0)
                 {
                     shuchu = "注册失败，用户信息不存在！";
                 }
                 else
                 { 
                    // The connection is opened only on the insert path, and the finally block
                    // closes it even if ExecuteNonQuery throws.
                    conn.Open();
                    try
                    {
                        String addstr = "INSERT INTO obmerex_Tyonghu(obmerex_yonghu_yuangongbianhao,obmerex_yonghu_mima)"+
                                "VALUES(@bianhao,@mima)";
                        SqlCommand cmd = new SqlCommand(addstr, conn);
                        cmd.Parameters.AddWithValue("@bianhao", Request["zhigongbianhao"]);
                        // The column stores Jiami's output, not the raw mima. updmima checks
                        // passwords with obmerex_mima.Yanzheng against this stored value, and the
                        // reset page stores its new value through the same Jiami call.
                        cmd.Parameters.AddWithValue("@mima", obmerex_mima.Jiami(Request["mima"]));
                        if (cmd.ExecuteNonQuery() >0)
                        {
                            shuchu="注册成功";                  
                        }
                        else
                        {
                            shuchu="注册失败";
                        }
                    }
                    finally
                    {
                        conn.Close();
                    }
                 }
            }
            // Each path assigns exactly one message to shuchu, so exactly one message is written.
            Response.Write(shuchu);
    }
}
