/*
 * Shared helpers for the tests. They send requests to the running site with an optional login
 * cookie, read values out of served HTML, query the site's SQLite file directly, and create
 * departments, positions, levels and employees through the site's own add pages. The assembly
 * attribute turns off parallel runs, so tests run one at a time against the same site and
 * database.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The started site, and the rows the tests need, made through the site's own handlers.
public static class Site
{
    /// <summary>
    /// With UseCookies off, the only cookie a request carries is the one Send adds, so no login
    /// carries over between calls.
    /// </summary>
    static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseCookies = false })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080")
    };
    static int count;

    /// <summary>
    /// Example: prefix 部门 with a tick count ending in 12345 as the 7th call gives 部门12345x7.
    /// </summary>
    public static string Unique(string prefix) => prefix + (Environment.TickCount % 100000) + "x" + Interlocked.Increment(ref count);

    public static async Task<HttpResponseMessage> Send(string path, string user, params (string, string)[] form)
    {
        // A request with no form fields is sent as GET; one with fields is sent as POST.
        var req = new HttpRequestMessage(form.Length == 0 ? HttpMethod.Get : HttpMethod.Post, path);
        if (form.Length > 0) req.Content = new FormUrlEncodedContent(form.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)));
        // user is the raw value of the zhigongbianhao cookie: the ticket from Denglu, or a bare
        // employee number for the logged-out checks.
        if (user != null) req.Headers.Add("Cookie", "zhigongbianhao=" + user);
        return await http.SendAsync(req);
    }

    public static async Task<string> Post(string path, params (string, string)[] form) => await Post(path, null, form);

    public static async Task<string> Post(string path, string user, params (string, string)[] form)
    {
        var res = await Send(path, user, form);
        var text = await res.Content.ReadAsStringAsync();
        // Any status other than 200 fails the test and shows the body.
        Assert.True(res.StatusCode == HttpStatusCode.OK, path + ": " + text);
        return text;
    }

    public static Task<string> Get(string path, string user = null) => Post(path, user);

    // registers an account for the employee (if he has none) and logs in: the value of the login cookie zhigongbianhao
    public static async Task<string> Denglu(string zhigong, string mima = "m")
    {
        // The registration result is not checked, so an employee who already has an account still
        // logs in.
        await Post("/Admin/obmerex_reg.aspx", ("zhigongbianhao", zhigong), ("mima", mima));
        var res = await Send("/login.aspx", null, ("zhigongbianhao", zhigong), ("mima", mima));
        Assert.Equal("登录成功", await res.Content.ReadAsStringAsync());
        // Takes the first Set-Cookie header that sets zhigongbianhao.
        var cookie = res.Headers.GetValues("Set-Cookie").Select(c => Regex.Match(c, "^zhigongbianhao=([^;]+)")).First(m => m.Success);
        return cookie.Groups[1].Value;
    }

    public static long Db(string sql)
    {
        // SITE_DB holds the path of the site's SQLite file.
        using var db = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("SITE_DB"));
        db.Open();
        var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        // A statement that returns no value, such as an UPDATE, gives null here, which becomes 0.
        return Convert.ToInt64(cmd.ExecuteScalar() ?? 0L);
    }

    // the value of the option that shows text, in a page's select
    public static string Option(string html, string text)
    {
        // Matches option values with or without quotes. The text must match exactly as served,
        // including HTML encoding.
        var m = Regex.Match(html, "<option value='?([^'>]*)'?>" + Regex.Escape(text) + "</option>");
        Assert.True(m.Success, "no option " + text);
        return m.Groups[1].Value;
    }

    public static async Task<string> Bumen(string bumen)
    {
        Assert.Equal("添加成功", await Post("/Admin/obmerex_bumentianjia.aspx", ("bumen", bumen)));
        // The new department's number is read from the select on the position form.
        return Option(await Get("/Admin/obmerex_add_zhiwei.aspx"), bumen);
    }

    public static async Task<string> Zhiwei(string bumenbianhao, string zhiweiming)
    {
        Assert.Equal("添加成功", await Post("/obmerex_zhiweitianjia.aspx", ("bumenbianhao", bumenbianhao), ("zhiweiming", zhiweiming)));
        // The position's number is read from the position list of its department.
        return Option(await Get("/obmerex_Root/obmerex_suoshuzhiwu_xiala.aspx?suoshubumenbianhao=" + bumenbianhao), zhiweiming);
    }

    public static async Task Zhigong(string zhigonghao, string bumenbianhao, string zhiwubianhao, string xingming = "测试员")
    {
        Assert.Equal("添加成功", await Post("/obmerex_zhigongxinxitianjia.aspx", ("zhigonghao", zhigonghao), ("xingming", xingming),
            ("xingbie", "女"), ("nianling", "28"), ("suozaibumen", bumenbianhao), ("suoshuzhiwu", zhiwubianhao)));
    }

    public static async Task Dengji(string zhiweiming, int dengji)
    {
        Assert.Equal("添加成功", await Post("/obmerex_Root/obmerex_quanxiantianjia.aspx", ("zhiweiming", zhiweiming), ("dengji", dengji.ToString())));
    }

    // a new department with one position at the given level and one employee in it; returns the department's number, name, position and employee
    public static async Task<(string bianhao, string bumen, string zhiwei, string zhigong)> Bumen(int dengji, string xingming = "测试员")
    {
        // Unique names keep every call independent of earlier ones.
        string bumen = Unique("部门"), zhiwei = Unique("职位"), zhigong = Unique("e");
        string bianhao = await Bumen(bumen);
        string zhiwubianhao = await Zhiwei(bianhao, zhiwei);
        await Dengji(zhiwei, dengji);
        await Zhigong(zhigong, bianhao, zhiwubianhao, xingming);
        return (bianhao, bumen, zhiwei, zhigong);
    }

    public static int Rows(string html) => Regex.Matches(html, "<tr><td>").Count;
}
