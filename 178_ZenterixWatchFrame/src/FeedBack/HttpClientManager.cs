/*
 * Thin wrappers over HttpWebRequest for a form POST, a GET with an optional query string and a
 * multipart single-file upload. Each returns the response text, or an empty string after logging
 * any exception through Debugger.Log, so callers cannot tell a failure from an empty reply. The
 * upload streams the file in 1 KB chunks into an unbuffered request, so the total length has to be
 * computed before the first byte is written.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Zenterix.WatchFrame.FeedBack
{
    public class HttpClientManager
    {
        public static string HttpPost(string Url,string postDataStr)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the bytes actually written, so it is counted with the
                // same gb2312 encoding the writer uses; a Chinese character counts as 2 bytes, not
                // the 3 it takes in UTF-8.
                request.ContentLength = Encoding.GetEncoding("gb2312").GetByteCount(postDataStr);
                StreamWriter writer = new StreamWriter(request.GetRequestStream(), Encoding.GetEncoding("gb2312"));
                writer.Write(postDataStr);
                writer.Close();
                var response = (HttpWebResponse)request.GetResponse();
                var responseStream = response.GetResponseStream();
                // Requests are encoded as gb2312 but responses are decoded as UTF-8.
                var reader = new StreamReader(
                    responseStream, Encoding.GetEncoding("utf-8"));
                var retString = reader.ReadToEnd();
                reader.Close();
                responseStream.Close();
                return retString;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debugger.Log(3, null, $"[[ZenterixLog] HttpPost error:{e.Message}]");
            }
            return "";
        }

        public static string HttpGet(string Url, string postDataStr)
        {
            try
            {
                // The "?" is added only when there is query data, e.g. Url "a" with "x=1" becomes
                // "a?x=1", and an empty string leaves Url unchanged.
                var request = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";

                var response = (HttpWebResponse)request.GetResponse();
                var responseStream = response.GetResponseStream();
                var reader = new StreamReader(
                    responseStream, Encoding.GetEncoding("utf-8"));
                var retString = reader.ReadToEnd();
                reader.Close();
                responseStream.Close();
                return retString;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debugger.Log(3, null, $"[[ZenterixLog] HttpGet error:{e.Message}]");
            }
            return "";
        }

        //上传文件
        public static string uploadFile(string url, string fileNamePath, string fileName)
        {
            try
            {
                System.Diagnostics.Debugger.Log(3, null, $"[ZenterixLog] uploadFile: {url}");
                FileStream fileStream = new FileStream(fileNamePath, FileMode.Open, FileAccess.Read);
                BinaryReader r = new BinaryReader(fileStream);
                // The tick count in hex makes the boundary string differ between calls.
                string Boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                // The leading CRLF ends the file content before the closing boundary, and the
                // trailing "--" marks the last part.
                byte[] endBoundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + Boundary + "--\r\n");

                StringBuilder sb = new StringBuilder();
                sb.Append("--");
                sb.Append(Boundary);
                sb.Append("\r\n");
                sb.Append("Content-Disposition: form-data; name=\"");
                sb.Append("file");
                sb.Append("\"; filename=\"");
                sb.Append(fileName);
                sb.Append("\"");
                sb.Append("\r\n");
                sb.Append("Content-Type: ");
                sb.Append("application/octet-stream");
                sb.Append("\r\n");
                sb.Append("\r\n");
                // A single form part named "file" carries the given file name; the header is UTF-8
                // encoded, so a non-ASCII name takes more bytes than characters.
                string strPostHeader = sb.ToString();//报文头部
                byte[] postHeaderBytes = Encoding.UTF8.GetBytes(strPostHeader);//报文头部转向量
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Method = "POST";
                // Without write buffering, the body goes straight to the network, so ContentLength
                // must be exact: header, file bytes and closing boundary added together.
                request.AllowWriteStreamBuffering = false;
                // 300000 ms gives the upload up to five minutes.
                request.Timeout = 300000;

                request.ContentType = "multipart/form-data; boundary=" + Boundary; //内容类型
                long length = fileStream.Length + postHeaderBytes.Length + endBoundaryBytes.Length;//内容总长度

                long fileLength = fileStream.Length;//文件长度
                request.ContentLength = length;//请求内容总长度（必须提供正确）

                int bufferLength = 1024;//数据块长度
                byte[] buffer = new byte[bufferLength];//数据块
                long allReadLength = 0;//已读数据

                DateTime start = DateTime.Now;
                // The first chunk is read before the request stream is opened, so an empty file
                // sends only the header and the closing boundary.
                int size = r.Read(buffer, 0, bufferLength);//已读数据长度

                Stream postStream = request.GetRequestStream();
                postStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);
                //发送文件
                while (size > 0)
                {
                    postStream.Write(buffer, 0, size);
                    allReadLength += size;
                    size = r.Read(buffer, 0, bufferLength);
                }
                postStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
                postStream.Close();

                Stream myResponseStream = request.GetResponse().GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream);
                // Only the first line of the response body is returned.
                string sReturnString = myStreamReader.ReadLine();
                System.Diagnostics.Debugger.Log(3, null, $"[ZenterixLog] uploadFile sReturnString: {sReturnString}");
                myResponseStream.Close();
                myStreamReader.Close();
                fileStream.Close();
                r.Close();

                return sReturnString;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debugger.Log(3, null, $"[[ZenterixLog] uploadFile error:{e.Message}]");
            }
            return "";
        }

    }
}
