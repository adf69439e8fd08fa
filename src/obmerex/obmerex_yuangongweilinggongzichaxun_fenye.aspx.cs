/*
 * Builds one page of salary records whose shifoufafang flag is '否', limited by the signed-in
 * user's permission level. Page_Load reads the user's position and department from the employee
 * table and maps the position to a level through the permission table. It then takes one of three
 * branches: level 1 sees every such record, level 2 only its own department's, and levels 3 and 4
 * only their own. Each branch counts the matching rows, limits the requested page, builds pager
 * HTML into yeshu and up to ten table rows into yuangongweilinggongzi, and sets jiye and tiaoshu.
 * These public fields are the handler's only output; it writes nothing to the response itself.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class obmerex_yuangongweilinggongzichaxun_fenye : System.Web.UI.Page
{
    /// <summary>
    /// Every adapter on the page uses this connection. It is never opened explicitly, so each
    /// SqlDataAdapter.Fill opens it for its query and closes it again afterwards.
    /// </summary>
    private SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    /// <summary>
    /// Holds the table-row HTML for the current page or the no-data message. It stays null when the
    /// permission level matches none of the branches.
    /// </summary>
    public string yuangongweilinggongzi;
    /// <summary>
    /// Set to the row count divided by 10, rounded up. It stays 0 on any early return or when no
    /// branch runs.
    /// </summary>
    public int jiye;//总共多少页
    /// <summary>
    /// Built by appending to a null start; C# concatenation treats null as empty, so the first
    /// append yields just the new fragment.
    /// </summary>
    public string yeshu;//页数
    /// <summary>
    /// Total number of matching rows before paging. It is set only after the empty-result check has
    /// passed.
    /// </summary>
    public int tiaoshu;
    /// <summary>
    /// Runs three lookups in order: employee, then permission level, then the salary records for
    /// that level. An empty result at either the employee step or the salary step sets the message
    /// and returns early.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Matches the employee number against the login name. Column 0 of the result is the
        // position, used for the level lookup; column 1 is the department, used as the level-2
        // filter.
        String sql1 = "select obmerex_yuangongxinxi_zhiwei,obmerex_yuangongxinxi_bumen from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@yuangongbianhao";
        SqlDataAdapter sda1 = new SqlDataAdapter(sql1, conn);
        sda1.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
        DataSet ds1 = new DataSet();
        sda1.Fill(ds1);
        // An unknown login ends the request with only the message set. jiye, tiaoshu and yeshu
        // keep their defaults.
        if (ds1.Tables[0].Rows.Count == 0)
        {
            yuangongweilinggongzi = "抱歉，暂无数据";
            return;
        }
        // Only the first returned row is read below, so duplicate entries for one position resolve
        // to whichever row the server returns first.
        String sql = "select obmerex_quanxian_dengji from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiwei";
        SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
        sda.SelectCommand.Parameters.AddWithValue("@zhiwei", ds1.Tables[0].Rows[0][0].ToString());
        DataSet ds = new DataSet();
        sda.Fill(ds);
        // The row added here exists only in the in-memory table, and nothing here writes it back.
        // It makes Rows[0][0] readable for the level checks that follow.
        if (ds.Tables[0].Rows.Count == 0)
        {
            ds.Tables[0].Rows.Add(4);//未设置权限的职位按 4 级（职员）
        }
        // The level is parsed from its string form to a short, and each else-if parses it again. A
        // level outside 1 to 4 matches no branch, and the page ends with every output field at its
        // default.
        if (Convert.ToInt16(ds.Tables[0].Rows[0][0].ToString()) == 1)
        {
            // Precondition: the request must carry a yeshu value that parses as a short. A missing
            // parameter makes ToString throw, and a non-numeric value makes Convert throw.
            short page = Convert.ToInt16(Request["yeshu"].ToString());//页数

            // Only the row count of this full fetch is used, for jiye and tiaoshu. The rows
            // actually shown come from the keyed query further down.
            string sql2 = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_shifoufafang='否'";
            SqlDataAdapter sda2 = new SqlDataAdapter(sql2, conn);
            DataSet ds2 = new DataSet();
            sda2.Fill(ds2);
            // With no unpaid records the method returns before the pager is built, so yeshu stays
            // null.
            if (ds2.Tables[0].Rows.Count == 0)
            {
                yuangongweilinggongzi = "抱歉，暂无数据";
                return;
            }

            // Ceiling division by the page size of 10: 23 rows gives 23 % 10 = 3, so 23 / 10 + 1 =
            // 3 pages; 20 rows gives exactly 2 pages.
            if (ds2.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = ds2.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = ds2.Tables[0].Rows.Count / 10;
            }
            // A request past the last page is pulled back to it. Asking for page 7 when there are
            // 3 pages shows page 3. Only the upper bound is adjusted.
            if (page > jiye)
            {
                page = Convert.ToInt16(jiye);
            }
            tiaoshu = ds2.Tables[0].Rows.Count;

            // Gives the 1-based position of the page's first row. Page 3 gives (3 - 1) * 10 + 1 =
            // 21, and this value becomes the TOP count in the offset subquery.
            int begin = (page - 1) * 10 + 1;//起始条数
            // Walks five candidate page numbers centred on the current page. Out-of-range
            // candidates add no number but still decide where the previous and next links go.
            // Trace for page 3 of 5: i=1 emits the previous link to 2 and then link 1; i=2 emits
            // link 2; i=3 emits plain 3; i=4 emits link 4; i=5 emits link 5 and then the next link
            // to 4.
            for (int i = page - 2; i <= page + 2; i++)
            {
                // On the first page, the previous label is plain text. It is placed at i == 1 so
                // that it comes just before the "1", because i = -1 and i = 0 emit nothing.
                if (page == 1 && i == 1)
                {
                    yeshu = yeshu + "<span>上一页</span>&nbsp;";
                }
                else if (i == page - 2 && page != 1)
                {
                    // This runs on the first pass, where i == page - 2, so n = page - 1. The
                    // previous link therefore steps back one page and comes before every number.
                    int n = i + 1;
                    yeshu = yeshu + "<a href='javascript:void(0)' onclick=\"sel_weiling('" + n + "')\"><span>上一页</span></a>&nbsp;";
                }
                // Candidates below 1 or above jiye produce no number. At page 1 with 2 pages, for
                // example, only 1 and 2 appear.
                if (i > 0 && i <= jiye)
                {
                    if (i == page)
                    {
                        yeshu = yeshu + "<span>" + i + "</span>&nbsp;";
                    }
                    else
                    {
                        yeshu = yeshu + "<a href='javascript:void(0)'  onclick=\"sel_weiling('" + i + "')\">" + i + "</a>&nbsp;";
                    }
                }
                // On the last page, the next label is plain text placed right after the last
                // number. With jiye equal to 1, page 1 gets plain previous and next labels on
                // either side of "1".
                if (page == jiye && i == jiye)
                {
                    yeshu = yeshu + "<span>下一页</span>&nbsp;";
                }
                else if (i == page + 2 && page != jiye)
                {
                    // This runs on the last pass, where i == page + 2, so n = page + 1. The next
                    // link steps forward one page and comes after the whole window.
                    int n = i - 1;
                    yeshu = yeshu + "<a href='javascript:void(0)' onclick=\"sel_weiling('" + n + "')\"><span>下一页</span></a>&nbsp;";
                }
            }
            //检索
            string sql3 = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='否' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + begin + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='否' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            // The query pages by key rather than by offset. The inner TOP begin rows, ordered by
            // bianhao, are reduced by MAX to the key of row begin, and the outer query takes 10
            // rows from that key upwards. For page 3, the inner TOP 21 yields the 21st key, so
            // rows 21 to 30 come back. ISNULL supplies 0 when the inner set is empty. begin is an
            // int, so the concatenation inserts only digits.
            SqlDataAdapter sda3 = new SqlDataAdapter(sql3, conn);
            DataSet ds3 = new DataSet();
            sda3.Fill(ds3);
            // Emits one row of 24 cells per record, in the same order as the keyed query's select
            // list: index 0 is bianhao, index 2 is yuangongbianhao and index 23 is heji.
            for (int i = 0; i <= ds3.Tables[0].Rows.Count - 1; i++)
            {
                yuangongweilinggongzi = yuangongweilinggongzi + "<tr><td>" + ds3.Tables[0].Rows[i][0].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][1].ToString() + "</td><td>" + HttpUtility.HtmlEncode(ds3.Tables[0].Rows[i][2].ToString()) + "</td><td>" + ds3.Tables[0].Rows[i][3].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][4].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][5].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][6].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][7].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][8].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][9].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][10].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][11].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][12].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][13].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][14].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][15].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][16].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][17].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][18].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][19].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][20].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][21].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][22].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][23].ToString() + "</td></tr>";
            }
            
        }
        else if (Convert.ToInt16(ds.Tables[0].Rows[0][0].ToString()) == 2)
        {
            // Uses the same paging as level 1, but both the count query and the keyed query are
            // restricted to the department taken from the employee lookup.
            short page = Convert.ToInt16(Request["yeshu"].ToString());//页数

            // Selects two more columns than the level-1 count query. Only the row count is used,
            // so those columns do not change the output.
            string sql2 = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='否'";
            SqlDataAdapter sda2 = new SqlDataAdapter(sql2, conn);
            // The department comes from column 1 of the employee lookup's first row.
            sda2.SelectCommand.Parameters.AddWithValue("@bumen", ds1.Tables[0].Rows[0][1].ToString());
            DataSet ds2 = new DataSet();
            sda2.Fill(ds2);
            if (ds2.Tables[0].Rows.Count == 0)
            {
                yuangongweilinggongzi = "抱歉，暂无数据";
                return;
            }

            // The page total is the same ceiling division as in level 1: 35 department rows give 4
            // pages.
            if (ds2.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = ds2.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = ds2.Tables[0].Rows.Count / 10;
            }
            if (page > jiye)
            {
                page = Convert.ToInt16(jiye);
            }
            tiaoshu = ds2.Tables[0].Rows.Count;

            int begin = (page - 1) * 10 + 1;//起始条数
            // The pager HTML is the same as in the level-1 branch; only the row set behind jiye
            // differs.
            for (int i = page - 2; i <= page + 2; i++)
            {
                if (page == 1 && i == 1)
                {
                    yeshu = yeshu + "<span>上一页</span>&nbsp;";
                }
                else if (i == page - 2 && page != 1)
                {
                    int n = i + 1;
                    yeshu = yeshu + "<a href='javascript:void(0)' onclick=\"sel_weiling('" + n + "')\"><span>上一页</span></a>&nbsp;";
                }
                if (i > 0 && i <= jiye)
                {
                    if (i == page)
                    {
                        yeshu = yeshu + "<span>" + i + "</span>&nbsp;";
                    }
                    else
                    {
                        yeshu = yeshu + "<a href='javascript:void(0)'  onclick=\"sel_weiling('" + i + "')\">" + i + "</a>&nbsp;";
                    }
                }
                if (page == jiye && i == jiye)
                {
                    yeshu = yeshu + "<span>下一页</span>&nbsp;";
                }
                else if (i == page + 2 && page != jiye)
                {
                    int n = i - 1;
                    yeshu = yeshu + "<a href='javascript:void(0)' onclick=\"sel_weiling('" + n + "')\"><span>下一页</span></a>&nbsp;";
                }
            }
            //检索
            string sql3 = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='否' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + begin + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='否' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            // @bumen appears in both the inner and the outer WHERE, so the offset key is taken
            // from department rows only. Without the inner filter, MAX would be taken over every
            // record, and the page would start at the wrong key.
            SqlDataAdapter sda3 = new SqlDataAdapter(sql3, conn);
            // Each SqlDataAdapter's command has its own parameter collection, so @bumen must be
            // added again here. Without it, SQL Server rejects the undeclared variable.
            sda3.SelectCommand.Parameters.AddWithValue("@bumen", ds1.Tables[0].Rows[0][1].ToString());
            DataSet ds3 = new DataSet();
            sda3.Fill(ds3);
            for (int i = 0; i <= ds3.Tables[0].Rows.Count - 1; i++)
            {
                // The cell layout is the same as in level 1. The two extra columns of the count
                // query are not in the keyed query, so they never reach the table.
                yuangongweilinggongzi = yuangongweilinggongzi + "<tr><td>" + ds3.Tables[0].Rows[i][0].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][1].ToString() + "</td><td>" + HttpUtility.HtmlEncode(ds3.Tables[0].Rows[i][2].ToString()) + "</td><td>" + ds3.Tables[0].Rows[i][3].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][4].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][5].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][6].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][7].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][8].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][9].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][10].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][11].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][12].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][13].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][14].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][15].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][16].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][17].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][18].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][19].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][20].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][21].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][22].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][23].ToString() + "</td></tr>";
            }
        }
        else if (Convert.ToInt16(ds.Tables[0].Rows[0][0].ToString()) == 3 || Convert.ToInt16(ds.Tables[0].Rows[0][0].ToString()) == 4)
        {
            // Levels 3 and 4 see only their own records, keyed by the login name. This includes
            // the default level 4 given to positions with no permission row.
            short page = Convert.ToInt16(Request["yeshu"].ToString());//页数

            // Filters on the employee number instead of the department, so the count covers only
            // the signed-in user's unpaid records.
            string sql2 = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='否'";
            SqlDataAdapter sda2 = new SqlDataAdapter(sql2, conn);
            // The login name is bound as a parameter, the same value used in the employee lookup.
            sda2.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
            DataSet ds2 = new DataSet();
            sda2.Fill(ds2);
            if (ds2.Tables[0].Rows.Count == 0)
            {
                yuangongweilinggongzi = "抱歉，暂无数据";
                return;
            }

            if (ds2.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = ds2.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = ds2.Tables[0].Rows.Count / 10;
            }
            // The clamp works as in the other branches: a user with 12 records has 2 pages, and
            // asking for page 5 shows page 2.
            if (page > jiye)
            {
                page = Convert.ToInt16(jiye);
            }
            tiaoshu = ds2.Tables[0].Rows.Count;

            int begin = (page - 1) * 10 + 1;//起始条数
            // The pager is built exactly as in the other branches, from this user's page total.
            for (int i = page - 2; i <= page + 2; i++)
            {
                if (page == 1 && i == 1)
                {
                    yeshu = yeshu + "<span>上一页</span>&nbsp;";
                }
                else if (i == page - 2 && page != 1)
                {
                    int n = i + 1;
                    yeshu = yeshu + "<a href='javascript:void(0)' onclick=\"sel_weiling('" + n + "')\"><span>上一页</span></a>&nbsp;";
                }
                if (i > 0 && i <= jiye)
                {
                    if (i == page)
                    {
                        yeshu = yeshu + "<span>" + i + "</span>&nbsp;";
                    }
                    else
                    {
                        yeshu = yeshu + "<a href='javascript:void(0)'  onclick=\"sel_weiling('" + i + "')\">" + i + "</a>&nbsp;";
                    }
                }
                if (page == jiye && i == jiye)
                {
                    yeshu = yeshu + "<span>下一页</span>&nbsp;";
                }
                else if (i == page + 2 && page != jiye)
                {
                    int n = i - 1;
                    yeshu = yeshu + "<a href='javascript:void(0)' onclick=\"sel_weiling('" + n + "')\"><span>下一页</span></a>&nbsp;";
                }
            }
            //检索
            string sql3 = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='否' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + begin + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='否' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            // The employee-number filter is repeated in the inner subquery, so the offset key is
            // counted among this user's rows only.
            SqlDataAdapter sda3 = new SqlDataAdapter(sql3, conn);
            // The command needs its own copy of the parameter, for the same reason as in the
            // department branch.
            sda3.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
            DataSet ds3 = new DataSet();
            sda3.Fill(ds3);
            // The rows are written exactly as in the other branches, at most 10 per page.
            for (int i = 0; i <= ds3.Tables[0].Rows.Count - 1; i++)
            {
                yuangongweilinggongzi = yuangongweilinggongzi + "<tr><td>" + ds3.Tables[0].Rows[i][0].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][1].ToString() + "</td><td>" + HttpUtility.HtmlEncode(ds3.Tables[0].Rows[i][2].ToString()) + "</td><td>" + ds3.Tables[0].Rows[i][3].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][4].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][5].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][6].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][7].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][8].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][9].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][10].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][11].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][12].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][13].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][14].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][15].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][16].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][17].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][18].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][19].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][20].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][21].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][22].ToString() + "</td><td>" + ds3.Tables[0].Rows[i][23].ToString() + "</td></tr>";
            }
        }
    }
}
