 /*
  * Static HTTP and file helpers. A POST helper form-encodes parameters and returns the response
  * body. A GET helper asks for gzip, gunzips the body, writes a copy to a file and decodes it as
  * GB2312. SaveFile writes text, creating a missing directory first. ZipClass turns URL-encoded
  * base64 gzip text into a UTF-8 string.
  */
 using System;
 using System.Data;
 using System.IO;
 using System.Linq;
 using System.Net;
 using System.Text;
 using System.Threading;
 using System.Collections.Specialized;
 using System.Web;

 using ICSharpCode.SharpZipLib.GZip;

namespace QQZoneApplicantion
{
    /// <summary>
    /// 下载文件类
    /// </summary>
    public static class SaveHtmlContent
    {
        /// <summary>
        /// Post方法发送请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <param name="reqencode"></param>
        /// <param name="resencode"></param>
        /// <returns></returns>
        public static string SendPostRequest(string url, NameValueCollection parameters, Encoding reqencode, Encoding resencode)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            //设置http方式
            request.Method = "post";
            //更改Content-Type请求头
            request.ContentType = "application/x-www-form-urlencoded";

            //定义字符串缓冲现存对象
            StringBuilder buffer = new StringBuilder();
            // With null parameters, the request body is empty.
            if (null != parameters)
            {
                foreach (string key in parameters.Keys)
                {
                    if (buffer.Length > 0)
                        buffer.Append("&");
                    // Unlike SendGetRequest, keys and values are written as given, with no URL
                    // encoding. For example, a=1 and b=2 give "a=1&b=2".
                    buffer.AppendFormat("{0}={1}", key, parameters[key]);
                }
            }
            //添加请求数据
            byte[] data = reqencode.GetBytes(buffer.ToString());
            // The body must be written and the stream closed before GetResponse is called.
            Stream stream = request.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();

            string responseContent = string.Empty;
            //获取HTTP响应流
            //创建一个文本阅读器，解析请求的返回值
            using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream(), resencode))
            {
                responseContent = reader.ReadToEnd();
            }

            return responseContent;
        }

        /// <summary>
        /// Get方式发送请求，并获取响应字符串
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <param name="reqencode"></param>
        /// <param name="resencode"></param>
        /// <returns></returns>
        public static string SendGetRequest(string url, NameValueCollection parameters, Encoding reqencode, Encoding resencode)
        {
            StringBuilder buffer = new StringBuilder();
            if (null != parameters)
            {
                foreach (string key in parameters.Keys)
                {
                    if (buffer.Length > 0)
                        buffer.Append("&");
                    // Keys and values are URL-encoded. For example, q="a b" gives "q=a+b".
                    buffer.AppendFormat("{0}={1}", HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(parameters[key]));
                }
            }

            // "?" is added only when at least one parameter was given.
            if (buffer.Length > 0)
            {
                url += "?" + buffer;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "GET";

            request.Accept = "*/*";         //   必需的   
            
            // Asking for gzip is why the body is always run through the gzip decompressor below.
            request.Headers.Add("Accept-Encoding:   gzip"); //   必需的
           
            request.KeepAlive = true;

            request.UserAgent = @"Mozilla/4.0   (compatible;   MSIE   6.0;   Windows   NT   5.1;   SV1;   .NET   CLR   1.1.4322;   .NET   CLR   2.0.50727)";         //   微软   IE   浏览器   user-agent
            // At most 3 redirects are followed automatically.
            request.MaximumAutomaticRedirections = 3;

            // The timeout is 600000 ms, which is 10 minutes.
            request.Timeout = 600000;

            string responseContent = string.Empty;
            //获取HTTP响应流  
            HttpWebResponse response = (HttpWebResponse)(request.GetResponse());

            MemoryStream ms_gzip = new MemoryStream();
            Stream st_net = response.GetResponseStream();  //   在网络流那里等待...   
            // The raw response is read in 8192-byte chunks into memory until Read returns 0.
            byte[] by = new byte[8192];

            //   将接受来的gzip数据存入byte数组中   
            while (true)
            {

                int count = st_net.Read(by, 0, by.Length);

                //数据为零说明读到流的末尾，网络传送也结束了，可以跳出了。   
                if (count == 0) { Console.WriteLine("Response   is   terminated   due   to   zero   byte   reception."); break; }

                //如果count非零，说明数据来了，将接受到的count字节转移到内存gzip流中。   
                ms_gzip.Write(by, 0, count);
            }
            response.Close();

            //   读取流中   
            ms_gzip.Seek(0, SeekOrigin.Begin);

            // The buffered stream was rewound to position 0 so decompression starts at the gzip
            // header.
            GZipInputStream gzin = new GZipInputStream(ms_gzip);
            MemoryStream ms = new MemoryStream();

            try
            {
                // Decompression reads one byte at a time until the gzip stream returns 0.
                byte[] tmpbyte = new byte[1];
                while (true)
                {
                    int count = gzin.Read(tmpbyte, 0, 1);
                    if (count == 0)
                        break;
                    ms.Write(tmpbyte, 0, count);
                }

            }
            catch (Exception ex)
            {

                // If decompression throws, for example on a non-gzip body, the error is logged.
                // The bytes unpacked so far are still used.
                Console.WriteLine("Exception!   " + ex.ToString());
            }
            Console.WriteLine("Unzipped.");
            // The unpacked bytes are written to this fixed name in the working directory,
            // replacing it on every call.
            FileStream f = File.Create("r00000000000.txt");
            ms.Seek(0, SeekOrigin.Begin);
            ms.WriteTo(f);
            f.Close();

            //语句用来将回来的gzip数据转换成字符串
            responseContent = Encoding.GetEncoding("GB2312").GetString(ms.ToArray());

            // The text is decoded as GB2312 whatever resencode or the response headers say.
            return responseContent;
        }

        /// <summary>
        /// 保存指定的页面快照
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static bool SaveFile(string Content, string FileName)
        {
            bool result = false;

            try
            {
                // FileName may be relative; FileInfo resolves it against the working directory.
                FileInfo file = new FileInfo(FileName);

                // Missing parent directories are created so StreamWriter can open the file.
                if (!file.Directory.Exists)
                    file.Directory.Create();

                // StreamWriter(path) overwrites any existing file and writes UTF-8.
                StreamWriter w = new StreamWriter(FileName);
                w.Write(Content);
                w.Flush();
                w.Close();
                result = true;
            }

            catch (Exception e)
            {
                // Any failure propagates to the caller, so the method only returns true.
                throw e;
            }
            return result;
        }
    }

    public static class ZipClass
    {
        public static string DeCompress(string comppressedString)
        {
            int i;
            string str = string.Empty;
            var strBuilder = new StringBuilder(40960);
            int totLength = 0;

            // The input goes through three steps in order: it is URL-decoded, then base64-decoded,
            // then gunzipped. A malformed base64 string throws FormatException here.
            byte[] writeData = Convert.FromBase64String(HttpUtility.UrlDecode(comppressedString));
            // Decompressed output is read in 4096-byte chunks.
            byte[] data = new byte[0x1000];
            System.IO.Stream s = new GZipInputStream(new System.IO.MemoryStream(writeData));
            while (true)
            {
                i = s.Read(data, 0, data.Length);
                if (i > 0)
                {
                    totLength += i;
                    // Each chunk is decoded as UTF-8 and appended to the result.
                    strBuilder.Append(System.Text.Encoding.UTF8.GetString(data, 0, i));
                }
                else
                {
                    break;
                }

            }
            s.Flush();
            s.Close();
            return strBuilder.ToString();
        }
    }
}
