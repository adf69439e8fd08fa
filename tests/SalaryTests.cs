/*
 * Drives the salary pages over HTTP. Salary types and holiday bonuses are added, salary records
 * are entered and summed, records go through the department audit and then the general-manager
 * audit, unpaid and paid lists are paged per permission level, and unpaid records are exported as
 * an .xls workbook. The helpers read field counts and indexes from the served forms, so the posted
 * fields follow whatever salary types and positions exist at the time.
 */
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using Xunit;
using static Site;

public class SalaryTests
{
    const string Weiling = "/obmerex/obmerex_yuangongweilinggongzichaxun_fenye.aspx?yeshu=";
    const string Lishi = "/obmerex/obmerex_yuangonglishigongzichaxun_fenye.aspx?yeshu=";

    // sends every gongzi i of the salary form, the given ones filled
    static async Task<string> Gongzi(string zhigong, string jieri, params (int, string)[] gongzi)
    {
        // The form shows one txt input per salary type.
        var form = await Get("/Admin/obmerex_yuangonggongzishezhi.aspx");
        var data = new List<(string, string)> { ("zhigonghao", zhigong), ("jieri", jieri) };
        // Counting the inputs sends a field for every salary type, including types added by other
        // tests.
        int n = Regex.Matches(form, "id='txt\\d+'").Count;
        // An index not given is sent empty, which the handler counts as 0.
        for (int i = 0; i < n; i++) data.Add(("gongzi" + i, gongzi.Where(g => g.Item1 == i).Select(g => g.Item2).FirstOrDefault() ?? ""));
        return await Post("/Admin/obmerex_yuangonggongzishezhiajax.aspx", data.ToArray());
    }

    static async Task Jibengongzi(string zhiwei, string jibengongzi)
    {
        var form = await Get("/Admin/jibengongzishezhi.aspx");
        // k is the index of the span labelled with the position name followed by ：. Only field k
        // gets the value; every other field is sent empty.
        int k = int.Parse(Regex.Match(form, "id='sp(\\d+)'[^>]*>" + Regex.Escape(zhiwei) + "：").Groups[1].Value);
        int n = Regex.Matches(form, "id='txt\\d+'").Count;
        var data = Enumerable.Range(0, n).Select(i => ("jibengongzi" + i, i == k ? jibengongzi : "")).ToArray();
        Assert.Equal("设置成功", await Post("/Admin/obmerex_jibengongzishezhiajax.aspx", data));
    }

    static async Task<string> Jieri(string jiangjin)
    {
        // A unique name keeps the add from hitting an existing holiday.
        string jieri = Unique("节日");
        Assert.Equal("添加成功", await Post("/Admin/obmerex_jierijiangjinajax.aspx", ("jieriming", jieri), ("jiangjinshu", jiangjin)));
        return jieri;
    }

    /// <summary>
    /// Counted straight from the database, to compare with the totals the pages show.
    /// </summary>
    const string Unpaid = "SELECT COUNT(*) FROM obmerex_Tgongzitongji WHERE obmerex_gongzitongji_shifoufafang='否'";

    /// <summary>
    /// Each match is one table row split into its cells. For the unpaid list, the assertions below
    /// read cell 0 as the record number, cell 2 as the employee, cell 17 as the holiday bonus and
    /// cell 23 as the total.
    /// </summary>
    static List<string[]> Records(string html) =>
        Regex.Matches(html, "<tr><td>(.*?)</td></tr>").Select(m => m.Groups[1].Value.Split("</td><td>")).ToList();

    [Fact]
    public async Task Salary_type_is_added_once_and_offered_on_the_salary_form()
    {
        string leixing = Unique("类型");
        // A second add with the same name is refused even with the other sign.
        Assert.Equal("添加成功", await Post("/obmerex/add_gongzileixingajax.aspx", ("gongzileixing", leixing), ("zengjian", "增")));
        Assert.Equal("添加失败！该类型已存在！", await Post("/obmerex/add_gongzileixingajax.aspx", ("gongzileixing", leixing), ("zengjian", "减")));
        Assert.Contains(leixing + "：</span>", await Get("/Admin/obmerex_yuangonggongzishezhi.aspx"));
    }

