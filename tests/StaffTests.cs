/*
 * Exercises the staff pages over HTTP: duplicate checks when adding, deleting positions and
 * levels, editing an employee, the paged employee list per permission level, and the selects the
 * forms offer, including names that contain &. Each test builds its own department, position and
 * employee through the Site helpers.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Site;

public class StaffTests
{
    [Fact]
    public async Task Department_position_employee_and_level_refuse_duplicates()
    {
        var b = await Bumen(4);
        // The same department name is refused.
        Assert.Equal("添加失败！部门已存在！", await Post("/Admin/obmerex_bumentianjia.aspx", ("bumen", b.bumen)));
        // The same position name in the same department is refused.
        Assert.Equal("添加失败，该职位已存在！", await Post("/obmerex_zhiweitianjia.aspx", ("bumenbianhao", b.bianhao), ("zhiweiming", b.zhiwei)));
        var zhiwu = Option(await Get("/obmerex_Root/obmerex_suoshuzhiwu_xiala.aspx?suoshubumenbianhao=" + b.bianhao), b.zhiwei);
        // The same employee number is refused even with other details.
        Assert.Equal("添加失败，该职工已存在！", await Post("/obmerex_zhigongxinxitianjia.aspx", ("zhigonghao", b.zhigong), ("xingming", "重复"),
            ("xingbie", "男"), ("nianling", "30"), ("suozaibumen", b.bianhao), ("suoshuzhiwu", zhiwu)));
        // A position that already has a level cannot get another.
        Assert.Equal("添加失败！职位已设置！", await Post("/obmerex_Root/obmerex_quanxiantianjia.aspx", ("zhiweiming", b.zhiwei), ("dengji", "1")));
    }

    [Fact]
    public async Task Delete_position_removes_it_from_its_department()
    {
        var b = await Bumen(4);
        string zhiwei = Unique("职位");
        var zhiweibianhao = await Zhiwei(b.bianhao, zhiwei);
        var fragment = "/obmerex_Root/obmerex_del_zhiwei_zhiweiming.aspx?bumenbianhao=" + b.bianhao;
        // The fragment offers the position with its number as the value.
        Assert.Equal(zhiweibianhao, Option(await Get(fragment), zhiwei));
        Assert.Equal("删除成功", await Post("/obmerex_Root/obmerex_zhiweishanchu.aspx", ("bumenbianhao", b.bianhao), ("zhiweibianhao", zhiweibianhao)));
        // The deleted position is gone while the department's first position remains.
        Assert.DoesNotContain(zhiwei, await Get(fragment));
        Assert.Contains(b.zhiwei, await Get(fragment));
    }

    [Fact]
    public async Task Set_and_delete_a_positions_level()
    {
        var b = await Bumen(2);
        // renshi is a logged-in level-1 user.
        string denglu = await Denglu(b.zhigong), renshi = await Denglu((await Bumen(1)).zhigong);
        Assert.Equal("2", await Get("/Admin/obmerex_quanxian.aspx", denglu));
        // Option asserts that the delete page lists the position.
        Option(await Get("/obmerex_Root/obmerex_del_quanxian.aspx"), b.zhiwei);
        // only a logged-in 人事员 (level 1) deletes a level
        Assert.Equal("删除失败", await Post("/obmerex_quanxianshanchu.aspx", ("zhiweiming", b.zhiwei)));
        // A level-2 user is refused and the level is unchanged.
        Assert.Equal("删除失败", await Post("/obmerex_quanxianshanchu.aspx", denglu, ("zhiweiming", b.zhiwei)));
        Assert.Equal("2", await Get("/Admin/obmerex_quanxian.aspx", denglu));
        Assert.Equal("删除成功", await Post("/obmerex_quanxianshanchu.aspx", renshi, ("zhiweiming", b.zhiwei)));
        // Once its level is deleted, the position reads as level 4.
        Assert.Equal("4", await Get("/Admin/obmerex_quanxian.aspx", denglu));
        Assert.Contains("您的权限等级：4级", await Get("/Default.aspx", denglu));
        // At level 4, the list still shows the user's own row.
        Assert.Contains("<td>" + b.zhigong + "</td>", await Get("/obmerex_yuangongxinxichaxun.aspx?yeshu=1", denglu));
        // Deleting again finds nothing.
        Assert.Equal("删除失败", await Post("/obmerex_quanxianshanchu.aspx", renshi, ("zhiweiming", b.zhiwei)));
    }

    [Fact]
    public async Task Edit_employee_moves_him_to_another_department()
    {
        var a = await Bumen(4);
        var b = await Bumen(4);
        // The position number is read from the edit form's list for the target department.
        var zhiwu = Option(await Get("/obmerex/upd_suoshuzhiwu_xiala.aspx?suoshubumenbianhao=" + b.bianhao), b.zhiwei);
        Option(await Get("/obmerex_Root/obmerex_upd_zhigongxinxi.aspx"), a.zhigong);
        // The edit is posted to the page named zhigongxinxishanchu and moves the employee to
        // department b.
        Assert.Equal("修改成功", await Post("/obmerex_Root/obmerex_zhigongxinxishanchu.aspx", ("zhigonghao", a.zhigong), ("xingming", "李&四"),
            ("xingbie", "男"), ("nianling", "41"), ("suozaibumenbianhao", b.bianhao), ("suoshuzhiwubianhao", zhiwu)));
        var list = await Get("/obmerex_yuangongxinxichaxun.aspx?yeshu=1", await Denglu(a.zhigong));
        // The list shows the encoded name and the new department and position.
        Assert.Contains("<td>" + a.zhigong + "</td><td>李&amp;四</td><td>男</td><td>41</td><td>" + b.bumen + "</td><td>" + b.zhiwei + "</td>", list);
        // An unknown employee number gives 修改失败.
        Assert.Equal("修改失败", await Post("/obmerex_Root/obmerex_zhigongxinxishanchu.aspx", ("zhigonghao", Unique("nobody")), ("xingming", "无"),
            ("xingbie", "男"), ("nianling", "41"), ("suozaibumenbianhao", b.bianhao), ("suoshuzhiwubianhao", zhiwu)));
    }

    [Fact]
    public async Task Employee_list_shows_each_level_its_own_employees_ten_a_page()
    {
        var jingli = await Bumen(2);
        var zhiwu = Option(await Get("/obmerex_Root/obmerex_suoshuzhiwu_xiala.aspx?suoshubumenbianhao=" + jingli.bianhao), jingli.zhiwei);
        // Eleven more employees plus the manager make 12.
        for (int i = 0; i < 11; i++) await Zhigong(Unique("e"), jingli.bianhao, zhiwu);
        string denglu = await Denglu(jingli.zhigong);
        var page1 = await Get("/obmerex_yuangongxinxichaxun.aspx?yeshu=1", denglu);
        Assert.Equal(10, Rows(page1));
        // 12 at ten a page give 2 pages, with 2 rows on page 2.
        Assert.Contains("共12条 共2页", page1);
        Assert.Contains("onclick=\"sel_yuangonginfo('2')\"", page1);
        var page2 = await Get("/obmerex_yuangongxinxichaxun.aspx?yeshu=2", denglu);
        Assert.Equal(2, Rows(page2));

        // A level-4 user sees one row, his own.
        var zhiyuan = await Bumen(4);
        var own = await Get("/obmerex_yuangongxinxichaxun.aspx?yeshu=1", await Denglu(zhiyuan.zhigong));
        Assert.Equal(1, Rows(own));
        Assert.Contains("<td>" + zhiyuan.zhigong + "</td>", own);

        var renshi = await Bumen(1);
        var all = await Get("/obmerex_yuangongxinxichaxun.aspx?yeshu=1", await Denglu(renshi.zhigong));
        // the bare employee number in the cookie shows nothing
        Assert.Contains("抱歉，暂无数据", await Get("/obmerex_yuangongxinxichaxun.aspx?yeshu=1", renshi.zhigong));
        // The employee count on the home page is the total a level-1 user should see.
        var total = Regex.Match(await Get("/Default.aspx"), "<span id=\"yuangongshu\">(\\d+)</span>").Groups[1].Value;
        Assert.Contains("共" + total + "条", all);
    }

    [Fact]
    public async Task The_screens_list_what_their_selects_offer()
    {
        var b = await Bumen(4);
        Option(await Get("/Admin/obmerex_del_zhiwei.aspx"), b.bumen);
        Option(await Get("/obmerex_add_yonghuxinxi.aspx"), b.bumen);
        Option(await Get("/Admin/obmerex_add_quanxian.aspx"), b.zhiwei);
        Assert.Contains("sel_yuangonginfo(1)", await Get("/Admin/obmerex_selall_yuangongxinxi.aspx"));

        // names are shown as they were typed
        string bumen = Unique("研发&测试"), zhiwei = Unique("销售&市场");
        Assert.Equal("添加成功", await Post("/Admin/obmerex_bumentianjia.aspx", ("bumen", bumen)));
        // Option text comes back HTML-encoded, so it is searched with &amp;.
        string bianhao = Option(await Get("/Admin/obmerex_add_zhiwei.aspx"), bumen.Replace("&", "&amp;"));
        Option(await Get("/Admin/obmerex_del_zhiwei.aspx"), bumen.Replace("&", "&amp;"));
        Assert.Equal("添加成功", await Post("/obmerex_zhiweitianjia.aspx", ("bumenbianhao", bianhao), ("zhiweiming", zhiwei)));
        string shown = zhiwei.Replace("&", "&amp;");
        Option(await Get("/obmerex_Root/obmerex_suoshuzhiwu_xiala.aspx?suoshubumenbianhao=" + bianhao), shown);
        Option(await Get("/obmerex_Root/obmerex_del_zhiwei_zhiweiming.aspx?bumenbianhao=" + bianhao), shown);

    }
}
