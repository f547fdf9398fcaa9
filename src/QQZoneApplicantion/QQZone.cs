 using System;
 using System.Collections;
 using System.Collections.Generic;
 using System.Configuration;
 using System.Drawing;
 using System.IO;
 using System.Linq;
 using System.Text;
 using System.Windows.Forms;
 using System.Threading;
 using System.Text.RegularExpressions;
 
 using Primestinc.Util;
         

using System.Web;

namespace QQZoneApplicantion
{
    public partial class QQZone : Form
    {
        /// <summary>
        /// Set from the login dialog's Tag before any scraping starts.
        /// </summary>
        string qqNumber = string.Empty;

        /// <summary>
        /// Must hold a decimal integer, because GetAllBlogs runs Convert.ToInt32 on it. "0" makes
        /// the page loop run no times.
        /// </summary>
        string pageNumber = string.Empty;

        public QQZone()
        {
            InitializeComponent();
        }

        /// <summary>
        /// QQ空间Expression表达式
        /// </summary>
        /// <param name="blogid"></param>
        /// <param name="uin"></param>
        /// <returns></returns>
        public Expression SearchExpress(string blogid, string uin)
        {
            // Parameters for blog_output_data to fetch one post. A null id or uin is sent as an
            // empty value, and every other value is sent exactly as written.
            Expression searchExpression = new Expression();

            searchExpression.Add("bdm", "b.cnc.qzone.qq.com");
            searchExpression.Add("blogid", blogid ?? "");
            searchExpression.Add("blogseed", "0.8292614523557693");
            searchExpression.Add("dprefix", "cnc.");
            searchExpression.Add("imgdm", "cnc.qzs.qq.com");
            searchExpression.Add("mode", "1");
            searchExpression.Add("numperpage", "15");
            searchExpression.Add("property", "GoRE");
            searchExpression.Add("styledm", "cnc.qzonestyle.gtimg.cn");
            searchExpression.Add("timestamp", "1307373640");
            searchExpression.Add("uin", uin ?? "");
            
            return searchExpression;

        }

        public Expression SearchExpress(string uin)
        {
            Expression searchExpression = new Expression();

            searchExpression.Add("bdm", "b.cnc.qzone.qq.com");
            searchExpression.Add("cate", "");
            searchExpression.Add("direct", "1");
            searchExpression.Add("getall", "1");
            searchExpression.Add("imgdm", "cnc.qzs.qq.com");
            searchExpression.Add("maxlen", "40");
            searchExpression.Add("numperpage", "15");
            searchExpression.Add("pos", "0");
            searchExpression.Add("property", "GoRE");
            searchExpression.Add("rand", "0.8966935060397523");
            searchExpression.Add("sorttype", "0");
            searchExpression.Add("styledm", "cnc.qzonestyle.gtimg.cn");
            searchExpression.Add("timestamp", "1307459112");
            searchExpression.Add("uin", uin ?? "");
            searchExpression.Add("vuin", uin ?? "");

            return searchExpression;

        }

        /// <summary>
        /// 非QQ空间Expression表达式
        /// </summary>
        /// <param name="uin"></param>
        /// <returns></returns>
        public Expression SearchOtherListExpress(string uin,string from)
        {
            // Parameters for the title-list request. "from" is the offset of the first entry, and
            // numperpage 15 must match the i * 15 step in GetAllBlogs.
            Expression searchExpression = new Expression();

            searchExpression.Add("bdm", "b.cnc.qzone.qq.com");
            searchExpression.Add("category", "");
            searchExpression.Add("from", from??"");
            searchExpression.Add("g_tk", "678083795");
            searchExpression.Add("getall", "1");
            searchExpression.Add("imgdm", "cnc.qzs.qq.com");
            searchExpression.Add("maxlen", "40");
            searchExpression.Add("numperpage", "15");
            searchExpression.Add("property", "GoRE");
            searchExpression.Add("rand", "0.4230705053063145");
            searchExpression.Add("sorttype", "0");
            searchExpression.Add("styledm", "cnc.qzonestyle.gtimg.cn");
            searchExpression.Add("v", "1");
            searchExpression.Add("uin", uin ?? "");
            searchExpression.Add("vuin", uin ?? "");
            
            return searchExpression;

        }
        #region 主窗体控件操作代码
        private void QQZone_Load(object sender, EventArgs e)
        {

            //增加纸带式的效果  
            _areaLog.Width = webBrowser1.Width;
            _areaLog.BackColor = Color.Gray;
            _areaLog.Text = string.Empty;

            Login login = new Login();

            // The dialog is shown before this form appears. Its Tag is read only when it returns
            // OK.
            if (login.ShowDialog() == DialogResult.OK)
            {
                string tag = login.Tag.ToString();

                string[] arr_tag = tag.Split(',');

                qqNumber = arr_tag[0];
                // A Tag without a comma comes from the other-blog choice. It gets "0", so no pages
                // are fetched.
                pageNumber = arr_tag.Length > 1 ? arr_tag[1] : "0";

                webBrowser1.Navigate("http://user.qzone.qq.com/" + qqNumber + "/blog/");
                this.Text = webBrowser1.DocumentTitle.ToString();
            }
            else
            {
                // Closing is posted so it runs after this Load handler returns, not inside it.
                this.BeginInvoke(new MethodInvoker(this.Close));
            }
        }

