/*
 * Page class whose load handler is empty, so it adds no server-side behavior.
 */
using System;

public partial class obmerex_gongzileixing : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
