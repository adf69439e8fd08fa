/*
 * Builds an option list of every obmerex_quanxian_yuangongzhiwei value in obmerex_Tquanxian, which
 * the page markup reads through del_zhiweiming.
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

public partial class obmerex_del_quanxian : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    /// <summary>
    /// Null when the table is empty. Otherwise it holds one option per row, in the order the
    /// database returns them, since the query has no ORDER BY.
    /// </summary>
    public string del_zhiweiming;
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql = "select obmerex_quanxian_yuangongzhiwei from dbo.obmerex_Tquanxian";
        SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
        DataSet ds = new DataSet();
        sda.Fill(ds);
        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
        {
            // The value is HTML-encoded both in the single-quoted value attribute and in the
            // visible text, so quotes or angle brackets in it stay inside the option.
            del_zhiweiming += "<option value='" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i][0].ToString()) + "'>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i][0].ToString()) + "</option>";
        }
    }
}
