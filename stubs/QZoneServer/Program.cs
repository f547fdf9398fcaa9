// Stand-in for QZone's blog servers: blog_output_titlelist (br.cnc.qzone.qq.com) and blog_output_data
// (b.cnc.qzone.qq.com). An HTTP proxy on 127.0.0.1 (http_proxy=http://127.0.0.1:PORT; a TcpListener, since
// Mono's HttpListener takes a proxied host only when bound to all interfaces) that serves the blogs of
// FOLDER/UIN/BLOGID.html, gzip-compressed and GB2312-encoded, as the real CGIs answer.
// Usage: mono QZoneServer.exe PORT FOLDER
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

namespace QZoneServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args[1];
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("QZone stand-in on 127.0.0.1:" + args[0] + ", serving " + folder);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Answer(client.GetStream(), folder);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }
        }

        static void Answer(NetworkStream stream, string folder)
        {
            // 代理请求行：GET http://host/path?query HTTP/1.1，其后的请求头不用
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            Uri url = new Uri(new Uri("http://127.0.0.1/"), reader.ReadLine().Split(' ')[1]);
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            NameValueCollection query = HttpUtility.ParseQueryString(url.Query);
            string uinFolder = Path.Combine(folder, Path.GetFileName(query["uin"] ?? ""));
            string reply = null;

            if (url.Host == "br.cnc.qzone.qq.com" && url.AbsolutePath == "/cgi-bin/blognew/blog_output_titlelist")
            {
                string[] ids = Directory.Exists(uinFolder)
                    ? Directory.GetFiles(uinFolder, "*.html").Select(Path.GetFileNameWithoutExtension).OrderBy(id => id, StringComparer.Ordinal).ToArray()
                    : new string[0];
                int from = int.Parse(query["from"] ?? "0");
                string[] page = ids.Skip(from).Take(int.Parse(query["numperpage"] ?? "15")).ToArray();
                // 空页不带 blogids 字段
                reply = page.Length == 0
                    ? "{\"uin\":" + query["uin"] + ",\"total\":" + ids.Length + "}"
                    : "{\"uin\":" + query["uin"] + ",\"blogids\":[" + string.Join(",", page) + "],\"total\":" + ids.Length + "}";
            }
            else if (url.Host == "b.cnc.qzone.qq.com" && url.AbsolutePath == "/cgi-bin/blognew/blog_output_data")
            {
                string file = Path.Combine(uinFolder, Path.GetFileName(query["blogid"] ?? "") + ".html");
                if (File.Exists(file))
                    reply = File.ReadAllText(file, Encoding.UTF8);
            }

            byte[] body = new byte[0];
            if (reply != null)
            {
                MemoryStream zipped = new MemoryStream();
                using (GZipStream gzip = new GZipStream(zipped, CompressionMode.Compress))
                {
                    byte[] data = Encoding.GetEncoding("GB2312").GetBytes(reply);
                    gzip.Write(data, 0, data.Length);
                }
                body = zipped.ToArray();
            }
            string head = (reply == null ? "HTTP/1.1 404 Not Found\r\n" : "HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=gb2312\r\nContent-Encoding: gzip\r\n")
                + "Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
