/*
 * Adds a new row to obmerex_Tgongzileixing for an AJAX-style request, but only if no existing row
 * has the same zhonglei value as the "gongzileixing" request value. A lookup query runs first. If
 * it finds no match, the "gongzileixing" and "zengjian" values are inserted together. The outcome
 * is written as a short plain-text status message straight into the response body.
 */
using System;
using System.Web.UI;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

public partial class obmerex_add_gongzileixingajax : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);

    protected void Page_Load(object sender, EventArgs e)
    {
        string sel = "select obmerex_gongzileixing_bianhao from dbo.obmerex_Tgongzileixing where obmerex_gongzileixing_zhonglei=@gongzileixing";
        SqlDataAdapter da = new SqlDataAdapter(sel, conn);
        // A missing parameter becomes an empty string, so an absent value is checked, and later
        // stored, as "" rather than NULL.
        da.SelectCommand.Parameters.AddWithValue("@gongzileixing", Request["gongzileixing"] ?? "");
        DataSet ds = new DataSet();
        // Fill opens and closes the connection on its own, so conn is closed again afterwards and
        // the insert branch has to open it explicitly.
        da.Fill(ds);
        string result;
        if (ds.Tables[0].Rows.Count != 0)
        {
            result = "添加失败！该类型已存在！";
        }
        else
        {
            conn.Open();
            try
            {
                string insert = "INSERT INTO obmerex_Tgongzileixing" + "(obmerex_gongzileixing_zhonglei,obmerex_gongzileixing_zengjian)" + "VALUES(@gongzileixing,@zengjian)";
                SqlCommand myCmd = new SqlCommand(insert, conn);
                myCmd.Parameters.AddWithValue("@gongzileixing", Request["gongzileixing"] ?? "");
                myCmd.Parameters.AddWithValue("@zengjian", Request["zengjian"] ?? "");
                // ExecuteNonQuery returns the number of affected rows, so a successful single-row
                // INSERT yields 1.
                if (myCmd.ExecuteNonQuery() > 0)
                {
                    result = "添加成功";
                }
                else
                {
                    result = "添加失败";

                }
            }
            finally
            {
                // Runs even if the insert throws, so the shared connection is never left open.
                conn.Close();
            }
        }

        Response.Write(result);

    }
    }
