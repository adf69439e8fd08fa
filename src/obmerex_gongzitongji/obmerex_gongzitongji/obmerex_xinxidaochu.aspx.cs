/*
 * Exports the salary records not yet paid out to an Excel workbook. The button handler runs a
 * fixed query on obmerex_Tgongzitongji and fills a DataTable through a data adapter on the
 * page-level connection. It then passes the table to NewNPOI.ExportDataTableToExcel with an .xls
 * file name and a sheet title. Page_Load does nothing.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

public partial class obmerex_xinxidaochu : System.Web.UI.Page
{
    /// <summary>
    /// Built once per page instance from the ConnectionString setting. It is never opened
    /// explicitly because SqlDataAdapter.Fill opens a closed connection and closes it again
    /// afterwards.
    /// </summary>
    SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void weiling_Click(object sender, EventArgs e)
    {

        // '否' means "no", so only rows not marked as paid are selected. The column order in this
        // list sets the DataTable's column order.
        string sql = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_shifoufafang='否'";

        SqlDataAdapter sda = new SqlDataAdapter(sql, conn);

        DataTable dt = new DataTable();
        sda.Fill(dt);
       

        NewNPOI.ExportDataTableToExcel(dt, "员工未领工资表.xls", "编辑信息列表");


    }


}
