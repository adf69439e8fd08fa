using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class obmerex_bumenjinglishenheajax : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        conn.Open();
        string sql = "UPDATE obmerex_Tgongzitongji SET obmerex_gongzitongji_bumenjinglishenhe=@shenhe WHERE obmerex_gongzitongji_bianhao=@bianhao";
        SqlCommand comm = new SqlCommand(sql, conn);
        comm.Parameters.AddWithValue("@shenhe", Request["shenhe"] ?? "");
        comm.Parameters.AddWithValue("@bianhao", Request["bianhao"] ?? "");
        string result;
        if (comm.ExecuteNonQuery() > 0)
        {
            result = "审核成功";
        }
        else
        {
            result = "审核失败";
        }
        conn.Close();
        Response.Write(result);
    }
}
