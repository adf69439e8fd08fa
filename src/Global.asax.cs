/*
 * Runs at the start of each request. When the forms login cookie cannot be decrypted as a ticket,
 * it removes that cookie from the request, so later handling sees no login.
 */
using System;
using System.Web;
using System.Web.Security;

// 登录 cookie zhigongbianhao 不是有效票据时（例如旧的明文职工号）当作未登录：Mono 的 FormsAuthenticationModule 遇到它会抛出异常
public class Global : HttpApplication
{
    protected void Application_BeginRequest(object sender, EventArgs e)
    {
        HttpCookie cookie = Request.Cookies[FormsAuthentication.FormsCookieName];
        if (cookie == null)
        {
            return;
        }
        try
        {
            FormsAuthentication.Decrypt(cookie.Value);
        }
        catch (Exception)
        {
            Request.Cookies.Remove(FormsAuthentication.FormsCookieName);
        }
    }
}
