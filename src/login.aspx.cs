/*
 * Handles a login request: it reads the user row matching the zhigongbianhao request value and
 * checks the mima value against that row's obmerex_yonghu_mima with obmerex_mima.Yanzheng. On a
 * match it adds a forms-authentication cookie, and either way it writes a plain result text.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.Security;

public partial class login : System.Web.UI.Page
{
    /// <summary>
    /// Fill opens and closes this connection itself, so no explicit Open or Close is needed.
    /// </summary>
    private SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string _sql = "select * from dbo.obmerex_Tyonghu where obmerex_yonghu_yuangongbianhao=@zhigongbianhao";
        SqlDataAdapter mySqlDataAdapter = new SqlDataAdapter(_sql, conn);
        // A missing value is sent as DBNull, because a parameter whose value is null counts as not
        // supplied and the query would throw.
        mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", (object)Request["zhigongbianhao"] ?? DBNull.Value);
        DataSet _dataset = new DataSet();
        mySqlDataAdapter.Fill(_dataset);
        string strResult;
        // Exactly one row must match, so zero or duplicate employee numbers both fail.
        if (_dataset.Tables[0].Rows.Count == 1 && obmerex_mima.Yanzheng(Request["mima"], _dataset.Tables[0].Rows[0]["obmerex_yonghu_mima"].ToString()))
        { 
            strResult = "登录成功";
            // 职工号放在签名加密的票据里（Web.config 的 forms），页面从 User.Identity.Name 读它；不设 HttpOnly，主页的安全退出由脚本清除它
            HttpCookie cookie = FormsAuthentication.GetAuthCookie(Request["zhigongbianhao"], false);
            cookie.HttpOnly = false;
            Response.Cookies.Add(cookie);
        }
        else
        {
            strResult="登录失败";
        }
        Response.Write(strResult);
    }
}
