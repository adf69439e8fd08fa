/*
 * Saves posted values into obmerex_yuangongzhiwei_jibengongzi. It reruns the distinct-name query
 * used to build the form and pairs request field jibengongzi{i} with the name in row i. Each
 * non-empty field updates every row with that obmerex_yuangongzhiwei_yuangongzhiwei, not just the
 * highest-bianhao row. All updates share one connection that is closed in finally.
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

public partial class obmerex_jibengongzishezhiajax : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);

    protected void Page_Load(object sender, EventArgs e)
    { 
            String sql = "select obmerex_yuangongzhiwei_yuangongzhiwei from dbo.obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_bianhao in(SELECT MAX(obmerex_yuangongzhiwei_bianhao) AS id FROM dbo.obmerex_Tyuangongzhiwei GROUP BY obmerex_yuangongzhiwei_yuangongzhiwei)";
            SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
            DataSet dataset = new DataSet();
            selectcmd.Fill(dataset);
            // The connection is opened once, outside the loop, so each UPDATE reuses it instead of
            // opening and closing it per row.
            conn.Open();
            try
            {
                for (int i = 0; i <= dataset.Tables[0].Rows.Count - 1; i++)
                {
                    // Empty or absent fields are skipped, so those names keep their current value.
                    // For example, if only jibengongzi2 is filled in, only the name in row 2 is
                    // updated.
                    if (!String.IsNullOrEmpty(Request["jibengongzi" + i]))
                    { 
                        String sql2 = "UPDATE obmerex_Tyuangongzhiwei SET obmerex_yuangongzhiwei_jibengongzi=@jibengongzi WHERE obmerex_yuangongzhiwei_yuangongzhiwei=@zhiwei";
                        SqlCommand cmd2 = new SqlCommand(sql2, conn);
                        // The value is passed as the raw request string. Any conversion to the
                        // column's type happens in the database, and a failed conversion throws
                        // before the success text is written.
                        cmd2.Parameters.AddWithValue("@jibengongzi", Request["jibengongzi" + i]);
                        cmd2.Parameters.AddWithValue("@zhiwei", dataset.Tables[0].Rows[i][0].ToString());
                        cmd2.ExecuteNonQuery();
                    }
                }
                // The success text is written whenever the loop finishes, even when no field was
                // filled or an update matched 0 rows.
                Response.Write("设置成功");
            }
            finally
            {
                conn.Close();
            }
    }
}