        private void _btnGo_Click(object sender, EventArgs e)
        {
            string txtURL = _txtNavigation.Text.Trim();
            if (string.IsNullOrEmpty(txtURL))
            {
                MessageBox.Show("请输入需要浏览的地址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            webBrowser1.Navigate(txtURL);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Scraping runs on its own thread so the window stays responsive. That thread is not a
            // background thread, so it keeps the process alive until it finishes, even after the
            // window closes.
            ThreadStart ts = new ThreadStart(GetAllBlogs);
            Thread t = new Thread(ts);
            t.Start();
        }
        #endregion

        void GetAllBlogs()
        {
            // 已用的文件名称：标题为空或相同的日志不互相覆盖
            HashSet<string> fileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Each list page holds 15 entries. For example, page index 2 asks for entries from
            // offset "30".
            for (int i = 0; i < Convert.ToInt32(pageNumber); i++)
            {
                /*Blog里面仅包含文章Id号码*/
                string tmpContent = string.Empty;
                string[] arr_blog = null;
                arr_blog = BlogList(SearchOtherListExpress(qqNumber, Convert.ToString(i * 15)), Encoding.UTF8, Encoding.UTF8, i.ToString());

                // BlogList returns null when saving or parsing the list failed. That page is
                // skipped, and the loop moves on to the next one.
                if (arr_blog == null)
                    continue;

                for (int index = 0; index < arr_blog.Length; index++)
                {
                    tmpContent = ReturnBlogContent(SearchExpress(arr_blog[index], qqNumber), Encoding.GetEncoding("gb2312"), Encoding.GetEncoding("gb2312"));

                    string blogTitle = ReturnBlogTitle(tmpContent);
                    AppendLog("日志[" + blogTitle + "]抓取成功...\n正在保存主体内容及评论...\n");
                    // 文章内容
                    string blogContent = ReturnBlogContent(tmpContent);
                    // 文章评论（回复评论）
                    IList<string> comments = ReturnBlogComment(tmpContent);
                    // 回复（回复评论）
                    IList<string> replies = ReturnBlogReply(tmpContent);

                    // 要保存的内容
                    string saveContent = blogTitle + "\r\n" + blogContent;
                    // Comments come first, then replies, each on its own line after the title and
                    // body.
                    foreach (string comment in comments.Concat(replies))
                        saveContent += "\r\n" + comment;

                    // 保存文件路径
                    string storagePath = ConfigurationManager.AppSettings["storagePath"].ToString();

                    if (!Directory.Exists(storagePath))
                        Directory.CreateDirectory(storagePath);
                    // 保存文件名称
                    string fileName = ToFileName(blogTitle);
                    // The set ignores case, so titles differing only in case count as equal. A
                    // second post titled "游记" is saved as "游记_" plus its blog id, and an empty
                    // title is handled the same way.
                    if (!fileNames.Add(fileName))
                        fileName = ToFileName(blogTitle + "_" + arr_blog[index]);
                    // Adds a backslash only if one is missing, e.g. "D:\blogs" gives
                    // "D:\blogs\title.txt".
                    string saveFile = string.Format("{0}{1}.txt", storagePath.EndsWith("\\") ? storagePath : storagePath + "\\", fileName);

                    try
                    {
                        SaveHtmlContent.SaveFile(saveContent, saveFile);
                        AppendLog("[" + blogTitle + "]保存成功...\n开始下一篇日志抓取...\n");
                    }
                    catch (Exception)
                    {
                        AppendLog("[" + blogTitle + "]保存失败,请检查路径是否配置正确！...\n请重新启动程序...\n");
                    }
                }

            }
            AppendLog("全部日志抓取并保存完成！\n请关闭程序...");
        }

        /// <summary>
        /// 在界面线程上追加抓取日志；窗体关闭后抓取照常进行，不再写日志
        /// </summary>
        /// <param name="text"></param>
        void AppendLog(string text)
        {
            // Calls from the UI thread append directly. Calls from the worker are posted without
            // waiting. Once the window's handle is gone, the text is dropped.
            if (!_areaLog.InvokeRequired)
                _areaLog.Text += text;
            else if (_areaLog.IsHandleCreated)
                _areaLog.BeginInvoke(new Action<string>(AppendLog), text);
        }

        private static string ToFileName(string name)
        {
            // Each character Windows rejects in a file name becomes '_', e.g. "a/b?" gives "a_b_".
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }

        /// <summary>
        /// i is the zero-based page index as text. The log shows i + 1, and the saved list file is
        /// named 日志列表 followed by i. Returns null on any failure while saving or parsing.
        /// </summary>
        string[] BlogList(Expression searchExpression,Encoding reqencode,Encoding resencode,string i)
        {
            string[] blogIds = null;

            AppendLog("正在抓取第"+(int.Parse(i)+1)+"页日志列...\n");
            string blogList = SaveHtmlContent.SendGetRequest("http://br.cnc.qzone.qq.com/cgi-bin/blognew/blog_output_titlelist", searchExpression, Encoding.UTF8, Encoding.UTF8);
            
            AppendLog("第" + (int.Parse(i) + 1) + "页日志列表抓取成功...即将保存列表页...\n");

            // 保存文件路径
            string storagePathList = ConfigurationManager.AppSettings["storagePathList"].ToString();

            if (!Directory.Exists(storagePathList))
                Directory.CreateDirectory(storagePathList);
            // 保存文件名称
            string saveFileList = string.Format("{0}{1}.txt", storagePathList.EndsWith("\\") ? storagePathList : storagePathList + "\\", "日志列表"+i.ToString());
            try
            {
                SaveHtmlContent.SaveFile(blogList, saveFileList);
                AppendLog("保存成功...\n开始分析日志列表页HTML代码...\n");
                //取Blog列表
                string htmlblogid = Regex.Match(blogList, "\"blogids\":([\\w\\W]+?)],").Result("$1");
                blogIds = htmlblogid.TrimStart('[').TrimEnd(']').Split(',');
            }
            catch (Exception)
            {
                AppendLog("保存失败...\n");
            }

            return blogIds;
        }

        string ReturnBlogContent(Expression searchExpression, Encoding reqencode, Encoding resencode)
        {
            string content = string.Empty;
            
            // Fetches one post's raw page. It also makes sure the storage folder exists before
            // GetAllBlogs writes into it.
            content = SaveHtmlContent.SendGetRequest("http://b.cnc.qzone.qq.com/cgi-bin/blognew/blog_output_data", searchExpression, Encoding.UTF8, Encoding.UTF8);

            //运行时创建保存文件夹
            // 保存文件路径
            string storagePath = ConfigurationManager.AppSettings["storagePath"].ToString();

            if (!Directory.Exists(storagePath))
                Directory.CreateDirectory(storagePath);

            return content;
        }

        /// <summary>
        /// 返回日志标题
        /// </summary>
        /// <param name="contentHtml"></param>
        /// <returns></returns>
        string ReturnBlogTitle(string contentHtml)
        {
            string content = string.Empty;

            // The greedy pattern spans from the first <title> to the last </title> in the page.
            string patternText = @"<title>([\w\W]+)</title>";

            Match m = Regex.Match(contentHtml, patternText);

            if (m.Success)
            {
                content = m.Result("$1");
            }
            return content;
        }

        /// <summary>
        /// 返回日志详细内容
        /// </summary>
        /// <param name="contentHtml"></param>
        /// <returns></returns>
        string ReturnBlogContent(string contentHtml)
        {
            string content = string.Empty;

            // Greedy, so the body runs to the last closing div that is followed by whitespace, one
            // more line, and an <img>. If that tail is absent, the result is empty.
            string patternText = "<div id=\"blogDetailDiv\" style=\"font-size:[\\d]+?px;\">([ \\w\\W]+)</div>\\s.+<img";

            Match m = Regex.Match(contentHtml, patternText);

            if (m.Success)
            {
                content = StringHelper.ClearHtml(StringHelper.Convert2BrTag(m.Result("$1")));
            }
            return content;
        }

        /// <summary>
        /// 返回评论
        /// </summary>
        /// <param name="contentHtml"></param>
        /// <returns></returns>
        IList<string> ReturnBlogComment(string contentHtml)
        {
            IList<string> lstContent = new List<string>();

            // The lazy match ends at the first </div>, so a div nested inside a comment cuts that
            // comment short.
            foreach (Match m in Regex.Matches(contentHtml, "<div class=\"comment\">([\\w\\W]+?)</div>"))
                lstContent.Add(StringHelper.ClearHtml(m.Result("$1")));

            return lstContent;
        }

        /// <summary>
        /// 返回评论回复
        /// </summary>
        /// <param name="contentHtml"></param>
        /// <returns></returns>
        IList<string> ReturnBlogReply(string contentHtml)
        {
            IList<string> lstContent = new List<string>();

            foreach (Match m in Regex.Matches(contentHtml, "<div class=\"reply\">([\\w\\W]+?)</div>"))
                lstContent.Add(StringHelper.ClearHtml(m.Result("$1")));

            return lstContent;
        }
    }
}
