/*
 * Adds a department named by the bumen request field and writes a plain-text result. It first
 * looks for an obmerex_Tbumenxinxi row with that obmerex_bumenxinxi_bumen. If one exists, it
 * writes the duplicate message and inserts nothing. Otherwise it inserts one row and writes the
 * success or failure text based on the affected row count.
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
public partial class obmerex_bumentianjia : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {

            String sql = "select obmerex_bumenxinxi_bianhao from dbo.obmerex_Tbumenxinxi where obmerex_bumenxinxi_bumen=@bumen";
            SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
            // A missing bumen field becomes "". The existence check and the insert below use the
            // same fallback, so both steps compare and store the same value.
            selectcmd.SelectCommand.Parameters.AddWithValue("@bumen", Request["bumen"] ?? "");
            DataSet dataset = new DataSet();
            selectcmd.Fill(dataset);
            String shuchu;     
            if (dataset.Tables[0].Rows.Count != 0)
            {
                shuchu="添加失败！部门已存在！";
            }
            else
            {
                // Fill has already opened and closed conn by itself. The insert needs an explicit
                // Open, and the finally block closes the connection even when ExecuteNonQuery
                // throws.
                conn.Open();
                try
                {
                    String addstr = "INSERT INTO obmerex_Tbumenxinxi(obmerex_bumenxinxi_bumen)VALUES(@bumen)";
                    SqlCommand cmd = new SqlCommand(addstr, conn);
                    cmd.Parameters.AddWithValue("@bumen", Request["bumen"] ?? "");
                    // ExecuteNonQuery returns the number of affected rows. A single-row INSERT
                    // gives 1, so the failure text appears only when 0 rows were added.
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
