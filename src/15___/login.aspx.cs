using System;
using System.Data.SqlClient;
using System.Data;

public partial class login : System.Web.UI.Page
{
    private SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        string _sql = "select * from dbo.obmerex_Tyonghu where obmerex_yonghu_yuangongbianhao=@zhigongbianhao and obmerex_yonghu_mima=@mima";
        SqlDataAdapter mySqlDataAdapter = new SqlDataAdapter(_sql, conn);
        mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@zhigongbianhao", (object)Request["zhigongbianhao"] ?? DBNull.Value);
        mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@mima", (object)Request["mima"] ?? DBNull.Value);
        DataSet _dataset = new DataSet();
        mySqlDataAdapter.Fill(_dataset);
        string strResult;
        if (_dataset.Tables[0].Rows.Count == 1)
        { 
            strResult = "登录成功";
        }
        else
        {
            strResult="登录失败";
        }
        Response.Write(strResult);
    }
}
