/*
 * Records one month's salary for an employee. Page_Load looks up the employee's department and
 * position from the posted zhigonghao, then the base salary for that position in that department,
 * then the bonus of the posted holiday (jieri). Next it adds or subtracts each posted gongzi field
 * according to the sign of the salary type in the same position, and inserts one row into
 * obmerex_Tgongzitongji with the current time, the amounts and the total. The reply is the plain
 * text 设置成功 or 设置失败.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;

public partial class obmerex_yuangonggongzishezhiajax : System.Web.UI.Page
{
    /// <summary>
    /// One connection per page instance. The three lookups use SqlDataAdapter.Fill, which opens and
    /// closes a closed connection by itself, so only the insert opens it explicitly.
    /// </summary>
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    //工资类型依次对应的工资项
    static readonly string[] gongzixiang = { "gangweigongzi", "xinjigongzi", "weizhuanjiangjin", "gezhongbutie", "linshibutie", "sanxiangbutie", "zhishifenzibutie", "huibu", "jiaotongfei", "bianyuandiqujintie", "fuweifei", "banzhurenjintie", "dushengzifei", "ticheng", "fangzu", "shiyebaoxiang", "yiliaobaoxiang", "suodesui" };

    /// <summary>
    /// The posted field gongzi{i} is paired by index with row i of the salary-type query and with
    /// gongzixiang[i]. That pairing is what ties an amount both to its sign and to its column.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
            // Column 1 holds 增 or 减 for each type. It decides whether that type's amount raises or
            // lowers the total.
            String sql = "SELECT obmerex_gongzileixing_zhonglei,obmerex_gongzileixing_zengjian FROM obmerex_Tgongzileixing";
            SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
            DataSet dataset = new DataSet();
            selectcmd.Fill(dataset);

            String sql2 = "select obmerex_yuangongxinxi_bumen,obmerex_yuangongxinxi_zhiwei from dbo.obmerex_Tyuangongxinxi where obmerex_yuangongxinxi_yuangongbianhao=@zhigonghao";
            SqlDataAdapter selectcmd2 = new SqlDataAdapter(sql2, conn);
            // A missing zhigonghao is sent as an empty string. It then matches an employee only if
            // one has an empty number; otherwise the request fails below.
            selectcmd2.SelectCommand.Parameters.AddWithValue("@zhigonghao", Request["zhigonghao"] ?? "");
            DataSet dataset2 = new DataSet();
            selectcmd2.Fill(dataset2);
            // An unknown employee stops the request before anything is written.
            if (dataset2.Tables[0].Rows.Count == 0)
            {
                Response.Write("设置失败");
                return;
            }
            // Column 0 is the department. It is also stored in the record.
            String bumen = dataset2.Tables[0].Rows[0][0].ToString();

            // The base salary is looked up by position name and department together, so the same
            // position name in two departments can carry different base salaries.
            String sql3 = "select obmerex_yuangongzhiwei_jibengongzi from dbo.obmerex_Tyuangongzhiwei where obmerex_yuangongzhiwei_yuangongzhiwei=@zhiwei and obmerex_yuangongzhiwei_suozaibumen=@bumen";
            SqlDataAdapter selectcmd3 = new SqlDataAdapter(sql3, conn);
            selectcmd3.SelectCommand.Parameters.AddWithValue("@zhiwei", dataset2.Tables[0].Rows[0][1].ToString());
            selectcmd3.SelectCommand.Parameters.AddWithValue("@bumen", bumen);
            DataSet dataset3 = new DataSet();
            selectcmd3.Fill(dataset3);
            // The base salary stays 0 when the position has no row or an empty value. Non-numeric
            // text makes int.Parse throw.
            int jibengongzi = 0;
            if (dataset3.Tables[0].Rows.Count != 0 && dataset3.Tables[0].Rows[0][0].ToString() != "")
            {
                jibengongzi = int.Parse(dataset3.Tables[0].Rows[0][0].ToString());
            }

            int jierijiangjin = 0;
            // The text 无 means no holiday. If jieri is absent, Request returns null, which is not
            // 无, so the lookup runs with an empty name and the bonus stays 0 unless a row matches.
            if (Request["jieri"] != "无")
            {
                String sql4 = "select obmerex_jierijiangjin_jiangjinshuliang from dbo.obmerex_Tjierijiangjin where obmerex_jierijiangjin_jieri=@jieri";
                SqlDataAdapter selectcmd4 = new SqlDataAdapter(sql4, conn);
                selectcmd4.SelectCommand.Parameters.AddWithValue("@jieri", Request["jieri"] ?? "");
                DataSet dataset4 = new DataSet();
                selectcmd4.Fill(dataset4);
                if (dataset4.Tables[0].Rows.Count != 0)
                {
                    jierijiangjin = int.Parse(dataset4.Tables[0].Rows[0][0].ToString());
                }
            }

            // One amount per named column. Every entry starts at 0, so an item with no posted
            // value is stored as 0.
            int[] xiang = new int[gongzixiang.Length];
            // Worked example: base 4000 + holiday 300, then item 0 +1000, item 13 +50, item 14
            // −200, item 17 −100, gives 5050.
            int heji = jibengongzi + jierijiangjin;
            for (int i = 0; i <= dataset.Tables[0].Rows.Count - 1; i++)
            {
                int gongzi = 0;
                // A missing or empty field counts as 0. Any other text that is not an integer
                // aborts with 设置失败 before the insert.
                if (Request["gongzi" + i] != null && Request["gongzi" + i] != "" && !int.TryParse(Request["gongzi" + i], out gongzi))
                {
                    Response.Write("设置失败");
                    return;
                }
                // Salary types past the named columns still change heji but get no column of their
                // own.
                if (i < xiang.Length)
                {
                    xiang[i] = gongzi;
                }
                // Only the exact text 减 subtracts. Any other value adds.
                if (dataset.Tables[0].Rows[i][1].ToString() == "减")
                {
                    heji = heji - gongzi;
                }
                else
                {
                    heji = heji + gongzi;
                }
            }

            // Column names and parameter names are built in the same gongzixiang order, so the
            // column list and the VALUES list line up.
            String addstr = "INSERT INTO obmerex_Tgongzitongji(obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_heji,obmerex_gongzitongji_bumen";
            String values = "VALUES(GETDATE(),@zhigonghao,@jibengongzi,@jierijiangjin,@heji,@bumen";
            for (int i = 0; i < gongzixiang.Length; i++)
            {
                addstr = addstr + ",obmerex_gongzitongji_" + gongzixiang[i];
                values = values + ",@" + gongzixiang[i];
            }
            // The finally block closes the connection even when ExecuteNonQuery throws.
            conn.Open();
            try
            {
                SqlCommand cmd = new SqlCommand(addstr + ")" + values + ")", conn);
                cmd.Parameters.AddWithValue("@zhigonghao", Request["zhigonghao"]);
                cmd.Parameters.AddWithValue("@jibengongzi", jibengongzi);
                cmd.Parameters.AddWithValue("@jierijiangjin", jierijiangjin);
                cmd.Parameters.AddWithValue("@heji", heji);
                cmd.Parameters.AddWithValue("@bumen", bumen);
                for (int i = 0; i < gongzixiang.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@" + gongzixiang[i], xiang[i]);
                }
                // One inserted row reports success.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    Response.Write("设置成功");
                }
                else
                {
                    Response.Write("设置失败");
                }
            }
            finally
            {
                conn.Close();
            }
    }
}
