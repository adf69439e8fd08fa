/*
 * Prepares two option lists for the page markup. sel_zhigongbianhao gets every
 * obmerex_yuangongxinxi_yuangongbianhao in ascending order. sel_bumen gets every
 * obmerex_Tbumenxinxi row after a leading placeholder option. The two queries are independent and
 * run one after the other.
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

public partial class obmerex_upd_zhigongxinxi : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    public string sel_zhigongbianhao;
    public string sel_bumen;
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql_1 = "select obmerex_yuangongxinxi_bianhao,obmerex_yuangongxinxi_yuangongbianhao from dbo.obmerex_Tyuangongxinxi order by obmerex_yuangongxinxi_yuangongbianhao";
        SqlDataAdapter sda_1 = new SqlDataAdapter(sql_1, conn);
        DataSet ds_1 = new DataSet();
        // The ORDER BY in the query fixes the option order by employee number.
        sda_1.Fill(ds_1);
        
        for(int i=0;i<=ds_1.Tables[0].Rows.Count-1;i++)
        {
            // Column 1, HTML-encoded, supplies both the option value and its text.
            sel_zhigongbianhao += "<option value='" + HttpUtility.HtmlEncode(ds_1.Tables[0].Rows[i][1].ToString()) + "'>" + HttpUtility.HtmlEncode(ds_1.Tables[0].Rows[i][1].ToString()) + "</option>";
        }

        string sql_2 = "select * from dbo.obmerex_Tbumenxinxi";
        SqlDataAdapter sda_2 = new SqlDataAdapter(sql_2, conn);
        DataSet ds_2 = new DataSet();
        sda_2.Fill(ds_2);
        // The placeholder comes first, so sel_bumen always holds at least one option even when
        // obmerex_Tbumenxinxi is empty.
        sel_bumen = "<option value='99999'>请选择</option>";
       
        for (int i = 0; i <= ds_2.Tables[0].Rows.Count - 1; i++)
        {
            // select * is read by position: column 0 becomes the value and column 1 the encoded
            // text. Reordering the table's columns would change what is shown.
            sel_bumen += "<option value='" + ds_2.Tables[0].Rows[i][0].ToString() + "'>" + HttpUtility.HtmlEncode(ds_2.Tables[0].Rows[i][1].ToString()) + "</option>";
        }

        
    }
}