    [Fact]
    public async Task Holiday_bonus_is_added_once_and_counted_in_the_total()
    {
        // The total is read first, so bonuses from other tests do not matter.
        int before = int.Parse(await Get("/obmerex_Root/obmerex_jierijiangjintongji.aspx"));
        string jieri = await Jieri("321");
        Assert.Equal("添加失败，该节日奖金已存在！", await Post("/Admin/obmerex_jierijiangjinajax.aspx", ("jieriming", jieri), ("jiangjinshu", "5")));
        // The total grows by exactly 321, so the refused duplicate added nothing.
        Assert.Equal((before + 321).ToString(), await Get("/obmerex_Root/obmerex_jierijiangjintongji.aspx"));
        Assert.Contains("tongji()", await Get("/obmerex_gongzitongji/obmerex_gongzitongji/obmerex_add_jierijiangjin.aspx"));
    }

    [Fact]
    public async Task Salary_record_sums_base_salary_bonus_and_items()
    {
        var b = await Bumen(4);
        // The base salary of the new position is set to 4000.
        await Jibengongzi(b.zhiwei, "4000");
        string jieri = await Jieri("300");
        var form = await Get("/Admin/obmerex_yuangonggongzishezhi.aspx");
        // Option asserts that the form offers both the new employee and the new holiday.
        Option(form, b.zhigong);
        Option(form, jieri);
        // 0 岗位工资 增, 13 提成 增, 14 房租 减, 17 所得税 减
        Assert.Equal("设置成功", await Gongzi(b.zhigong, jieri, (0, "1000"), (13, "50"), (14, "200"), (17, "100")));
        // This record has no holiday and item 1 is 10, so its total is 4000 + 10 = 4010.
        Assert.Equal("设置成功", await Gongzi(b.zhigong, "无", (1, "10")));
        var r = Records(await Get(Weiling + "1", await Denglu(b.zhigong)));
        Assert.Equal(2, r.Count);
        // Cells 2..5 hold the employee, the base salary, item 0 and item 1.
        Assert.Equal(new[] { b.zhigong, "4000", "1000", "0" }, r[0][2..6]);
        // Cells 17..23 hold the holiday 300, items 13 to 17 and the total 5050.
        Assert.Equal(new[] { "300", "50", "200", "0", "0", "100", "5050" }, r[0][17..]);
        Assert.Equal(new[] { "0", "4010" }, new[] { r[1][17], r[1][23] });
        // Unique("e") starts with e, so replacing e with x gives a number that belongs to no
        // employee, and the entry fails.
        Assert.Equal("设置失败", await Gongzi(b.zhigong.Replace("e", "x"), "无"));
    }

