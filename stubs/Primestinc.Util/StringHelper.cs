// Stand-in for StringHelper of Primestinc.Util, an outside library that no registry serves.
// Only the two members that QQZone.ReturnBlogContent calls.
using System.Text.RegularExpressions;
using System.Web;

namespace Primestinc.Util
{
    public static class StringHelper
    {
        /// <summary>
        /// 把每处换行（各种写法的br，以及p、div块的结束）统一成 &lt;br&gt;
        /// </summary>
        public static string Convert2BrTag(string html)
        {
            return Regex.Replace(html ?? "", @"<br\s*/?>|</(p|div)\s*>", "<br>", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// br 变成换行，去掉其余标签，解码实体，去掉首尾空白
        /// </summary>
        public static string ClearHtml(string html)
        {
            string text = Regex.Replace(html ?? "", @"<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            return HttpUtility.HtmlDecode(text).Trim();
        }
    }
}
