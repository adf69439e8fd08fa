/*
 * Deletes an obmerex_Tyuangongzhiwei entry identified by a bumenbianhao and a zhiweibianhao from
 * the request. The bumen number is resolved to its name in obmerex_Tbumenxinxi. The zhiwei number
 * is then checked to belong to that bumen and resolved to its name. The DELETE removes rows by
 * bumen name and zhiwei name. If either lookup fails, the failure text is written and the table is
 * left unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class obmerex_zhiweishanchu : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql_1 = "select obmerex_bumenxinxi_bumen from dbo.obmerex_Tbumenxinxi where obmerex_bumenxinxi_bianhao=@bumenbianhao";
        SqlDataAdapter sda_1 = new SqlDataAdapter(sql_1, conn);
        sda_1.SelectCommand.Parameters.AddWithValue("@bumenbianhao", Request["bumenbianhao"] ?? "");
        DataSet ds_1 = new DataSet();
        sda_1.Fill(ds_1);
        // An unknown bumenbianhao stops here before any delete.
        if (ds_1.Tables[0].Rows.Count == 0)
        {
            Response.Write("删除失败");
            return;
        }

        // Filtering on both the number and the bumen name rejects a zhiweibianhao that exists only
        // under a different bumen.
        string sql_2 = "SELECT obmerex_yuangongzhiwei_yuangongzhiwei FROM obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_bianhao=@zhiweibianhao and obmerex_yuangongzhiwei_suozaibumen=@bumen";
        SqlDataAdapter sda_2 = new SqlDataAdapter(sql_2, conn);
        sda_2.SelectCommand.Parameters.AddWithValue("@zhiweibianhao", Request["zhiweibianhao"] ?? "");
        sda_2.SelectCommand.Parameters.AddWithValue("@bumen", ds_1.Tables[0].Rows[0][0]);
        DataSet ds_2 = new DataSet();
        sda_2.Fill(ds_2);
        // A zhiweibianhao that does not belong to the resolved bumen writes the same failure text
        // as an unknown bumen.
        if (ds_2.Tables[0].Rows.Count == 0)
        {
            Response.Write("删除失败");
            return;
        }

        string shancu;
        conn.Open();
        try
        {
            // The delete matches by name rather than by zhiweibianhao. Every row in that bumen
            // with the same zhiwei name is removed. For example, two rows with the same bumen and
            // name but numbers 5 and 6, requested with 5, are both deleted.
            string sql_3 = "DELETE FROM obmerex_Tyuangongzhiwei WHERE obmerex_yuangongzhiwei_suozaibumen=@bumen and obmerex_yuangongzhiwei_yuangongzhiwei=@zhiwei";
            SqlCommand comm = new SqlCommand(sql_3, conn);
            comm.Parameters.AddWithValue("@bumen", ds_1.Tables[0].Rows[0][0]);
            comm.Parameters.AddWithValue("@zhiwei", ds_2.Tables[0].Rows[0][0]);
            // Any positive count, whether one row or several, reports success.
            if (comm.ExecuteNonQuery() > 0)
            {
                shancu = "删除成功";
            }
            else
            {
                shancu = "删除失败";
            }
        }
        finally
        {
            conn.Close();
        }
        Response.Write(shancu);
    }
}
