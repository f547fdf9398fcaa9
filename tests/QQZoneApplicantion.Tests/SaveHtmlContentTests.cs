/*
 * Tests three static helpers: SendPostRequest against a one-request HttpListener, SaveFile writing
 * into folders that do not exist yet, and ZipClass.DeCompress on text that was gzipped,
 * Base64-encoded and then URL-encoded.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Xunit;

namespace QQZoneApplicantion.Tests
{
    public class SaveHtmlContentTests
    {
        [Fact]
        public void SendPostRequest_PostsFormAndReturnsReply()
        {
            // Binding to port 0 yields a free port, which is released before HttpListener
            // registers its prefix.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/post/";
            free.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // The task answers exactly one request by echoing its method, content type and
                // body, so one string checks all three.
                Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string form = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.ContentType + " " + form);
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });

                // The expected body shows the pairs posted in insertion order, joined with & and
                // URL-encoded.
                NameValueCollection parameters = new NameValueCollection { { "uin", "10001" }, { "from", "15" } };
                Assert.Equal("POST application/x-www-form-urlencoded uin=10001&from=15",
                    SaveHtmlContent.SendPostRequest(url, parameters, Encoding.UTF8, Encoding.UTF8));
            }
        }

        [Fact]
        public void SaveFile_CreatesFolderAndWritesText()
        {
            // The Guid folder and the 日志 folder under it don't exist yet, so SaveFile has to
            // create both levels.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "日志");
            string file = Path.Combine(folder, "春日.txt");

            Assert.True(SaveHtmlContent.SaveFile("春日\r\n桃花", file));
            Assert.Equal("春日\r\n桃花", File.ReadAllText(file));
            // GetDirectoryName gives the Guid folder, so the cleanup removes everything the test
            // created.
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }

        [Fact]
        public void DeCompress_TurnsUrlEncodedBase64GzipBackToText()
        {
            MemoryStream zipped = new MemoryStream();
            // Disposing the GZipStream writes the gzip trailer, and ToArray still works on the
            // closed MemoryStream.
            using (GZipStream gzip = new GZipStream(zipped, CompressionMode.Compress))
            {
                byte[] data = Encoding.UTF8.GetBytes("渔歌的日志 blog+/=");
                gzip.Write(data, 0, data.Length);
            }
            // Base64 output can contain +, / and =, which UrlEncode escapes, so DeCompress must
            // URL-decode before Base64-decoding.
            string compressed = HttpUtility.UrlEncode(Convert.ToBase64String(zipped.ToArray()));

            Assert.Equal("渔歌的日志 blog+/=", ZipClass.DeCompress(compressed));
        }
    }
}
