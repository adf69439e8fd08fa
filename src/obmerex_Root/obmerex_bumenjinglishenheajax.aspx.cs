/*
 * Applies a review value from the request to one obmerex_Tgongzitongji record and writes the
 * outcome text. A single UPDATE sets the bumenjinglishenhe column of the record numbered by the
 * bianhao parameter. It does so only when that record's bumen equals the signed-in user's bumen
 * and the user's zhiwei maps to dengji 2 in obmerex_Tquanxian.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class obmerex_bumenjinglishenheajax : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string result;
        conn.Open();
        try
        {
            // The permission check sits inside the WHERE clause. A missing record, a different
            // bumen and a user without dengji 2 therefore all affect zero rows and produce the
            // same failure text.
            string sql = "UPDATE obmerex_Tgongzitongji SET obmerex_gongzitongji_bumenjinglishenhe=@shenhe WHERE obmerex_gongzitongji_bianhao=@bianhao" +
                " AND obmerex_gongzitongji_bumen IN (SELECT y.obmerex_yuangongxinxi_bumen FROM obmerex_Tyuangongxinxi y,obmerex_Tquanxian q WHERE y.obmerex_yuangongxinxi_yuangongbianhao=@yuangongbianhao AND q.obmerex_quanxian_yuangongzhiwei=y.obmerex_yuangongxinxi_zhiwei AND q.obmerex_quanxian_dengji=2)";
            SqlCommand comm = new SqlCommand(sql, conn);
            comm.Parameters.AddWithValue("@shenhe", Request["shenhe"] ?? "");
            comm.Parameters.AddWithValue("@bianhao", Request["bianhao"] ?? "");
            comm.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
            // Success means at least one row changed, not that the stored value differed before.
            if (comm.ExecuteNonQuery() > 0)
            {
                result = "审核成功";
            }
            else
            {
                result = "审核失败";
            }
        }
        finally
        {
            // Closing in finally releases the connection even when ExecuteNonQuery throws. In that
            // case the exception propagates and nothing is written.
            conn.Close();
        }
        Response.Write(result);
    }
}