    [Fact]
    public async Task A_record_reaches_the_general_manager_after_the_department_audit()
    {
        // A level-2 employee acts as the department's manager and a level-3 employee as the
        // general manager, as the audits below show.
        var jingli = await Bumen(2);
        var zong = await Bumen(3);
        string jingliDenglu = await Denglu(jingli.zhigong), zongDenglu = await Denglu(zong.zhigong);
        Assert.Equal("设置成功", await Gongzi(jingli.zhigong, "无", (0, "700")));
        // Cell 0 of the record row is its number.
        string bianhao = Records(await Get(Weiling + "1", jingliDenglu))[0][0];
        string zongTishi = "/obmerex_Root/obmerex_weishenhetishi_zongjingli.aspx";
        // The general manager's pending count is read first, so records from other tests do not
        // matter.
        int zongBefore = int.Parse(await Get(zongTishi, zongDenglu));

        // One record waits for this manager.
        Assert.Equal("1", await Get("/obmerex_Root/obmerex_weishenhetishi_bumenjingli.aspx", jingliDenglu));
        Assert.Equal(bianhao, Option(await Get("/obmerex_Root/obmerex_bumenjinglishenhe.aspx", jingliDenglu), bianhao));
        // Before the department audit, the record is not offered to the general manager.
        Assert.DoesNotContain("<option value=" + bianhao + ">", await Get("/Admin/obmerex_zongjinglishenhe.aspx"));
        // nobody logged in, or the bare employee number in the cookie: an empty audit list
        Assert.DoesNotContain("<option", await Get("/obmerex_Root/obmerex_bumenjinglishenhe.aspx"));
        Assert.DoesNotContain("<option", await Get("/obmerex_Root/obmerex_bumenjinglishenhe.aspx", jingli.zhigong));

        // only the department's own manager audits it, only the general manager after him
        Assert.Equal("审核失败", await Post("/obmerex_Root/obmerex_bumenjinglishenheajax.aspx", ("shenhe", "已审核"), ("bianhao", bianhao)));
        Assert.Equal("审核失败", await Post("/obmerex_Root/obmerex_bumenjinglishenheajax.aspx", zongDenglu, ("shenhe", "已审核"), ("bianhao", bianhao)));
        // A level-2 manager of another, newly made department is refused as well.
        Assert.Equal("审核失败", await Post("/obmerex_Root/obmerex_bumenjinglishenheajax.aspx", await Denglu((await Bumen(2)).zhigong), ("shenhe", "已审核"), ("bianhao", bianhao)));
        Assert.Equal("审核成功", await Post("/obmerex_Root/obmerex_bumenjinglishenheajax.aspx", jingliDenglu, ("shenhe", "已审核"), ("bianhao", bianhao)));
        Assert.Equal("0", await Get("/obmerex_Root/obmerex_weishenhetishi_bumenjingli.aspx", jingliDenglu));
        // The department audit passes the record on, so the general manager's count rises by one.
        Assert.Equal((zongBefore + 1).ToString(), await Get(zongTishi, zongDenglu));
        Assert.Contains("<option value=" + bianhao + ">", await Get("/Admin/obmerex_zongjinglishenhe.aspx"));

        Assert.Equal("审核失败", await Post("/obmerex_Root/obmerex_zongjinglishenhe_ajax.aspx", jingliDenglu, ("shenhe", "已审核"), ("bianhao", bianhao)));
        Assert.Equal("审核成功", await Post("/obmerex_Root/obmerex_zongjinglishenhe_ajax.aspx", zongDenglu, ("shenhe", "已审核"), ("bianhao", bianhao)));
        // After the general manager's audit, his count is back where it started.
        Assert.Equal(zongBefore.ToString(), await Get(zongTishi, zongDenglu));
        // An unknown record number fails at both stages.
        Assert.Equal("审核失败", await Post("/obmerex_Root/obmerex_zongjinglishenhe_ajax.aspx", zongDenglu, ("shenhe", "已审核"), ("bianhao", "999999")));
        Assert.Equal("审核失败", await Post("/obmerex_Root/obmerex_bumenjinglishenheajax.aspx", jingliDenglu, ("shenhe", "已审核"), ("bianhao", "999999")));
    }

    [Fact]
    public async Task Unpaid_salaries_show_each_level_its_own_records_ten_a_page()
    {
        var jingli = await Bumen(2);
        string zhiwei = Unique("职位"), yuangong = Unique("e");
        // A second position in the manager's department at level 4, for an ordinary employee.
        var zhiwu = await Zhiwei(jingli.bianhao, zhiwei);
        await Dengji(zhiwei, 4);
        await Zhigong(yuangong, jingli.bianhao, zhiwu);
        // Ten records for the employee plus one for the manager make 11 in the department.
        for (int i = 0; i < 10; i++) Assert.Equal("设置成功", await Gongzi(yuangong, "无", (0, "1")));
        Assert.Equal("设置成功", await Gongzi(jingli.zhigong, "无", (0, "2")));

        string denglu = await Denglu(jingli.zhigong);
        var page1 = await Get(Weiling + "1", denglu);
        // 11 records at ten a page give 10 rows on page 1, 1 on page 2, and 2 pages.
        Assert.Equal(10, Rows(page1));
        Assert.Contains("共11条 共2页", page1);
        Assert.Contains("onclick=\"sel_weiling('2')\"", page1);
        Assert.Equal(1, Rows(await Get(Weiling + "2", denglu)));
        // The page without _fenye reports the same count.
        Assert.Contains("共11条 共2页", await Get("/obmerex_yuangongweilinggongzichaxun.aspx?yeshu=1", denglu));

        // The level-4 employee sees only his own 10 records.
        Assert.Contains("共10条 共1页", await Get(Weiling + "1", await Denglu(yuangong)));

        var renshi = await Bumen(1);
        // Level 1 sees every unpaid record in the database.
        Assert.Contains("共" + Db(Unpaid) + "条", await Get(Weiling + "1", await Denglu(renshi.zhigong)));
        // the bare employee number in the cookie, or none, shows nothing
        Assert.Contains("抱歉，暂无数据", await Get(Weiling + "1", renshi.zhigong));
        // No cookie at all also shows no data.
        Assert.Contains("抱歉，暂无数据", await Get("/obmerex_yuangongweilinggongzichaxun.aspx?yeshu=1"));
    }

