/*
 * Adds a row to obmerex_Tjierijiangjin from the jieriming and jiangjinshu request fields and
 * writes a plain-text result. It first checks for an existing row with the same
 * obmerex_jierijiangjin_jieri. If one exists, it writes the duplicate message and inserts nothing.
 * Otherwise it inserts jieri and amount together and reports the result from the affected row
 * count.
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

public partial class obmerex_jierijiangjinajax : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        
            String sql = "SELECT obmerex_jierijiangjin_bianhao FROM obmerex_Tjierijiangjin where obmerex_jierijiangjin_jieri=@jieri";
            SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
            // A missing jieriming becomes "". The insert applies the same fallback, so the check
            // and the stored jieri match.
            selectcmd.SelectCommand.Parameters.AddWithValue("@jieri", Request["jieriming"] ?? "");
            DataSet dataset = new DataSet();
            selectcmd.Fill(dataset);
            String shuchu;     
            if (dataset.Tables[0].Rows.Count != 0)
            {
                shuchu="添加失败，该节日奖金已存在！";
            }
            else
            {
                // The explicit Open is needed only for the insert, because Fill above has already
                // managed the connection. The finally block closes it even if the insert throws.
                conn.Open();
                try
                {
                    String addstr = "INSERT INTO obmerex_Tjierijiangjin(obmerex_jierijiangjin_jieri,obmerex_jierijiangjin_jiangjinshuliang)"+
                        "VALUES(@jieri,@jiangjin)";
                    SqlCommand cmd = new SqlCommand(addstr, conn);
                    cmd.Parameters.AddWithValue("@jieri", Request["jieriming"] ?? "");
                    // jiangjinshu is passed as the raw request string. Any conversion to
                    // obmerex_jierijiangjin_jiangjinshuliang's type happens in the database.
                    cmd.Parameters.AddWithValue("@jiangjin", Request["jiangjinshu"]);
                    // A single-row INSERT reports 1 affected row. Only 0 leads to the plain
                    // failure text.
                    if (cmd.ExecuteNonQuery() >0)
                    {
                        shuchu="添加成功";                  
                    }
                    else
                    {
                        shuchu="添加失败";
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
