/*
 * Builds, for the signed-in user, an HTML table of salary records whose paid flag is '否', plus a
 * pager, and leaves the results in the public string and int fields during Page_Load. The user's
 * employee row supplies a position and a department. The position maps to a numeric permission
 * level, and the level picks the scope: level 1 sees every unpaid record, level 2 only its
 * department's, and levels 3 and 4 only the user's own. Each scope runs the same steps: a full
 * query to count rows and derive the page count, a pager string of links around the requested
 * page, then a ten-row page query whose rows are joined into table markup. All queries share the
 * one SqlConnection field.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class obmerex_yuangongweilinggongzichaxun : System.Web.UI.Page
{
   
    /// <summary>
    /// One connection, built from the ConnectionString entry, serves every adapter below.
    /// SqlDataAdapter.Fill opens a closed connection and closes it again after each fill, which is
    /// why no explicit Open or Close appears.
    /// </summary>
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    /// <summary>
    /// Accumulates the table rows as &lt;tr&gt; markup, or holds only the no-data message. It stays
    /// null when the permission level matches none of the branches.
    /// </summary>
    public string yuangongweilinggongzi;
    /// <summary>
    /// Page count: total rows divided by ten, rounded up. For example, 23 rows give 3 pages and 20
    /// rows give 2. It stays 0 on the no-data paths.
    /// </summary>
    public int jiye;
    /// <summary>
    /// Pager markup built with += from an initial null, which C# string concatenation treats as
    /// empty.
    /// </summary>
    public string yeshu;
    /// <summary>
    /// Total number of matching unpaid records. It is set only after the no-data check has passed.
    /// </summary>
    public int tiaoshu;
    /// <summary>
    /// Runs the whole lookup on every request, postbacks included, since nothing checks IsPostBack.
    /// Whichever branch applies reads the wanted page number from the yeshu request value.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Column 0 is the position and column 1 is the department. Both are read later by index,
        // so this select list must keep its order. The logged-in name is matched against the
        // employee number column.
        string fenyou = "select obmerex_yuangongxinxi_zhiwei,obmerex_yuangongxinxi_bumen from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@yuangongbianhao";
        SqlDataAdapter adapterq = new SqlDataAdapter(fenyou, conn);
        // AddWithValue binds User.Identity.Name as a parameter, so the name never becomes part of
        // the SQL text.
        adapterq.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
        DataSet dsq = new DataSet();
        adapterq.Fill(dsq);
        // An unknown employee gets the no-data message, and none of the paging fields are set.
        if (dsq.Tables[0].Rows.Count == 0)
        {
            yuangongweilinggongzi = "抱歉，暂无数据";
            return;
        }

        // Maps the position to a permission level. Only the first returned row is used if several
        // positions match.
        string yonghu = "select obmerex_quanxian_dengji from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiwei";
        SqlDataAdapter adapter = new SqlDataAdapter(yonghu, conn);
        // Row 0, column 0 of the employee query, which is the position.
        adapter.SelectCommand.Parameters.AddWithValue("@zhiwei", dsq.Tables[0].Rows[0][0].ToString());
        DataSet ds = new DataSet();
        adapter.Fill(ds);
        // The placeholder row exists only in the in-memory DataTable and is never written back.
        // The level-3/4 branch below then handles such positions.
        if (ds.Tables[0].Rows.Count == 0)
        {
            ds.Tables[0].Rows.Add(4);//未设置权限的职位按 4 级（职员）
        }


        #region >>>>>>>>薪资发放查询<<<<<<<<<<<<
        // The level is parsed from its text with short.Parse, so a value that is not a whole
        // number throws here. Level 1 lists every unpaid record, with no department or employee
        // filter.
        if (short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 1)
        {
            //人事员
            int ye = short.Parse(Request["yeshu"].ToString());
            // Counting query: it loads every unpaid record, but only its row count is used below.
            // The page number ye was read just above from the yeshu request value.
            string weilinggongzi = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_shifoufafang='否'";
            SqlDataAdapter adapteryhg = new SqlDataAdapter(weilinggongzi, conn);

            DataSet daysetyhg = new DataSet();
            adapteryhg.Fill(daysetyhg);
            // With no unpaid records, only the message is set, and jiye, tiaoshu and yeshu stay at
            // their defaults.
            if (daysetyhg.Tables[0].Rows.Count == 0)
            {
                yuangongweilinggongzi = "抱歉，暂无数据";
                return;
            }
            // Ceiling division by the page size of ten.
            if (daysetyhg.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = daysetyhg.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = daysetyhg.Tables[0].Rows.Count / 10;
            }
            // A requested page past the end is pulled back to the last page; for example, yeshu=9
            // with 3 pages shows page 3. Nothing clamps from below, so the value is expected to be
            // 1 or more.
            if (ye > jiye)
            {
                ye = jiye;
            }
            // tiaoshu counts every unpaid record in the table.
            tiaoshu = daysetyhg.Tables[0].Rows.Count;
            // One-based position of the first row on the page: page 1 gives 1 and page 3 gives 21.
            // The page query uses this as its inner TOP count.
            int one = 10 * (ye - 1) + 1;
            // Walks a five-slot window from two pages before to two pages after the current page;
            // slots outside 1..jiye add no number. The previous and next labels go on the window
            // edges. With jiye=5 and ye=3 the result is prev(2) 1 2 [3] 4 5 next(4). With ye=1 it
            // is a plain prev, [1] 2 3 next(2). With ye=5 it is prev(4) 3 4 [5] and a plain next.
            for (int i = ye - 2; i <= ye + 2; i++)
            {
                // On page 1 the previous label is plain text, placed just before page number 1.
                if (ye == 1 && i == 1)
                    yeshu += "<span>上一页</span>&nbsp;";
                else if (i == ye - 2 && ye != 1)
                {
                    // Otherwise the first slot emits a previous link whose target j is one page
                    // back, even when that slot itself is below 1.
                    int j = i + 1;
                    // Each link only calls the client-side sel_weiling, passing the target page
                    // number as a string.
                    this.yeshu += "<a href='javascript:void(0)' onclick=\"sel_weiling('" + j + "')\"><span>上一页</span></a>&nbsp;";
                }
                // Only pages that exist get a number. The current page is plain text and the
                // others are links.
                if (i > 0 && i <= jiye)
                {
                    if (i == ye)
                        this.yeshu += "<span>" + i + "</span>&nbsp;";
                    else
                        this.yeshu += "<a href='javascript:void(0)'  onclick=\"sel_weiling('" + i + "')\">" + i + "</a>&nbsp;";
                }
                // On the last page the next label is plain text, placed right after the last page
                // number. With a single page both labels are plain, with only [1] between them.
                if (ye == jiye && i == jiye)
                    yeshu += "<span>下一页</span>&nbsp;";
                else if (i == ye + 2 && ye != jiye)
                {
                    // Otherwise the last slot emits a next link to k, one page forward, even when
                    // that slot itself is past jiye.
                    int k = i - 1;
                    this.yeshu += "<a href='javascript:void(0)' onclick=\"sel_weiling('" + k + "')\"><span>下一页</span></a>&nbsp;";
                }
            }

            // Keyset-style paging: the inner query takes the first one ids in id order, MAX picks
            // the id at position one, and the outer TOP 10 returns ten records from that id
            // upward. With ye=2, one is 11, so rows 11 to 20 come back. ISNULL turns an empty
            // inner result into 0. This relies on ids being unique within the filtered set, and
            // the derived table's alias simply reuses the column name.
            string sel = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='否' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + one + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='否' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            SqlDataAdapter adapter1 = new SqlDataAdapter(sel, conn);
            DataSet daysetselect1 = new DataSet();
            // Page rows follow the 24-column order of the select list, which the markup below
            // reads by indexes 0 to 23.
            adapter1.Fill(daysetselect1);

            // Each record becomes one <tr> of 24 cells. Column 2, the employee number, passes
            // through HtmlEncode, and the other values are written with ToString.
            for (int i = 0; i <= daysetselect1.Tables[0].Rows.Count - 1; i++)
            {

                this.yuangongweilinggongzi += "<tr><td>"+ daysetselect1.Tables[0].Rows[i][0].ToString() + "</td>" + 
                    "<td>" + daysetselect1.Tables[0].Rows[i][1].ToString() + "</td>" +
                    "<td>" + HttpUtility.HtmlEncode(daysetselect1.Tables[0].Rows[i][2].ToString()) + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][3].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][4].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][5].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][6].ToString() + "</td>"+
                    "<td>" + daysetselect1.Tables[0].Rows[i][7].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][8].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][9].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][10].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][11].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][12].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][13].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][14].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][15].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][16].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][17].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][18].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][19].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][20].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][21].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][22].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][23].ToString() + "</td></tr>";

            }
            // Level 1 stops here, so the later level checks are never evaluated for it.
            return;

        }

        // Level 2 repeats the level-1 steps but filters every query by the department taken from
        // column 1 of the employee row.
        if (short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 2)
        {
            //部门经理
            int ye = short.Parse(Request["yeshu"].ToString());
            // Besides the 24 listed columns, this counting query also selects the two review
            // columns. Only the row count is read from it.
            string weilinggongzi = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='否'";
            SqlDataAdapter adapteryhg = new SqlDataAdapter(weilinggongzi, conn);
            // Department value from the first employee query, bound as a parameter.
            adapteryhg.SelectCommand.Parameters.AddWithValue("@bumen", dsq.Tables[0].Rows[0][1].ToString());

            DataSet daysetyhg = new DataSet();
            adapteryhg.Fill(daysetyhg);
            // A department with no unpaid records gets the message only, and the paging fields
            // keep their defaults.
            if (daysetyhg.Tables[0].Rows.Count == 0)
            {
                yuangongweilinggongzi = "抱歉，暂无数据";
                return;
            }
            // Same ceiling division as level 1; for example, 31 rows give 4 pages.
            if (daysetyhg.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = daysetyhg.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = daysetyhg.Tables[0].Rows.Count / 10;
            }
            // Same upper clamp to the last page as level 1.
            if (ye > jiye)
            {
                ye = jiye;
            }
            // tiaoshu here counts only the department's unpaid records.
            tiaoshu = daysetyhg.Tables[0].Rows.Count;
            // Page 4 gives one = 31, so the page starts at the department's 31st unpaid record.
            int one = 10 * (ye - 1) + 1;
            // Same five-slot pager as level 1, producing identical markup for the same ye and
            // jiye.
            for (int i = ye - 2; i <= ye + 2; i++)
            {
                if (ye == 1 && i == 1)
                    yeshu += "<span>上一页</span>&nbsp;";
                else if (i == ye - 2 && ye != 1)
                {
                    int j = i + 1;
                    this.yeshu += "<a href='javascript:void(0)' onclick=\"sel_weiling('" + j + "')\"><span>上一页</span></a>&nbsp;";
                }
                if (i > 0 && i <= jiye)
                {
                    if (i == ye)
                        this.yeshu += "<span>" + i + "</span>&nbsp;";
                    else
                        this.yeshu += "<a href='javascript:void(0)'  onclick=\"sel_weiling('" + i + "')\">" + i + "</a>&nbsp;";
                }
                // Plain next label on the last page, exactly as at level 1.
                if (ye == jiye && i == jiye)
                    yeshu += "<span>下一页</span>&nbsp;";
                else if (i == ye + 2 && ye != jiye)
                {
                    int k = i - 1;
                    this.yeshu += "<a href='javascript:void(0)' onclick=\"sel_weiling('" + k + "')\"><span>下一页</span></a>&nbsp;";
                }
            }

            // Both the inner TOP query and the outer query carry the @bumen filter, so positions
            // are counted within the department. Without the filter on the inner query, the
            // boundary id would come from all departments and the page would start at the wrong
            // record.
            string sel = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='否' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + one + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='否' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            SqlDataAdapter adapter1 = new SqlDataAdapter(sel, conn);
            // The page query is a separate command from the counting one, so it needs its own
            // parameter. The single @bumen value fills both places it appears in the SQL.
            adapter1.SelectCommand.Parameters.AddWithValue("@bumen", dsq.Tables[0].Rows[0][1].ToString());
            DataSet daysetselect1 = new DataSet();
            adapter1.Fill(daysetselect1);

            // Renders the department's page with the same 24-cell row layout, encoding only column
            // 2.
            for (int i = 0; i <= daysetselect1.Tables[0].Rows.Count - 1; i++)
            {

                this.yuangongweilinggongzi += "<tr><td>" + daysetselect1.Tables[0].Rows[i][0].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][1].ToString() + "</td>" +
                    "<td>" + HttpUtility.HtmlEncode(daysetselect1.Tables[0].Rows[i][2].ToString()) + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][3].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][4].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][5].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][6].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][7].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][8].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][9].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][10].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][11].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][12].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][13].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][14].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][15].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][16].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][17].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][18].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][19].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][20].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][21].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][22].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][23].ToString() + "</td></tr>";

            }
            // Ends level 2, so the level-3/4 check is never reached.
            return;
        }

        // Levels 3 and 4, including positions with no permission row, see only records whose
        // employee number equals the logged-in name. Any other level matches no branch, and the
        // method ends with every field at its default.
        if (short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 3 || short.Parse(ds.Tables[0].Rows[0][0].ToString()) == 4)
        {
            //部门员工
            int ye = short.Parse(Request["yeshu"].ToString());
            // Like level 2, this counting query also selects the two review columns, but only its
            // row count is used.
            string weilinggongzi = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='否'";
            SqlDataAdapter adapteryhg = new SqlDataAdapter(weilinggongzi, conn);
            // User.Identity.Name again serves as the employee-number filter.
            adapteryhg.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);

            DataSet daysetyhg = new DataSet();
            adapteryhg.Fill(daysetyhg);
            // A user with no unpaid records gets the message only.
            if (daysetyhg.Tables[0].Rows.Count == 0)
            {
                yuangongweilinggongzi = "抱歉，暂无数据";
                return;
            }
            // Ceiling division again; for example, 7 rows give 1 page.
            if (daysetyhg.Tables[0].Rows.Count % 10 != 0)
            {
                jiye = daysetyhg.Tables[0].Rows.Count / 10 + 1;
            }
            else
            {
                jiye = daysetyhg.Tables[0].Rows.Count / 10;
            }
            // Same upper clamp; a single-page result always ends up on page 1.
            if (ye > jiye)
            {
                ye = jiye;
            }
            // tiaoshu here counts only this user's unpaid records.
            tiaoshu = daysetyhg.Tables[0].Rows.Count;
            // For page 1, one is 1, so the inner TOP 1 yields the user's lowest unpaid id.
            int one = 10 * (ye - 1) + 1;
            // Same five-slot pager as the other levels.
            for (int i = ye - 2; i <= ye + 2; i++)
            {
                if (ye == 1 && i == 1)
                    yeshu += "<span>上一页</span>&nbsp;";
                else if (i == ye - 2 && ye != 1)
                {
                    int j = i + 1;
                    this.yeshu += "<a href='javascript:void(0)' onclick=\"sel_weiling('" + j + "')\"><span>上一页</span></a>&nbsp;";
                }
                if (i > 0 && i <= jiye)
                {
                    if (i == ye)
                        this.yeshu += "<span>" + i + "</span>&nbsp;";
                    else
                        this.yeshu += "<a href='javascript:void(0)'  onclick=\"sel_weiling('" + i + "')\">" + i + "</a>&nbsp;";
                }
                // On the last page, the next label is plain text.
                if (ye == jiye && i == jiye)
                    yeshu += "<span>下一页</span>&nbsp;";
                else if (i == ye + 2 && ye != jiye)
                {
                    int k = i - 1;
                    this.yeshu += "<a href='javascript:void(0)' onclick=\"sel_weiling('" + k + "')\"><span>下一页</span></a>&nbsp;";
                }
            }

            // The @yuangongbianhao filter appears in both the inner and outer queries, so the page
            // boundary is found among this user's records only.
            string sel = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='否' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + one + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@yuangongbianhao and obmerex_gongzitongji_shifoufafang='否' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
            SqlDataAdapter adapter1 = new SqlDataAdapter(sel, conn);
            // The page command binds its own copy of the employee-number parameter, which the SQL
            // uses in both places.
            adapter1.SelectCommand.Parameters.AddWithValue("@yuangongbianhao", User.Identity.Name);
            DataSet daysetselect1 = new DataSet();
            adapter1.Fill(daysetselect1);

            // Renders the user's page with the same 24-cell row layout as the other levels.
            for (int i = 0; i <= daysetselect1.Tables[0].Rows.Count - 1; i++)
            {

                this.yuangongweilinggongzi += "<tr><td>" + daysetselect1.Tables[0].Rows[i][0].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][1].ToString() + "</td>" +
                    "<td>" + HttpUtility.HtmlEncode(daysetselect1.Tables[0].Rows[i][2].ToString()) + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][3].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][4].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][5].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][6].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][7].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][8].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][9].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][10].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][11].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][12].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][13].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][14].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][15].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][16].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][17].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][18].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][19].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][20].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][21].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][22].ToString() + "</td>" +
                    "<td>" + daysetselect1.Tables[0].Rows[i][23].ToString() + "</td></tr>";

            }
        }
        #endregion
    }
}
