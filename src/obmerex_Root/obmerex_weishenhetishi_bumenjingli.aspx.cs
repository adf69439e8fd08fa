/*
 * Writes, as plain text, a count of obmerex_Tgongzitongji records whose bumenjinglishenhe is still
 * '未审核' for the signed-in user's bumen. The user's bumen is looked up first by User.Identity.Name,
 * and the second query filters on it. Its WHERE clause is the same one that fills the table in
 * obmerex_bumenjinglishenhe, so for the same user and data the count equals the number of rows
 * that page lists.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class obmerex_weishenhetishi_bumenjingli : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string sql_1 = "select obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@yuangongbianhao";
        SqlDataAdapter sda_1 = new SqlDataAdapter(sql_1, conn);
        // The lookup key is the authenticated name, not a request value, so callers can only count
        // their own bumen.
        sda_1.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
        DataSet ds_1 = new DataSet();
        sda_1.Fill(ds_1);
        // An unknown user writes 0 instead of failing on Rows[0], so a caller always receives a
        // number.
        if (ds_1.Tables[0].Rows.Count == 0)
        {
            Response.Write(0);
            return;
        }

        string sql_2 = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_bumenjinglishenhe='未审核'";
        SqlDataAdapter sda_2 = new SqlDataAdapter(sql_2, conn);
        // Only the first row's bumen is used if several rows match.
        sda_2.SelectCommand.Parameters.AddWithValue("@bumen", ds_1.Tables[0].Rows[0][0]);
        DataSet ds_2 = new DataSet();
        sda_2.Fill(ds_2);

        // Only the row count is written. Changing the SELECT list does not change the output as
        // long as the WHERE clause stays the same.
        Response.Write(ds_2.Tables[0].Rows.Count);
    }
}
