/*
 * Fills sel_bumen with one <option> element for each row of obmerex_Tbumenxinxi. The first column
 * becomes the option value and the second column becomes the displayed text.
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

public partial class obmerex_del_zhiwei : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    public string sel_bumen;
    protected void Page_Load(object sender, EventArgs e)
    {

            string sql = "select * from dbo.obmerex_Tbumenxinxi";
            SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
            DataSet dataset = new DataSet();
            selectcmd.Fill(dataset);
            for (int i = 0; i <= dataset.Tables[0].Rows.Count - 1; i++)
            {
                // Because of select *, the value and text come from the table's first two columns
                // by position. A change in the table's column order changes what the list shows
                // and posts.
                this.sel_bumen = this.sel_bumen + "<option value='" + dataset.Tables[0].Rows[i][0].ToString() + "'>" + HttpUtility.HtmlEncode(dataset.Tables[0].Rows[i][1].ToString()) + "</option>";
            }  
    }
}
