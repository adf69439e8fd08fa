/*
 * Writes, as plain text, how many obmerex_Tgongzitongji records have bumenjinglishenhe set to
 * '已审核' while zongjinglishenhe still holds '未审核'. Unlike the bumen count page, no per-user filter
 * is applied, so every caller gets the same number.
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

public partial class obmerex_weishenhetishi_zongjingli : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both status filters must hold. A record whose bumenjinglishenhe is anything other than
        // '已审核' is not counted, whatever its zongjinglishenhe value.
        string sql_1 = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_bumenjinglishenhe='已审核' and obmerex_gongzitongji_zongjinglishenhe='未审核'";
        SqlDataAdapter sda_1 = new SqlDataAdapter(sql_1, conn);
        DataSet ds_1 = new DataSet();
        sda_1.Fill(ds_1);

        // No matching rows writes 0.
        Response.Write(ds_1.Tables[0].Rows.Count);
    }
}
