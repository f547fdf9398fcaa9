using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Xunit;

// 窗体共用一个 X 显示，WebRequest.DefaultWebProxy 是全局的：测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QQZoneApplicantion.Tests
{
    public class QQZoneTests
    {
        /// <summary>
        /// Mono 的 System.Web（HttpUtility）在非首个 AppDomain（xunit 的）里换掉 ConfigurationManager 的配置系统，
        /// appSettings 随之为空；程序本身在首个 AppDomain 里运行，不受影响。这里换回原来的配置系统。
        /// </summary>
        static QQZoneTests()
        {
            // HttpUtility is used once before the restore so System.Web's own setup has already
            // run, and the configuration system set on the next line is the last one applied.
            HttpUtility.UrlEncode("日志");
            // The true argument lets Activator use the non-public constructor. If Mono renames the
            // type or the configSystem field, a null turns into an exception here and every test
            // in the class fails at type initialisation.
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null,
                Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
        }

        /// <summary>
        /// GetField with NonPublic|Instance finds only fields declared on the runtime type itself,
        /// not private fields of base classes. An unknown name makes GetField return null, so
        /// GetValue throws.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Only the method name and the argument count are matched, so the first overload with that
        /// arity wins. Exceptions thrown inside arrive wrapped in TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        /// <summary>
        /// 像 Program.Main 一样打开主窗体：它的 Load 弹出登录框，计时器在登录框里填写并点击按钮
        /// </summary>
        static QQZone Open(string qq, string pages, bool otherBlog, string button)
        {
            // A Forms timer ticks on this thread and only while messages are pumped, so it can act
            // while the login dialog holds the thread.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Until a visible Login exists the tick does nothing and the timer keeps running.
                Login login = Application.OpenForms.OfType<Login>().FirstOrDefault(f => f.Visible);
                if (login == null)
                    return;
                // The timer stops before filling in the dialog, so a later tick can't act on the
                // same or another dialog a second time.
                timer.Stop();
                ((TextBox)Field(login, "_txtQQNumber")).Text = qq;
                ((TextBox)Field(login, "_txtBlogPages")).Text = pages;
                ((RadioButton)Field(login, "radOtherBlog")).Checked = otherBlog;
                // button names the handler, such as Confirm_Click or Cancel_Click, and it receives
                // the dialog as sender.
                Call(login, button, login, EventArgs.Empty);
            };
            timer.Start();
            QQZone form = new QQZone();
            form.Show();
            // The message queue is pumped once after Show, so messages posted during loading are
            // handled before the test reads fields.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void Reset_ClearsNumberAndPages()
        {
            using (Login login = new Login())
            {
                Call(login, "Reset_Click", login, EventArgs.Empty);
                Assert.Equal("", ((TextBox)Field(login, "_txtQQNumber")).Text);
                Assert.Equal("", ((TextBox)Field(login, "_txtBlogPages")).Text);
            }
        }

        [Fact]
        public void Start_QZoneLogin_KeepsNumberAndPages()
        {
            QQZone form = Open("10001", "3", false, "Confirm_Click");
            Assert.Equal("10001", Field(form, "qqNumber"));
            // qqNumber and pageNumber hold the typed text as strings, not numbers.
            Assert.Equal("3", Field(form, "pageNumber"));
            form.Close();
        }

        [Fact]
        public void OtherBlogLogin_OpensWithNumberAlone_AndCrawlsNoPage()
        {
            QQZone form = Open("10001", "3", true, "Confirm_Click");
            Assert.Equal("10001", Field(form, "qqNumber"));
            Call(form, "GetAllBlogs");
            // The log must equal the completion message exactly, so nothing else may be logged on
            // the other-blog path.
            Assert.Equal("全部日志抓取并保存完成！\n请关闭程序...", ((RichTextBox)Field(form, "_areaLog")).Text);
            form.Close();
        }

        [Fact]
        public void Cancel_ClosesMainWindow()
        {
            QQZone form = Open("10001", "3", false, "Cancel_Click");
            // Pumping once lets the close started by Cancel_Click finish, after which the form is
            // disposed.
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Go_WithEmptyAddress_AsksForOne()
        {
            using (QQZone form = new QQZone())
            {
                bool asked = false;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // Any open form titled 提示 counts as the prompt. Closing it lets _btnGo_Click
                    // return, and asked records that it appeared.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示");
                    if (box == null)
                        return;
                    timer.Stop();
                    asked = true;
                    box.Close();
                };
                timer.Start();
                ((ToolStripTextBox)Field(form, "_txtNavigation")).Text = " ";
                Call(form, "_btnGo_Click", form, EventArgs.Empty);
                Assert.True(asked);
            }
        }

        [Fact]
        public void BlogPage_GivesTitleAndPlainBody()
        {
            using (QQZone form = new QQZone())
            {
                // The body mixes p, b, an upper-case BR and &amp;, and an image div sits outside
                // blogDetailDiv. The expected text shows tags removed, blocks turned into CRLF,
                // the entity decoded and the outside div ignored.
                string page = "<title>春日</title>\n<div id=\"blogDetailDiv\" style=\"font-size:14px;\"><p>桃花 &amp; <b>柳树</b></p><p>回家<BR />睡觉</p></div>\n<div><img src=\"e.gif\" /></div>";
                Assert.Equal("春日", Call(form, "ReturnBlogTitle", page));
                Assert.Equal("桃花 & 柳树\r\n回家\r\n睡觉", Call(form, "ReturnBlogContent", page));
                // A page without blogDetailDiv gives an empty string.
                Assert.Equal("", Call(form, "ReturnBlogContent", "<title>春日</title>"));
            }
        }

        [Fact]
        public void StartCrawl_SavesListPagesAndBlogs_FromStandInServer()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString();
            free.Stop();
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
            new Thread(() => QZoneServer.Program.Main(new[] { port, sample })) { IsBackground = true }.Start();
            Thread.Sleep(500);
            // Earlier runs leave files in these folders, and they would satisfy the assertions
            // below.
            foreach (string folder in new[] { "日志", "日志列表" })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);

            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // The proxy is process-wide and must be restored in finally, which is one reason the
            // tests run one at a time.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // 样例只有一页日志，第二页是空页
            QQZone form = Open("10001", "2", false, "Confirm_Click");
            RichTextBox areaLog = (RichTextBox)Field(form, "_areaLog");
            bool otherThread = false;
            // Once any change to the log box happens while InvokeRequired is true, |= keeps the
            // flag set, which flags an update from outside the UI thread.
            areaLog.TextChanged += (s, e) => otherThread |= areaLog.InvokeRequired;
            try
            {
                // 像点击“开始抓取”一样在工作线程上抓取，界面线程照常处理消息
                Call(form, "toolStripButton1_Click", form, EventArgs.Empty);
                // Waiting is capped at 60 seconds; on timeout the assertions fail instead of the
                // test hanging.
                DateTime end = DateTime.Now.AddSeconds(60);
                while (!areaLog.Text.EndsWith("请关闭程序...") && DateTime.Now < end)
                    Application.DoEvents();
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }

            Assert.False(otherThread);
            Assert.Contains("\"blogids\":[1001,1002,1003,1004]", File.ReadAllText(Path.Combine("日志列表", "日志列表0.txt")));
            Assert.Equal("春日游记\r\n三月的西湖，桃花开了。\r\n湖边的柳树 & 游船。\r\n晚上回家。\r\n小明：写得真好 <3\r\n小红：下次一起去\r\n渔歌：谢谢小明！",
                File.ReadAllText(Path.Combine("日志", "春日游记.txt")));
            Assert.True(File.Exists(Path.Combine("日志", "读书笔记.txt")));
            Assert.Equal("一句话\r\n今天天气不错 >_<", File.ReadAllText(Path.Combine("日志", "一句话.txt")));
            // 同名的第二篇日志另存，不覆盖第一篇
            Assert.Equal("春日游记\r\n去年的春天，也去了西湖。", File.ReadAllText(Path.Combine("日志", "春日游记_1004.txt")));
            string log = areaLog.Text;
            Assert.Contains("正在抓取第1页日志列", log);
            // For the empty second page the list is still saved, and then the step after analysis
            // logs 保存失败.
            Assert.Contains("第2页日志列表抓取成功...即将保存列表页...\n保存成功...\n开始分析日志列表页HTML代码...\n保存失败...\n", log);
            Assert.EndsWith("全部日志抓取并保存完成！\n请关闭程序...", log);
            form.Close();
        }
    }
}
