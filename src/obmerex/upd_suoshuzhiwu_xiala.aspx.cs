/*
 * Builds the option elements for a position drop-down from a department number passed in the
 * request. It first resolves that number to a department name in obmerex_Tbumenxinxi. It then
 * lists the positions whose suozaibumen column holds that name. The markup is collected in the
 * public sel_zhiwu field.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

public partial class obmerex_upd_suoshuzhiwu_xiala : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    /// <summary>
    /// Stays null when the department is not found or has no positions.
    /// </summary>
    public string sel_zhiwu;

    protected void Page_Load(object sender, EventArgs e)
    {
        string sel = "select obmerex_bumenxinxi_bumen from dbo.obmerex_Tbumenxinxi where obmerex_bumenxinxi_bianhao=@suoshubumenbianhao";
        SqlDataAdapter da = new SqlDataAdapter(sel, conn);
        // A missing parameter is sent as DBNull, and "= NULL" matches no row, so the option list
        // stays empty.
        da.SelectCommand.Parameters.AddWithValue("@suoshubumenbianhao", (object)Request["suoshubumenbianhao"] ?? DBNull.Value);
        DataSet ds = new DataSet();
        da.Fill(ds);
        if (ds.Tables[0].Rows.Count != 0)
        {
            string sel1 = "select obmerex_yuangongzhiwei_bianhao,obmerex_yuangongzhiwei_yuangongzhiwei from dbo.obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_suozaibumen=@suozaibumen";
            SqlDataAdapter da1 = new SqlDataAdapter(sel1, conn);
            // Only the first department row is used, and positions are matched by department name,
            // not by number.
            da1.SelectCommand.Parameters.AddWithValue("@suozaibumen", ds.Tables[0].Rows[0][0].ToString());
            DataSet ds1 = new DataSet();
            da1.Fill(ds1);
            for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
            {
                // The option value is the position number and its text is the position name, both
                // HTML-encoded so characters such as < or & in stored data are escaped.
                sel_zhiwu += "<option value='" + HttpUtility.HtmlEncode(ds1.Tables[0].Rows[i][0].ToString()) + "'>" + HttpUtility.HtmlEncode(ds1.Tables[0].Rows[i][1].ToString()) + "</option>";

            }
        }
    }
}
