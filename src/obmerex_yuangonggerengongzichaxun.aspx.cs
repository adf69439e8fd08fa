/*
 * Builds, for the signed-in user, an HTML table body of paid salary records and a pager strip, and
 * leaves both in public string fields. Page_Load first reads the user's position and department
 * from the employee table by User.Identity.Name, then maps the position to a permission level; a
 * position with no level row is treated as level 4. Level 1 sees every record marked as paid,
 * level 2 only its department's records, and levels 3 and 4 only their own. Each branch counts the
 * matching rows, clamps the requested page, writes the pager, and then fetches ten rows for that
 * page with a second query keyed on the record number.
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

public partial class obmerex_yuangonggerengongzichaxun : System.Web.UI.Page
{
    /// <summary>
    /// One connection per page instance, built from the ConnectionString entry and shared by every
    /// SqlDataAdapter below; it is never opened here, so each Fill opens and closes it around its
    /// own query.
    /// </summary>
    System.Data.SqlClient.SqlConnection conn =
        new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);

    /// <summary>
    /// Accumulated tr/td markup for the current page, or the no-data message; stays null when the
    /// permission level matches no branch.
    /// </summary>
    public string yuangonglishigongzi;
    /// <summary>
    /// Total page count at ten rows per page, the ceiling of the matching row count divided by 10;
    /// stays 0 on every early return.
    /// </summary>
    public int jiye;
    /// <summary>
    /// Pager markup built only by appending, so it starts from null and grows within a single
    /// request.
    /// </summary>
    public string yeshu;
    /// <summary>
    /// Total number of matching paid records, not only those shown on the current page.
    /// </summary>
    public int tiaoshu;

    /// <summary>
    /// Runs on each request and writes all output into the fields above; it returns early with the
    /// no-data message when the user or their records are missing.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //获取用户权限
        string sql1 = @"select obmerex_yuangongxinxi_zhiwei,obmerex_yuangongxinxi_bumen from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@zhigongbianhao";
        // Column 0 of the result is the position and column 1 the department; the permission
        // lookup and the level 2 filter read them by index, so the column order in sql1 matters.
        SqlDataAdapter adapter1 = new SqlDataAdapter(sql1, conn);
        adapter1.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", User.Identity.Name);
        DataSet ds1 = new DataSet();
        adapter1.Fill(ds1);
        // An unknown user name ends the request here, leaving jiye, tiaoshu and yeshu at their
        // defaults.
        if (ds1.Tables[0].Rows.Count == 0)
        {
            yuangonglishigongzi = "抱歉，暂无数据";
            return;
        }
        string sql2 = @"select obmerex_quanxian_dengji from dbo.obmerex_Tquanxian where obmerex_quanxian_yuangongzhiwei=@zhiwei";
        SqlDataAdapter adapter2 = new SqlDataAdapter(sql2, conn);
        // Only the first employee row is used if several rows share the same number.
        adapter2.SelectCommand.Parameters.AddWithValue("@zhiwei", ds1.Tables[0].Rows[0][0].ToString());
        DataSet ds2 = new DataSet();
        adapter2.Fill(ds2);
        // Fill still creates the result's single column when no row matches, so the default can be
        // added as a one-value row and read below exactly like a real one.
        if (ds2.Tables[0].Rows.Count == 0)
        {
            ds2.Tables[0].Rows.Add(4);//未设置权限的职位按 4 级（职员）
        }

        // The level is the short.Parse of the first permission row; a value outside 1 to 4 matches
        // no branch and leaves every output field untouched.
        if (short.Parse(ds2.Tables[0].Rows[0][0].ToString()) == 1)
        {
            // The yeshu request value must be present and parse as a short; it is capped at jiye
            // below but not raised, so the pager and the offset assume a value of at least 1.
            int page = short.Parse(Request["yeshu"].ToString());

            //获得已发放的工资信息
            string sql = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_shifoufafang='是'";
            // This query only counts all paid records; none of its columns are read.
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            if (ds.Tables[0].Rows.Count == 0)
            {
                // With no paid record at all, the pager fields stay empty and only the message is
                // shown.
                this.yuangonglishigongzi = "抱歉，暂无数据";
                return;
            }
            else
            {
                // Ceiling division: 23 rows give 23 % 10 = 3, so jiye = 2 + 1 = 3, while 20 rows
                // give exactly 2.
                if ((ds.Tables[0].Rows.Count % 10) != 0)
                {
                    this.jiye = ds.Tables[0].Rows.Count / 10 + 1;
                }
                else
                {
                    this.jiye = ds.Tables[0].Rows.Count / 10;
                }
                // A request past the end shows the last page instead; page 7 with jiye 3 becomes
                // 3.
                if (page > this.jiye)
                {
                    page = this.jiye;
                }
                this.tiaoshu = ds.Tables[0].Rows.Count;
                int ye;
                int ye1;
                int ye2;
                // ye is the 1-based position of the first row on the page: page 3 gives 10 * 2 + 1
                // = 21, and page 1 gives 1, the same value the formula would give.
                if (page != 1)
                {
                    ye = 10 * (page - 1) + 1;
                }
                else
                {
                    ye = 1;
                }
                // Walks a window of five page numbers centred on page; numbers outside 1..jiye
                // produce no link but still decide where the previous and next labels go. With
                // page 3 and jiye 5 the output is a previous link to 2, links 1 and 2, plain 3,
                // links 4 and 5, and a next link to 4.
                for (int ye3 = page - 2; ye3 <= page + 2; ye3++)
                {
                    // On page 1 the disabled previous label is written when the loop reaches 1, so
                    // it lands just before the plain 1; on any other page the previous link is
                    // written at the window's first step and targets page - 1.
                    if (page == 1 && ye3 == 1)
                    {
                        this.yeshu = this.yeshu + "<span>上一页</span>&nbsp;";
                    }
                    else if (ye3 == page - 2 && page != 1)
                    {
                        ye1 = ye3 + 1;
                        this.yeshu = this.yeshu + "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + ye1 + "')\"><span>上一页</span></a>&nbsp;";
                    }
                    // The current page is plain text, and every other in-range page becomes a link
                    // that calls sel_lishigongzi with its number.
                    if (ye3 > 0 && ye3 <= this.jiye)
                    {
                        if (ye3 == page)
                        {
                            this.yeshu = this.yeshu + "<span>" + ye3 + "</span>&nbsp;";
                        }
                        else
                        {
                            this.yeshu = this.yeshu + "<a href='javascript:void(0)'  onclick=\"sel_lishigongzi('" + ye3 + "')\">" + ye3 + "</a>&nbsp;";
                        }
                    }
                    // On the last page a disabled next label follows the plain current number;
                    // otherwise the next link is written at the window's last step, after all
                    // numbers, and targets page + 1. When jiye is 1, both disabled labels surround
                    // a plain 1.
                    if (page == jiye && ye3 == jiye)
                    {
                        this.yeshu = this.yeshu + "<span>下一页</span>&nbsp;";
                    }
                    else if (ye3 == page + 2 && page != this.jiye)
                    {
                        ye2 = ye3 - 1;
                        this.yeshu = this.yeshu + "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + ye2 + "')\"><span>下一页</span></a>&nbsp;";
                    }
                }

                //核心sql
                string sql11 = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='是' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + ye + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='是' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
                // Pages by record number: the inner TOP ye subquery takes the first ye paid
                // records ordered by bianhao, MAX picks the ye-th number, and the outer TOP 10
                // returns ten records from that number on. With paid numbers 1..30 and page 3, the
                // inner set is 1..21, MAX is 21, and rows 21..30 come back. ISNULL yields 0 when
                // the inner set is empty, and ye is an int computed above and concatenated into
                // the text.
                SqlDataAdapter adapter11 = new SqlDataAdapter(sql11, conn);
                DataSet ds11 = new DataSet();
                adapter11.Fill(ds11);

                // Each returned row becomes one table row of 24 cells in select order; only the
                // third column, the one compared with the user name in the level 3 and 4 branch,
                // passes through HtmlEncode.
                for (int i = 0; i <= ds11.Tables[0].Rows.Count - 1; i++)
                {
                    this.yuangonglishigongzi = this.yuangonglishigongzi + "<tr><td>" + ds11.Tables[0].Rows[i][0].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][1].ToString()
                        + "</td><td>" + HttpUtility.HtmlEncode(ds11.Tables[0].Rows[i][2].ToString())
                        + "</td><td>" + ds11.Tables[0].Rows[i][3].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][4].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][5].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][6].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][7].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][8].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][9].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][10].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][11].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][12].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][13].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][14].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][15].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][16].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][17].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][18].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][19].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][20].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][21].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][22].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][23].ToString()
                        + "</td></tr>";
                }

            }
        }

        else if (short.Parse(ds2.Tables[0].Rows[0][0].ToString()) == 2)
        {
            // Level 2 follows the same paging scheme as level 1, limited to the department read
            // from the employee row.
            int page = short.Parse(Request["yeshu"].ToString());

            //获得本部门已发放的工资信息
            string sql = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='是'";
            // This count query lists two more columns than level 1's, but again only the row count
            // is used.
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            // The department is passed as the raw object from the employee row, so its column type
            // carries over to the parameter.
            adapter.SelectCommand.Parameters.AddWithValue("@bumen", ds1.Tables[0].Rows[0][1]);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            if (ds.Tables[0].Rows.Count == 0)
            {
                this.yuangonglishigongzi = "抱歉，暂无数据";
                return;
            }
            else
            {
                // For example, 41 department rows give 41 / 10 + 1 = 5 pages.
                if ((ds.Tables[0].Rows.Count % 10) != 0)
                {
                    this.jiye = ds.Tables[0].Rows.Count / 10 + 1;
                }
                else
                {
                    this.jiye = ds.Tables[0].Rows.Count / 10;
                }
                // Capping keeps ye inside the department's rows: page 9 with jiye 5 becomes 5, so
                // ye = 41.
                if (page > this.jiye)
                {
                    page = this.jiye;
                }
                this.tiaoshu = ds.Tables[0].Rows.Count;
                int ye;
                int ye1;
                int ye2;
                if (page != 1)
                {
                    ye = 10 * (page - 1) + 1;
                }
                else
                {
                    ye = 1;
                }
                // With page 1 and jiye 2 the window runs -1..3 and writes a disabled previous
                // label, plain 1, a link to 2, and then a next link to 2 at step 3.
                for (int ye3 = page - 2; ye3 <= page + 2; ye3++)
                {
                    if (page == 1 && ye3 == 1)
                    {
                        this.yeshu = this.yeshu + "<span>上一页</span>&nbsp;";
                    }
                    else if (ye3 == page - 2 && page != 1)
                    {
                        ye1 = ye3 + 1;
                        this.yeshu = this.yeshu + "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + ye1 + "')\"><span>上一页</span></a>&nbsp;";
                    }
                    if (ye3 > 0 && ye3 <= this.jiye)
                    {
                        if (ye3 == page)
                        {
                            this.yeshu = this.yeshu + "<span>" + ye3 + "</span>&nbsp;";
                        }
                        else
                        {
                            this.yeshu = this.yeshu + "<a href='javascript:void(0)'  onclick=\"sel_lishigongzi('" + ye3 + "')\">" + ye3 + "</a>&nbsp;";
                        }
                    }
                    // With page 4 and jiye 4 the window runs 2..6: a previous link to 3, links 2
                    // and 3, plain 4, then the disabled next label; steps 5 and 6 add nothing.
                    if (page == jiye && ye3 == jiye)
                    {
                        this.yeshu = this.yeshu + "<span>下一页</span>&nbsp;";
                    }
                    else if (ye3 == page + 2 && page != this.jiye)
                    {
                        ye2 = ye3 - 1;
                        this.yeshu = this.yeshu + "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + ye2 + "')\"><span>下一页</span></a>&nbsp;";
                    }
                }

                //核心sql
                string sql11 = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='是' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + ye + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_bumen=@bumen and obmerex_gongzitongji_shifoufafang='是' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
                // The department filter sits in both the outer query and the inner TOP subquery,
                // so the ye-th position and the ten returned rows are both counted among the
                // department's paid records; the single @bumen parameter fills both places.
                SqlDataAdapter adapter11 = new SqlDataAdapter(sql11, conn);
                adapter11.SelectCommand.Parameters.AddWithValue("@bumen", ds1.Tables[0].Rows[0][1]);
                DataSet ds11 = new DataSet();
                adapter11.Fill(ds11);

                // Same 24-cell row layout as level 1; on the last page fewer than ten rows may
                // come back, and the loop renders however many there are.
                for (int i = 0; i <= ds11.Tables[0].Rows.Count - 1; i++)
                {
                    this.yuangonglishigongzi = this.yuangonglishigongzi + "<tr><td>" + ds11.Tables[0].Rows[i][0].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][1].ToString()
                        + "</td><td>" + HttpUtility.HtmlEncode(ds11.Tables[0].Rows[i][2].ToString())
                        + "</td><td>" + ds11.Tables[0].Rows[i][3].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][4].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][5].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][6].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][7].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][8].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][9].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][10].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][11].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][12].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][13].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][14].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][15].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][16].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][17].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][18].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][19].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][20].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][21].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][22].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][23].ToString()
                        + "</td></tr>";
                }
            }
        }

        else if ((short.Parse(ds2.Tables[0].Rows[0][0].ToString()) == 3) || ((short.Parse(ds2.Tables[0].Rows[0][0].ToString()) == 4)))
        {
            // Levels 3 and 4, including positions that took the default level, see only records
            // whose employee column equals the signed-in user name.
            int page = short.Parse(Request["yeshu"].ToString());

            //获得本人已发放的工资信息
            string sql = @"SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumenjinglishenhe,obmerex_gongzitongji_zongjinglishenhe FROM obmerex_Tgongzitongji where obmerex_gongzitongji_yuangongbianhao=@zhigongbianhao and obmerex_gongzitongji_shifoufafang='是'";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            // The filter value is the identity name itself, the same key used to find the employee
            // row at the start.
            adapter.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", User.Identity.Name);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            if (ds.Tables[0].Rows.Count == 0)
            {
                this.yuangonglishigongzi = "抱歉，暂无数据";
                return;
            }
            else
            {
                // For example, 10 own records give 10 % 10 = 0, so jiye = 1 and only one page
                // exists.
                if ((ds.Tables[0].Rows.Count % 10) != 0)
                {
                    this.jiye = ds.Tables[0].Rows.Count / 10 + 1;
                }
                else
                {
                    this.jiye = ds.Tables[0].Rows.Count / 10;
                }
                // A single-page user asking for page 4 is moved back to page 1.
                if (page > this.jiye)
                {
                    page = this.jiye;
                }
                this.tiaoshu = ds.Tables[0].Rows.Count;
                int ye;
                int ye1;
                int ye2;
                // Page 2 gives ye = 10 * 1 + 1 = 11, the position of the eleventh own record.
                if (page != 1)
                {
                    ye = 10 * (page - 1) + 1;
                }
                else
                {
                    ye = 1;
                }
                // For a user with one page, the window writes a disabled previous label, a plain 1
                // and a disabled next label, and nothing links anywhere.
                for (int ye3 = page - 2; ye3 <= page + 2; ye3++)
                {
                    if (page == 1 && ye3 == 1)
                    {
                        this.yeshu = this.yeshu + "<span>上一页</span>&nbsp;";
                    }
                    else if (ye3 == page - 2 && page != 1)
                    {
                        ye1 = ye3 + 1;
                        this.yeshu = this.yeshu + "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + ye1 + "')\"><span>上一页</span></a>&nbsp;";
                    }
                    if (ye3 > 0 && ye3 <= this.jiye)
                    {
                        if (ye3 == page)
                        {
                            this.yeshu = this.yeshu + "<span>" + ye3 + "</span>&nbsp;";
                        }
                        else
                        {
                            this.yeshu = this.yeshu + "<a href='javascript:void(0)'  onclick=\"sel_lishigongzi('" + ye3 + "')\">" + ye3 + "</a>&nbsp;";
                        }
                    }
                    if (page == jiye && ye3 == jiye)
                    {
                        this.yeshu = this.yeshu + "<span>下一页</span>&nbsp;";
                    }
                    else if (ye3 == page + 2 && page != this.jiye)
                    {
                        ye2 = ye3 - 1;
                        this.yeshu = this.yeshu + "<a href='javascript:void(0)' onclick=\"sel_lishigongzi('" + ye2 + "')\"><span>下一页</span></a>&nbsp;";
                    }
                }

                // Same record-number paging, with the employee filter in both the outer and the
                // inner query. For page 2 of 15 own records, the inner set holds the first 11, MAX
                // is the 11th number, and TOP 10 returns the five records from there to the end.
                string sql11 = "SELECT TOP 10 obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@zhigongbianhao and obmerex_gongzitongji_shifoufafang='是' and obmerex_gongzitongji_bianhao >=(SELECT ISNULL(MAX(obmerex_gongzitongji_bianhao),0) FROM (SELECT TOP " + ye + " obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM dbo.obmerex_Tgongzitongji WHERE obmerex_gongzitongji_yuangongbianhao=@zhigongbianhao and obmerex_gongzitongji_shifoufafang='是' ORDER BY obmerex_gongzitongji_bianhao) obmerex_gongzitongji_bianhao)ORDER BY obmerex_gongzitongji_bianhao";
                SqlDataAdapter adapter11 = new SqlDataAdapter(sql11, conn);
                // One @zhigongbianhao parameter supplies both occurrences in sql11, so the inner
                // and outer filters always match the same user.
                adapter11.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", User.Identity.Name);
                DataSet ds11 = new DataSet();
                adapter11.Fill(ds11);

                // Rendering matches the other branches; only the employee column is HTML-encoded
                // before it is placed in its cell.
                for (int i = 0; i <= ds11.Tables[0].Rows.Count - 1; i++)
                {
                    this.yuangonglishigongzi = this.yuangonglishigongzi + "<tr><td>" + ds11.Tables[0].Rows[i][0].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][1].ToString()
                        + "</td><td>" + HttpUtility.HtmlEncode(ds11.Tables[0].Rows[i][2].ToString())
                        + "</td><td>" + ds11.Tables[0].Rows[i][3].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][4].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][5].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][6].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][7].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][8].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][9].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][10].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][11].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][12].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][13].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][14].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][15].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][16].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][17].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][18].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][19].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][20].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][21].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][22].ToString()
                        + "</td><td>" + ds11.Tables[0].Rows[i][23].ToString()
                        + "</td></tr>";
                }

            }
        }
    }
}
