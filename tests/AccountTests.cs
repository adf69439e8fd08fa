/*
 * Exercises the account pages over HTTP through the Site helpers: registration, login, home-page
 * greeting, permission level, password change, reset and deletion. Each test first makes its own
 * department, position and employee with Bumen, so accounts from different tests do not clash.
 */
using Xunit;
using static Site;

public class AccountTests
{
    [Fact]
    public async Task Login_takes_the_registered_password_only()
    {
        // Registration needs an existing employee record, which Bumen(4) provides at level 4.
        var b = await Bumen(4);
        Assert.Equal("注册成功", await Post("/Admin/obmerex_reg.aspx", ("zhigongbianhao", b.zhigong), ("mima", "mima1")));
        Assert.Equal("登录成功", await Post("/login.aspx", ("zhigongbianhao", b.zhigong), ("mima", "mima1")));
        Assert.Equal("登录失败", await Post("/login.aspx", ("zhigongbianhao", b.zhigong), ("mima", "mima2")));
        // the password is kept only as a salted hash
        Assert.Equal(0, Db("SELECT COUNT(*) FROM obmerex_Tyonghu WHERE obmerex_yonghu_mima='mima1'"));
        // Exactly one account row exists for the number.
        Assert.Equal(1, Db("SELECT COUNT(*) FROM obmerex_Tyonghu WHERE obmerex_yonghu_yuangongbianhao='" + b.zhigong + "'"));
    }

    [Fact]
    public async Task Register_refuses_a_taken_number_and_an_unknown_employee()
    {
        var b = await Bumen(4);
        Assert.Equal("注册成功", await Post("/Admin/obmerex_reg.aspx", ("zhigongbianhao", b.zhigong), ("mima", "a")));
        Assert.Equal("注册失败，职工号已存在！", await Post("/Admin/obmerex_reg.aspx", ("zhigongbianhao", b.zhigong), ("mima", "b")));
        Assert.Equal("注册失败，用户信息不存在！", await Post("/Admin/obmerex_reg.aspx", ("zhigongbianhao", Unique("nobody")), ("mima", "a")));
    }

    [Fact]
    public async Task Home_greets_the_logged_in_user_and_counts_employees()
    {
        // The name contains & so the greeting can be checked for HTML encoding.
        var b = await Bumen(3, "张&三");
        var home = await Get("/Default.aspx");
        Assert.Contains("zhuce()", home);
        Assert.Matches("<span id=\"yuangongshu\">[1-9][0-9]*</span>", home);
        string denglu = await Denglu(b.zhigong);
        // The login cookie holds a ticket, not the employee number itself.
        Assert.NotEqual(b.zhigong, denglu);
        home = await Get("/Default.aspx", denglu);
        Assert.Contains("欢迎您：张&amp;三<br />您的权限等级：3级", home);
        Assert.Contains("anquantuichu()", home);
        // The level page answers with the logged-in user's position level. The next check shows it
        // answers 4 without a valid login.
        Assert.Equal("3", await Get("/Admin/obmerex_quanxian.aspx", denglu));
        // a cookie that holds the bare employee number is nobody logged in
        Assert.Equal("4", await Get("/Admin/obmerex_quanxian.aspx", b.zhigong));
        Assert.Contains("zhuce()", await Get("/Default.aspx", b.zhigong));
    }

    [Fact]
    public async Task Change_password_checks_the_old_one()
    {
        var b = await Bumen(4);
        // Denglu registers the account with password jiu before logging in.
        string denglu = await Denglu(b.zhigong, "jiu");
        Assert.Equal("原密码错误", await Post("/Admin/updmima.aspx", denglu, ("yuanmima", "cuo"), ("xinmima", "xin")));
        Assert.Equal("修改成功", await Post("/Admin/updmima.aspx", denglu, ("yuanmima", "jiu"), ("xinmima", "xin")));
        Assert.Equal("登录成功", await Post("/login.aspx", ("zhigongbianhao", b.zhigong), ("mima", "xin")));
    }

    [Fact]
    public async Task Reset_sets_123456_for_a_listed_account()
    {
        var b = await Bumen(4);
        await Post("/Admin/obmerex_reg.aspx", ("zhigongbianhao", b.zhigong), ("mima", "wang"));
        // The reset page lists the account with the employee number as the option value.
        Assert.Equal(b.zhigong, Option(await Get("/obmerex_mimachongzhi.aspx"), b.zhigong));
        Assert.Equal("重置成功", await Post("/Admin/obmerex_yuangongmimachongzhiajax.aspx", ("zhigonghao", b.zhigong)));
        Assert.Equal("登录成功", await Post("/login.aspx", ("zhigongbianhao", b.zhigong), ("mima", "123456")));
        // An unknown number is refused.
        Assert.Equal("重置失败", await Post("/Admin/obmerex_yuangongmimachongzhiajax.aspx", ("zhigonghao", Unique("nobody"))));
    }

    [Fact]
    public async Task Delete_account_removes_a_listed_account_once()
    {
        var b = await Bumen(4);
        await Post("/Admin/obmerex_reg.aspx", ("zhigongbianhao", b.zhigong), ("mima", "m"));
        // Option asserts that the delete page lists the new account.
        Option(await Get("/obmerex_Root/obmerex_del_user.aspx"), b.zhigong);
        Assert.Equal("删除成功", await Post("/obmerex_Root/obmerex_yonghushanchu.aspx", ("zhigonghao", b.zhigong)));
        Assert.Equal("登录失败", await Post("/login.aspx", ("zhigongbianhao", b.zhigong), ("mima", "m")));
        // The second delete finds no row.
        Assert.Equal("删除失败", await Post("/obmerex_Root/obmerex_yonghushanchu.aspx", ("zhigonghao", b.zhigong)));
    }
}
