/*
 * Adds a row to obmerex_Tquanxian that pairs the zhiweiming request value with the dengji request
 * value, unless a row for that zhiweiming already exists. The existence check is a SELECT that
 * runs before the INSERT. The INSERT then uses a separate open of the same connection, and the
 * outcome text is written to the response.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class obmerex_quanxiantianjia : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql_1 = "select obmerex_quanxian_bianhao from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiweiming";
        SqlDataAdapter sda_1 = new SqlDataAdapter(sql_1, conn);
        // A missing zhiweiming becomes an empty string, so the check and the insert both use "" as
        // the name.
        sda_1.SelectCommand.Parameters.AddWithValue("@zhiweiming", Request["zhiweiming"] ?? "");
        DataSet ds_1 = new DataSet();
        sda_1.Fill(ds_1);
        string tianjia;
        // Any existing row with the same name rejects the add before anything is written.
        if (ds_1.Tables[0].Rows.Count != 0)
        {
            tianjia = "添加失败！职位已设置！";
        }
        else
        {
            // Fill above closed the connection it opened, so the connection must be opened here
            // for ExecuteNonQuery. The finally block closes it again.
            conn.Open();
            try
            {
                string sql = "INSERT INTO obmerex_Tquanxian(obmerex_quanxian_yuangongzhiwei,obmerex_quanxian_dengji)VALUES(@zhiweiming,@dengji)";
                SqlCommand comm = new SqlCommand(sql, conn);
                comm.Parameters.AddWithValue("@zhiweiming", Request["zhiweiming"] ?? "");
                // dengji is passed as the string read from the request. This code does not convert
                // it, so any conversion to the column's type is left to SQL Server.
                comm.Parameters.AddWithValue("@dengji", Request["dengji"] ?? "");
                if (comm.ExecuteNonQuery() > 0)
                {
                    tianjia = "添加成功";
                }
                else
                {
                    tianjia = "添加失败";
                }
            }
            finally
            {
                conn.Close();
            }
        }
        Response.Write(tianjia);
    }
}
