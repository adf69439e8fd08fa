/*
 * Builds one page of issued salary records for the signed-in user as HTML table rows, plus a strip
 * of pager links, and limits which records the user sees by a permission level. Page_Load looks up
 * the user's position and department by User.Identity.Name and maps the position to a level. It
 * then runs one of three near-identical branches: level 1 covers all issued records, level 2
 * covers the user's department, and levels 3 and 4 cover only the user's own records. Each branch
 * counts the matching rows, clamps the requested page, builds the pager and fetches ten rows by
 * record number. Every query shares the one connection field, and results land in the public
 * string and int fields.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class obmerex_yuangonglishigongzichaxun_fenye : System.Web.UI.Page
{
    /// <summary>
    /// Shared by every adapter in Page_Load. SqlDataAdapter.Fill opens a closed connection for its
    /// query and closes it again afterwards, so nothing here calls Open or Close.
    /// </summary>
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    /// <summary>
    /// Holds the concatenated &lt;tr&gt; rows of the requested page, or the no-data message when a
    /// lookup comes back empty. It stays null when the level matches none of the three branches.
    /// </summary>
    public string yuangonglishigongzi;
    /// <summary>
    /// Total page count at ten rows per page. It keeps its default 0 unless a branch reaches its
    /// paging step.
    /// </summary>
    public int jiye;
    /// <summary>
    /// Pager HTML built by repeated +=. It starts null, and string concatenation treats null as
    /// empty, so the first append needs no setup.
    /// </summary>
    public string yeshu;
    /// <summary>
    /// Total number of matching records across all pages. It is set only after the branch's no-data
    /// check has passed.
    /// </summary>
    public int tiaoshu;
    /// <summary>
    /// Runs all its work on every load, with no postback check. A new page instance handles each
    /// request, so the output fields always start from their defaults.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Column 0 is the position, which selects the permission level. Column 1 is the
        // department, which filters the level-2 branch. The row is matched on the login name.
        string bumen = "select obmerex_yuangongxinxi_zhiwei,obmerex_yuangongxinxi_bumen from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@yuangongbianhao";
        SqlDataAdapter sda_bumen = new SqlDataAdapter(bumen, conn);
        sda_bumen.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
        DataSet ds_bumen = new DataSet();
        sda_bumen.Fill(ds_bumen);
        // An unknown login gets the no-data message, and jiye, yeshu and tiaoshu keep their
        // defaults.
        if (ds_bumen.Tables[0].Rows.Count == 0)
        {
            yuangonglishigongzi = "抱歉，暂无数据";
            return;
        }


        // Maps the position string to a numeric level. Only the first returned row is read below,
        // so if a position has several rows, whichever one the query returns first decides.
        string quanxian = "select obmerex_quanxian_dengji from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiwei";
        SqlDataAdapter sda = new SqlDataAdapter(quanxian, conn);
        sda.SelectCommand.Parameters.AddWithValue("@zhiwei", ds_bumen.Tables[0].Rows[0][0].ToString());
        DataSet ds = new DataSet();
        sda.Fill(ds);
        if (ds.Tables[0].Rows.Count == 0)
        {
            ds.Tables[0].Rows.Add(4);//未设置权限的职位按 4 级（职员）
        }

        // The level is parsed again in each of the three if statements. They are separate ifs, but
        // the tests are 1, 2, and 3-or-4, so at most one branch runs. Any other level leaves every
        // output field unset.
        if (short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 1)//人事员权限
        {
            // Page numbers are 1-based. Request["yeshu"] reads the value from either the query
            // string or the posted form.
            int dangqianye = short.Parse(Request["yeshu"].ToString()); //获取当前页
            // Level 1 counts every record marked as issued. Only the row count of this result is
            // used, to size the pager; the fields are fetched again, ten at a time, further down.
            string sql_zongshu = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_shifoufafang='是'";
            SqlDataAdapter sda_zongshu = new SqlDataAdapter(sql_zongshu, conn);
            DataSet ds_zongshu = new DataSet();
            sda_zongshu.Fill(ds_zongshu);
            // No issued records ends the request with the message, before any pager HTML is
            // written.
            if (ds_zongshu.Tables[0].Rows.Count == 0)
            {
                yuangonglishigongzi = "抱歉，暂无数据";
                return;
            }
            // Ceiling division by 10. For example, 23 rows give 23/10+1 = 3 pages, while 20 rows
            // give exactly 2.
            if (ds_zongshu.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = ds_zongshu.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = ds_zongshu.Tables[0].Rows.Count / 10;
            }

            // Clamps an oversized request to the last page. With 3 pages, a request for page 7
            // becomes page 3.
            if (dangqianye > jiye)
            {
                dangqianye = jiye;
            }
            tiaoshu = ds_zongshu.Tables[0].Rows.Count;
            // The 1-based position of the first row on this page. Page 3 gives 10*2+1 = 21.
            int start = 10 * (dangqianye - 1) + 1;
            // Walks a five-slot window centred on the current page. For page 3 of 5, i runs from 1
            // to 5. The window's first slot adds the previous control and its last slot the next
            // control, so these two bracket the page numbers.
            for (int i = dangqianye - 2; i <= dangqianye + 2; i++)
            {

                // Page 1 has no earlier page, so a plain label is written when i reaches 1, just
                // before the number 1. On any other page the link is written on the first slot (i
                // = current-2) and points to i+1, the page just before the current one.
                if (dangqianye == 1 && i == 1)
                {
                    yeshu += "<span>上一页</span>&nbsp;";
                }
                else if (i == dangqianye - 2 && dangqianye != 1)
                {
                    int shangye = i + 1;
                    yeshu += "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + shangye + "')\"><span>上一页</span></a>&nbsp;";
                }
                // Slots below 1 or past the last page add nothing, so fewer than five numbers
                // appear near the edges. For example, page 1 of 5 shows 1, 2 and 3.
                if (i > 0 && i <= jiye)
                {
                    // The current page is plain text. Every other number is a link that passes its
                    // page to sel_lishigongzi.
                    if (i == dangqianye)
                    {
                        yeshu += "<span>" + i + "</span>&nbsp;";
                    }
                    else
                    {
                        yeshu += "<a href='javascript:void(0)'  onclick=\"sel_lishigongzi('" + i + "')\">" + i + "</a>&nbsp;";
                    }

                }
                // This mirrors the previous-page logic. On the last page a plain label follows the
                // number jiye; otherwise the last slot (i = current+2) links to i-1, the next
                // page. With a single page, both labels are plain.
                if (dangqianye == jiye && i == jiye)
                {
                    yeshu += "<span>下一页</span>&nbsp;";
                }
                else if (i == dangqianye + 2 && dangqianye != jiye)
                {
                    int xiaye = i - 1;
                    yeshu += "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + xiaye + "')\"><span>下一页</span></a>&nbsp;";
                }
            }
            // Paging by record number. The inner query takes the first start numbers in ascending
            // order, MAX picks the start-th of them, and the outer query returns up to ten rows
            // from that number on. Page 3 gives start 21, so rows 21 to 30 are returned. ISNULL
            // turns an empty inner set into 0. Only the int start is concatenated into the text.
            string sql = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='是' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + start + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='是' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            SqlDataAdapter sda1 = new SqlDataAdapter(sql, conn);
            DataSet ds1 = new DataSet();
            sda1.Fill(ds1);
            // Each fetched row becomes 24 cells, columns 0 to 23 in select order. Only column 2
            // goes through HtmlEncode, so markup characters in that column show as literal text.
            for (int j = 0; j <= ds1.Tables[0].Rows.Count - 1; j++)
            {
                // Appends to the field, which starts null; the concatenation treats null as empty.
                yuangonglishigongzi = yuangonglishigongzi + "<tr>" +
                    "<td>" + ds1.Tables[0].Rows[j][0].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][1].ToString() + "</td>" +
                    "<td>" + HttpUtility.HtmlEncode(ds1.Tables[0].Rows[j][2].ToString()) + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][3].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][4].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][5].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][6].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][7].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][8].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][9].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][10].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][11].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][12].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][13].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][14].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][15].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][16].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][17].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][18].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][19].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][20].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][21].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][22].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][23].ToString() + "</td>" +
                    "</tr>";
            }
			
        }
        // Level 2 follows the level-1 flow, but every query is narrowed to the department taken
        // from column 1 of the first lookup.
        if (short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 2)//部门经理权限
        {
            // Read the same way as in level 1. Only the upper bound is clamped below.
            int dangqianye = short.Parse(Request["yeshu"].ToString()); //获取当前页
            // Selects two more columns than the level-1 count query, but again only the row count
            // is used.
            string sql_zongshu = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='是'";
            SqlDataAdapter sda_zongshu = new SqlDataAdapter(sql_zongshu, conn);
            // The department is bound here and again on the page query, because each adapter owns
            // its own command and parameter list.
            sda_zongshu.SelectCommand.Parameters.AddWithValue("@bumen", ds_bumen.Tables[0].Rows[0][1].ToString());
            DataSet ds_zongshu = new DataSet();
            sda_zongshu.Fill(ds_zongshu);
            // A department with no issued records gets the message and nothing else.
            if (ds_zongshu.Tables[0].Rows.Count == 0)
            {
                yuangonglishigongzi = "抱歉，暂无数据";
                return;
            }
            // Same ceiling division: 10 rows give 1 page, 11 rows give 2.
            if (ds_zongshu.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = ds_zongshu.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = ds_zongshu.Tables[0].Rows.Count / 10;
            }
            // Keeps start inside the department's rows when the requested page is past the end.
            if (dangqianye > jiye)
            {
                dangqianye = jiye;
            }

            tiaoshu = ds_zongshu.Tables[0].Rows.Count;
            // Same first-row position as level 1, counted within the department only.
            int start = 10 * (dangqianye - 1) + 1;
            // Same five-slot pager window as level 1, with the same link targets of current-1 and
            // current+1.
            for (int i = dangqianye - 2; i <= dangqianye + 2; i++)
            {
                // Plain label on page 1; otherwise the first slot links back one page.
                if (dangqianye == 1 && i == 1)
                {
                    yeshu += "<span>上一页</span>&nbsp;";
                }
                else if (i == dangqianye - 2 && dangqianye != 1)
                {
                    int shangye = i + 1;
                    yeshu += "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + shangye + "')\"><span>上一页</span></a>&nbsp;";
                }
                // Only slots from 1 to jiye become numbers, and the current page is unlinked.
                if (i > 0 && i <= jiye)
                {

                    if (i == dangqianye)
                    {
                        yeshu += "<span>" + i + "</span>&nbsp;";
                    }
                    else
                    {
                        yeshu += "<a href='javascript:void(0)'  onclick=\"sel_lishigongzi('" + i + "')\">" + i + "</a>&nbsp;";
                    }
                }
                // Plain label on the last page; otherwise the last slot links forward one page.
                if (dangqianye == jiye && i == jiye)
                {
                    yeshu += "<span>下一页</span>&nbsp;";
                }
                else if (i == dangqianye + 2 && dangqianye != jiye)
                {
                    int xiaye = i - 1;
                    yeshu += "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + xiaye + "')\"><span>下一页</span></a>&nbsp;";
                }
            }
            // Both the outer query and the inner TOP subquery filter on @bumen. The start-th
            // record number is therefore counted among the department's issued records, and one
            // parameter value serves both places.
            string sql = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='是' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + start + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='是' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            SqlDataAdapter sda1 = new SqlDataAdapter(sql, conn);
            // Without this binding the @bumen references in the query text would have no value.
            sda1.SelectCommand.Parameters.AddWithValue("@bumen", ds_bumen.Tables[0].Rows[0][1].ToString());
            DataSet ds1 = new DataSet();
            sda1.Fill(ds1);
            // Renders the same 24 columns as level 1, again encoding only column 2.
            for (int j = 0; j <= ds1.Tables[0].Rows.Count - 1; j++)
            {
                yuangonglishigongzi = yuangonglishigongzi + "<tr>" +
                    "<td>" + ds1.Tables[0].Rows[j][0].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][1].ToString() + "</td>" +
                    "<td>" + HttpUtility.HtmlEncode(ds1.Tables[0].Rows[j][2].ToString()) + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][3].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][4].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][5].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][6].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][7].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][8].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][9].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][10].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][11].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][12].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][13].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][14].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][15].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][16].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][17].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][18].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][19].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][20].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][21].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][22].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][23].ToString() + "</td>" +
                    "</tr>";
            }
        }
        // Levels 3 and 4 see only records whose employee number equals the login name.
        if (short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 3 || short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 4)//总经理权限，职员权限
        {
            // Same page parameter as the other branches, clamped only at the top.
            int dangqianye = short.Parse(Request["yeshu"].ToString()); //获取当前页
            // Counts the user's own issued records; the extra columns are ignored because only the
            // count matters.
            string sql_zongshu = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='是'";
            SqlDataAdapter sda_zongshu = new SqlDataAdapter(sql_zongshu, conn);
            // The login name is the key for both this count and the page query below.
            sda_zongshu.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
            DataSet ds_zongshu = new DataSet();
            sda_zongshu.Fill(ds_zongshu);
            // A user with no issued records gets the message.
            if (ds_zongshu.Tables[0].Rows.Count == 0)
            {
                yuangonglishigongzi = "抱歉，暂无数据";
                return;
            }
            // Ceiling division again: 5 rows give 1 page, 35 rows give 4.
            if (ds_zongshu.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = ds_zongshu.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = ds_zongshu.Tables[0].Rows.Count / 10;
            }
            // A request past the end shows the user's last page.
            if (dangqianye > jiye)
            {
                dangqianye = jiye;
            }
            tiaoshu = ds_zongshu.Tables[0].Rows.Count;
            // For page 2 this gives 11, the user's eleventh record by number.
            int start = 10 * (dangqianye - 1) + 1;
            // Builds the same pager as the other branches, limited here to the user's page count.
            for (int i = dangqianye - 2; i <= dangqianye + 2; i++)
            {

                // Plain previous label on page 1; otherwise the first slot links to current-1.
                if (dangqianye == 1 && i == 1)
                {
                    yeshu += "<span>上一页</span>&nbsp;";
                }
                else if (i == dangqianye - 2 && dangqianye != 1)
                {
                    int shangye = i + 1;
                    yeshu += "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + shangye + "')\"><span>上一页</span></a>&nbsp;";
                }
                // Numbers are written only for existing pages, with the current one unlinked.
                if (i > 0 && i <= jiye)
                {

                    if (i == dangqianye)
                    {
                        yeshu += "<span>" + i + "</span>&nbsp;";
                    }
                    else
                    {
                        yeshu += "<a href='javascript:void(0)'  onclick=\"sel_lishigongzi('" + i + "')\">" + i + "</a>&nbsp;";
                    }
                }
                // Plain next label on the last page; otherwise the last slot links to current+1.
                if (dangqianye == jiye && i == jiye)
                {
                    yeshu += "<span>下一页</span>&nbsp;";
                }
                else if (i == dangqianye + 2 && dangqianye != jiye)
                {
                    int xiaye = i - 1;
                    yeshu += "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + xiaye + "')\"><span>下一页</span></a>&nbsp;";
                }
            }

            // Same paging query, with both the outer and inner parts filtered on @yuangongbianhao.
            // Page 2 with start 11 returns the user's records 11 to 20 by number.
            string sql = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='是' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + start + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='是' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";



            SqlDataAdapter sda1 = new SqlDataAdapter(sql, conn);
            // Binds the login name for both occurrences of the parameter in the query text.
            sda1.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
            DataSet ds1 = new DataSet();
            sda1.Fill(ds1);
            // Emits the same 24 cells per row, with column 2 encoded.
            for (int j = 0; j <= ds1.Tables[0].Rows.Count - 1; j++)
            {
                // The closing </td></tr> is written as one literal here; the output is the same as
                // in the other branches.
                yuangonglishigongzi = yuangonglishigongzi + "<tr>" +
                    "<td>" + ds1.Tables[0].Rows[j][0].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][1].ToString() + "</td>" +
                    "<td>" + HttpUtility.HtmlEncode(ds1.Tables[0].Rows[j][2].ToString()) + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][3].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][4].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][5].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][6].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][7].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][8].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][9].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][10].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][11].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][12].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][13].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][14].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][15].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][16].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][17].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][18].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][19].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][20].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][21].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][22].ToString() + "</td>" +
                    "<td>" + ds1.Tables[0].Rows[j][23].ToString() + "</td></tr>";
            }
        }


    }
}
