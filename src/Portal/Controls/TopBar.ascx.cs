/*
 * Fills the site header on first load: a repeater with the seven newest menu rows and a weather
 * snippet scraped from the page at the WeatherUrl app setting. The weather step downloads that
 * page as GB2312 text and cuts out one fixed table. It then pulls the first cell and the cells
 * after the temperature and wind labels, and writes the joined result into the weather element.
 * Any failure in that step is swallowed, which leaves the element as the markup defined it. The
 * search button redirects to the search page with the trimmed text URL-encoded.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

namespace Portal.Controls
{
    public partial class TopBar : System.Web.UI.UserControl
    {
        /// <summary>
        /// Static, so the setting is read once per application domain and shared by every instance
        /// of the control.
        /// </summary>
        private static readonly string url = System.Configuration.ConfigurationManager.AppSettings["WeatherUrl"];
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                menuDT();
                bindWeather();
            }
        }


        public void menuDT()
        {
            string sql = "select top 7 * from  menu ORDER BY time DESC";
            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");
            menudt.DataSource = dt;
            menudt.DataBind();
        }

        /// <summary>
        /// 吉西天气预报
        /// </summary>
        private void bindWeather()
        {
            string pageHtml = string.Empty;
            try
            {
                System.Net.WebRequest wr = System.Net.WebRequest.Create(url);
                using (System.Net.WebResponse res = wr.GetResponse())
                {
                    System.IO.Stream receiveStream = res.GetResponseStream();
                    System.Text.Encoding code = System.Text.Encoding.GetEncoding("gb2312");
                    System.IO.StreamReader sr = new System.IO.StreamReader(receiveStream, code);
                    pageHtml = sr.ReadToEnd();
                }

                // If the table start is not found, IndexOf returns -1 and Remove throws; the catch
                // below then leaves the weather area as the markup had it.
                pageHtml = pageHtml.Remove(0, pageHtml.IndexOf("<table width=\"700\" borderColorDark=\"#ffffff\" borderColorLight=\"#008000\" border=\"1\" cellspacing=\"0\" cellpadding=\"1\" align=\"center\">"));
                // Adding 8, the length of "</table>", keeps the closing tag and drops everything
                // after it.
                pageHtml = pageHtml.Remove(pageHtml.IndexOf("</table>") + 8);

                //取出需要的数据
                //第二次第一个tr
                string tr = pageHtml.Remove(0, pageHtml.IndexOf("<tr>"));
                tr = tr.Remove(tr.IndexOf("</tr>") + 8);

                //第一个td内容
                string td1 = tr.Remove(0, tr.IndexOf("<td>") + 4);
                // Keeps only the text between the first <td> of that row and the next </td>.
                td1 = td1.Remove(td1.IndexOf("</td>"));
                //替换成绝对路径
                td1 = td1.Replace("<img src=\"/image/", "<img style=\"width:20px; height:20px; margin-top:-2px; \" src=\"images/Weather/");
                // Line breaks are dropped first; the regex step that follows HTML-encodes the
                // whole cell and decodes back only the img tags rewritten above whose file name is
                // word characters or dots, so any other markup in the cell is shown as text.
                td1 = td1.Replace("<br/>", "");
                //除天气图标外按文本输出
                td1 = System.Text.RegularExpressions.Regex.Replace(HttpUtility.HtmlEncode(td1), "(&lt;img style=&quot;width:20px; height:20px; margin-top:-2px; &quot; src=&quot;images/Weather/[\\w.]+&quot;)\\s*/?&gt;", m => HttpUtility.HtmlDecode(m.Groups[1].Value) + " />");

                //气温
                string td2 = pageHtml.Remove(0, pageHtml.IndexOf("气温") + 13);
                // If the label is missing, IndexOf gives -1 and the offset still lands inside the
                // string, so no exception is thrown and the cut starts near the table's beginning.
                td2 = td2.Remove(td2.IndexOf("</td>"));

                //风向
                string td3 = pageHtml.Remove(0, pageHtml.IndexOf("风向") + 13);
                td3 = td3.Remove(td3.IndexOf("</td>"));

                //合并
                pageHtml = td1 + HttpUtility.HtmlEncode(td2) + "&nbsp;&nbsp;" + HttpUtility.HtmlEncode(td3);

                // Only td1 keeps markup, for its icon; the temperature and wind values were
                // encoded when joined above, with two non-breaking spaces between them.
                weather.InnerHtml = pageHtml;
            }
            catch
            {
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Server.UrlEncode keeps spaces and symbols in the search text from breaking the query
            // string, and the redirect ends this request.
            Response.Redirect("BelranexSouSuo.aspx?titleName=" + Server.UrlEncode(SearchTextBox.Text.Trim()));
        }
    }
}
