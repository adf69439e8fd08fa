/*
 * Lists obmerex_Tgongzitongji rows whose obmerex_gongzitongji_bumenjinglishenhe and
 * obmerex_gongzitongji_zongjinglishenhe hold the two fixed status literals in the WHERE clause. It
 * builds two fragments for the page markup: zongjinglishenhebiao holds one table row of 24 cells
 * for each record, and zongjinglishenhebianhao holds one <option> element per record carrying its
 * bianhao.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class obmerex_zongjinglishenhe : System.Web.UI.Page
{
    SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
    public string zongjinglishenhebiao;
    public string zongjinglishenhebianhao;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The 24 selected columns map by position to indexes 0 through 23 below. bianhao is at
        // index 0, yuangongbianhao at index 2 and heji at index 23. Adding or removing a column
        // shifts every later cell.
        string sql = "SELECT obmerex_gongzitongji_bianhao,obmerex_gongzitongji_shijian,obmerex_gongzitongji_yuangongbianhao,obmerex_gongzitongji_jibengongzi,obmerex_gongzitongji_gangweigongzi,obmerex_gongzitongji_xinjigongzi,obmerex_gongzitongji_weizhuanjiangjin,obmerex_gongzitongji_gezhongbutie,obmerex_gongzitongji_linshibutie,obmerex_gongzitongji_sanxiangbutie,obmerex_gongzitongji_zhishifenzibutie,obmerex_gongzitongji_huibu,obmerex_gongzitongji_jiaotongfei,obmerex_gongzitongji_bianyuandiqujintie,obmerex_gongzitongji_fuweifei,obmerex_gongzitongji_banzhurenjintie,obmerex_gongzitongji_dushengzifei,obmerex_gongzitongji_jierijiangjin,obmerex_gongzitongji_ticheng,obmerex_gongzitongji_fangzu,obmerex_gongzitongji_shiyebaoxiang,obmerex_gongzitongji_yiliaobaoxiang,obmerex_gongzitongji_suodesui,obmerex_gongzitongji_heji FROM obmerex_Tgongzitongji where obmerex_gongzitongji_bumenjinglishenhe='已审核' and obmerex_gongzitongji_zongjinglishenhe='未审核'";
        SqlDataAdapter selectcmd = new SqlDataAdapter(sql,conn);
        DataSet dataset = new DataSet();
        selectcmd.Fill(dataset);
        // Each record becomes one <tr> whose i-th <td> holds column i. With zero matching records,
        // zongjinglishenhebiao stays null.
        for (int i = 0; i <= dataset.Tables[0].Rows.Count - 1; i++)
        {
            this.zongjinglishenhebiao=this.zongjinglishenhebiao+ "<tr><td>" + dataset.Tables[0].Rows[i][0].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][1].ToString() + "</td><td>" + HttpUtility.HtmlEncode(dataset.Tables[0].Rows[i][2].ToString()) + "</td><td>" + dataset.Tables[0].Rows[i][3].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][4].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][5].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][6].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][7].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][8].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][9].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][10].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][11].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][12].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][13].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][14].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][15].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][16].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][17].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][18].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][19].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][20].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][21].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][22].ToString() + "</td><td>" + dataset.Tables[0].Rows[i][23].ToString() + "</td></tr>";
        }
        // A second pass over the same DataTable yields the options in the same order as the table
        // rows. Each option's value and text are both the bianhao in column 0.
        for (int i = 0; i <= dataset.Tables[0].Rows.Count - 1; i++)
        {
            this.zongjinglishenhebianhao = this.zongjinglishenhebianhao + "<option value=" + dataset.Tables[0].Rows[i][0] + ">" + dataset.Tables[0].Rows[i][0] + "</option>";
        }
    }
}
