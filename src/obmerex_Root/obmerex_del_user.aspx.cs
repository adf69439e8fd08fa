/*
 * Lists every obmerex_yonghu_yuangongbianhao from obmerex_Tyonghu as option elements in sel_user
 * for the page markup.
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

public partial class obmerex_del_user : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    /// <summary>
    /// Null when obmerex_Tyonghu has no rows, because nothing is ever appended.
    /// </summary>
    public string sel_user;
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql_1 = "select obmerex_yonghu_yuangongbianhao from dbo.obmerex_Tyonghu";
        SqlDataAdapter sda_1 = new SqlDataAdapter(sql_1, conn);
        DataSet ds_1 = new DataSet();
        sda_1.Fill(ds_1);
        for (int i = 0; i <= ds_1.Tables[0].Rows.Count - 1; i++)
        {
            // The same encoded value serves as both the attribute and the text. Row order is
            // whatever the unordered query returns.
            sel_user += "<option value='" + HttpUtility.HtmlEncode(ds_1.Tables[0].Rows[i][0].ToString()) + "'>" + HttpUtility.HtmlEncode(ds_1.Tables[0].Rows[i][0].ToString()) + "</option>";
        }

    }
}