    [Fact]
    public async Task Paid_salaries_list_the_records_marked_paid()
    {
        var b = await Bumen(4);
        string denglu = await Denglu(b.zhigong);
        Assert.Equal("设置成功", await Gongzi(b.zhigong, "无", (0, "900")));
        // The new record is unpaid, so the paid list is empty.
        Assert.Contains("抱歉，暂无数据", await Get(Lishi + "1", denglu));
        // no page pays a salary: the record is marked paid in the stand-in's database file
        Db("UPDATE obmerex_Tgongzitongji SET obmerex_gongzitongji_shifoufafang='是' WHERE obmerex_gongzitongji_yuangongbianhao='" + b.zhigong + "'");
        var r = Records(await Get(Lishi + "1", denglu));
        Assert.Single(r);
        // Cell 4 of the paid list holds item 0.
        Assert.Equal("900", r[0][4]);
        Assert.Single(Records(await Get("/obmerex_yuangonggerengongzichaxun.aspx?yeshu=1", denglu)));
        // A bare employee number in the cookie gives empty lists.
        Assert.Empty(Records(await Get(Lishi + "1", b.zhigong)));
        Assert.Empty(Records(await Get("/obmerex_yuangonggerengongzichaxun.aspx?yeshu=1", b.zhigong)));
        // The only record is now paid, so the unpaid list is empty.
        Assert.Contains("抱歉，暂无数据", await Get(Weiling + "1", denglu));
        var info = await Get("/Admin/yuangonggongzi_info.aspx", denglu);
        Assert.Contains("sel_weiling(1);", info);
        Assert.Contains("sel_lishigongzi(1);", info);
    }

    [Fact]
    public async Task Export_sends_the_unpaid_records_as_a_workbook()
    {
        var b = await Bumen(4);
        Assert.Equal("设置成功", await Gongzi(b.zhigong, "无", (0, "123")));
        string page = await Get("/obmerex_gongzitongji/obmerex_gongzitongji/obmerex_xinxidaochu.aspx");
        // Reads a hidden WebForms field, which must be posted back for the button event to be
        // accepted.
        string Field(string name) => Regex.Match(page, "name=\"" + name + "\" id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;
        // Posting the weiling button with its text triggers the export.
        var res = await Send("/obmerex_gongzitongji/obmerex_gongzitongji/obmerex_xinxidaochu.aspx", null,
            ("__VIEWSTATE", Field("__VIEWSTATE")), ("__EVENTVALIDATION", Field("__EVENTVALIDATION")), ("weiling", "导出员工未领工资表"));
        // The file name is taken from the parsed Content-Disposition header, or else read from the
        // raw header value.
        Assert.Equal("员工未领工资表.xls", Uri.UnescapeDataString(res.Content.Headers.ContentDisposition?.FileName
            ?? Regex.Match(string.Join(";", res.Content.Headers.GetValues("Content-Disposition")), "filename=(.*)").Groups[1].Value));
        // Row 0 holds the column names and the data rows follow.
        var sheet = new HSSFWorkbook(await res.Content.ReadAsStreamAsync()).GetSheet("编辑信息列表");
        Assert.Equal("obmerex_gongzitongji_bianhao", sheet.GetRow(0).GetCell(0).StringCellValue);
        Assert.Equal("obmerex_gongzitongji_heji", sheet.GetRow(0).GetCell(23).StringCellValue);
        // Rows 1 to LastRowNum are records; only this employee's row is kept.
        var mine = Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Where(r => r.GetCell(2).StringCellValue == b.zhigong).ToList();
        Assert.Single(mine);
        Assert.Equal("123", mine[0].GetCell(4).StringCellValue);
        // Row 0 is the header, so LastRowNum equals the number of data rows, which must match the
        // unpaid count.
        Assert.Equal(Db(Unpaid), sheet.LastRowNum);
    }
}
