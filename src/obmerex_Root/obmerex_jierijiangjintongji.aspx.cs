/*
 * Sums obmerex_jierijiangjin_jiangjinshuliang across all rows of obmerex_Tjierijiangjin and writes
 * the total as plain text. An empty table writes 0.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class obmerex_jierijiangjintongji : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql = "SELECT obmerex_jierijiangjin_jiangjinshuliang FROM obmerex_Tjierijiangjin";
        SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
        DataSet ds = new DataSet();
        sda.Fill(ds);
        int tongji = 0;
        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
        {
            // Each value is parsed as a 16-bit short. A value outside -32768 to 32767, or one that
            // is not an integer string, makes short.Parse throw. The running total is an int, so
            // rows of 30000 and 30000 sum to 60000 without overflow.
            tongji += short.Parse(ds.Tables[0].Rows[i][0].ToString());
        }
        Response.Write(tongji);
    }
}
