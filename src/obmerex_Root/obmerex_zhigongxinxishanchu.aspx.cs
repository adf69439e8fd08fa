/*
 * Updates one obmerex_Tyuangongxinxi row, chosen by the zhigonghao request value, with new
 * xingming, xingbie and nianling values and with bumen and zhiwei names. The request carries
 * numbers, so two lookups run first. One turns suozaibumenbianhao into a bumen name from
 * obmerex_Tbumenxinxi, and the other turns suoshuzhiwubianhao into a zhiwei name from
 * obmerex_Tyuangongzhiwei. The UPDATE runs only if both lookups return a row, and the result text
 * is written to the response.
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

public partial class obmerex_zhigongxinxishanchu : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql_1 = "select obmerex_bumenxinxi_bumen from dbo.obmerex_Tbumenxinxi where obmerex_bumenxinxi_bianhao=@bumenbianhao";
        SqlDataAdapter sda_1 = new SqlDataAdapter(sql_1, conn);
        // The request key is suozaibumenbianhao. A missing value becomes an empty string.
        sda_1.SelectCommand.Parameters.AddWithValue("@bumenbianhao", Request["suozaibumenbianhao"] ?? "");
        DataSet ds_1 = new DataSet();
        sda_1.Fill(ds_1);

        string sql_2 = "select obmerex_yuangongzhiwei_yuangongzhiwei from dbo.obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_bianhao=@zhiwubianhao";
        SqlDataAdapter sda_2 = new SqlDataAdapter(sql_2, conn);
        // The zhiwei lookup uses its own request key, suoshuzhiwubianhao, independently of the
        // bumen lookup.
        sda_2.SelectCommand.Parameters.AddWithValue("@zhiwubianhao", Request["suoshuzhiwubianhao"] ?? "");
        DataSet ds_2 = new DataSet();
        sda_2.Fill(ds_2);
        // Both lookups run before this check. If either finds nothing, the update stops with the
        // failure text, so the row is never updated with a missing bumen or zhiwei.
        if (ds_1.Tables[0].Rows.Count == 0 || ds_2.Tables[0].Rows.Count == 0)
        {
            Response.Write("修改失败");
            return;
        }

        // The bumen and zhiwei columns store names, not numbers. The review handlers compare this
        // zhiwei text with obmerex_quanxian_yuangongzhiwei to find the user's dengji, and compare
        // this bumen text with obmerex_gongzitongji_bumen.
        string sql_3 = "UPDATE obmerex_Tyuangongxinxi SET obmerex_yuangongxinxi_xingming=@xingming,obmerex_yuangongxinxi_xingbie=@xingbie,obmerex_yuangongxinxi_nianling=@nianling,obmerex_yuangongxinxi_bumen=@bumen,obmerex_yuangongxinxi_zhiwei=@zhiwei WHERE obmerex_yuangongxinxi_yuangongbianhao=@zhigonghao";
        string bumen = ds_1.Tables[0].Rows[0][0].ToString();
        string zhiwei = ds_2.Tables[0].Rows[0][0].ToString();
        string xiugai;
        // Fill closed the connection after each lookup, so it is opened here for the UPDATE and
        // closed in finally.
        conn.Open();
        try
        {
            SqlCommand comm = new SqlCommand(sql_3, conn);
            comm.Parameters.AddWithValue("@xingming", Request["xingming"] ?? "");
            comm.Parameters.AddWithValue("@xingbie", Request["xingbie"] ?? "");
            // nianling is sent as the request string. Any conversion to the column's type is left
            // to SQL Server.
            comm.Parameters.AddWithValue("@nianling", Request["nianling"] ?? "");
            comm.Parameters.AddWithValue("@bumen", bumen);
            comm.Parameters.AddWithValue("@zhiwei", zhiwei);
            comm.Parameters.AddWithValue("@zhigonghao", Request["zhigonghao"] ?? "");
            // Zero affected rows, for example from an unknown zhigonghao, produces the same
            // failure text as a failed lookup.
            if (comm.ExecuteNonQuery() > 0)
            {
                xiugai = "修改成功";
            }
            else
            {
                xiugai = "修改失败";
            }
        }
        finally
        {
            conn.Close();
        }
        Response.Write(xiugai);
    }
}
