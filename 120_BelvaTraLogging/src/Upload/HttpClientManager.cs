/*
 * Static HTTP helpers built on HttpWebRequest for a form POST, a GET with a query string and a
 * multipart file upload. Each returns the response text, or an empty string after writing the
 * error to an attached debugger, so callers see a failure and an empty reply the same way.
 * LogHttpUploader uses UploadFile to send log files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;


namespace BelvaTra.Logging.Upload
{
    class HttpClientManager
    {
        public static string HttpPost(string url, string postDataStr)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
                request.Method = "POST";
                // The body is written as given, so the caller must pass already-encoded key=value
                // pairs.
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is counted in gb2312, the same encoding the body is written in.
                request.ContentLength = Encoding.GetEncoding("gb2312").GetByteCount(postDataStr);
                Stream myRequestStream = request.GetRequestStream();
                StreamWriter myStreamWriter = new StreamWriter(myRequestStream,Encoding.GetEncoding("gb2312"));
                myStreamWriter.Write(postDataStr);
                myStreamWriter.Close();
 
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                Stream myResponseStream = response.GetResponseStream();
                // The reply is decoded as UTF-8 whatever the request's encoding or the response
                // headers say.
                StreamReader myStreamReader = new StreamReader(myResponseStream,Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();
 
                return retString;
            }
            catch (Exception e)
            {
                // A non-success status makes GetResponse throw a WebException, so that case also
                // ends here.
                Debugger.Log(3, null, $"[[ZenterixLog] HttpPost error:{e.Message}]");
            }
            return "";
        }
        
        public static string HttpGet(string url, string postDataStr)
        {
            HttpWebRequest request;
            try
            {
                // A question mark is added only for a non-empty query; for example base and a=1
                // give base?a=1, while an empty string leaves the URL unchanged.
                request = (HttpWebRequest) WebRequest.Create(url + (postDataStr == "" ? "" : "?") + postDataStr);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
     
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                Stream myResponseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream,Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();
     
                return retString;
            }
            catch (Exception e)
            {
                Debugger.Log(3, null, $"[[ZenterixLog] HttpGet error:{e.Message}]");
            }            
            return "";
        }

        public static string UploadFile(string url, string fileNamePath, string fileName)
        {
            try
            {
                Debugger.Log(3, null, $"[ZenterixLog] uploadFile: {url}");

                FileStream fileStream = new FileStream(fileNamePath, FileMode.Open, FileAccess.Read);
                BinaryReader binaryReader = new BinaryReader(fileStream);
                //时间戳
                string strBoundary = "----------" + DateTime.Now.Ticks.ToString("x");
                // The boundary built above is the hex of the current tick count; this is the
                // closing delimiter, written after the file bytes and counted in ContentLength.
                byte[] boundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + strBoundary + "--\r\n");
 
                //请求头部信息
                StringBuilder sb = new StringBuilder();
                // The part header names the form field file and carries the given file name; the
                // blank line it ends with separates the header from the file bytes.
                sb.Append("--");
                sb.Append(strBoundary);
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
                string strPostHeader = sb.ToString();
                // Encoded as UTF-8, so its byte length, not its character count, goes into
                // ContentLength.
                byte[] postHeaderBytes = Encoding.UTF8.GetBytes(strPostHeader);
                
                //url可以是具体到文件上传服务器端程序的URL，也可以就是要上传到的文件夹，这取决于服务器端程序
                //服务器端的程序需要更加url和相关的信息做资源存储
                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                webrequest.Method = "POST";
                // With write buffering off the request streams straight to the network, which
                // needs ContentLength known up front.
                webrequest.AllowWriteStreamBuffering = false;
                // Five minutes, in milliseconds.
                webrequest.Timeout = 300000;
                webrequest.ContentType = "multipart/form-data; boundary=" + strBoundary;
                // Must equal exactly the bytes written below, which are the header, the file
                // content and the closing boundary; a mismatch makes the request fail.
                long length = fileStream.Length + postHeaderBytes.Length + boundaryBytes.Length;
                webrequest.ContentLength = length;

                int bufferLength = 1024;  //1024
                byte[] buffer = new byte[bufferLength];
                long offset = 0;

                // Reads the file in 1024-byte chunks; the first chunk is read before the request
                // stream is opened, and the loop stops when Read returns 0.
                int size = binaryReader.Read(buffer, 0, bufferLength);

                Stream postStream = webrequest.GetRequestStream();
                postStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);
                while (size > 0)
                {
                    postStream.Write(buffer, 0, size);
                    offset += size;
                    size = binaryReader.Read(buffer, 0, bufferLength);
                }
                postStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                postStream.Close();
         
                WebResponse webResponse = webrequest.GetResponse();
                Stream s = webResponse.GetResponseStream();
                StreamReader objStreamReader = new StreamReader(s);
                // Only the first line of the reply is returned; it is null if the reply is empty.
                string sReturnString = objStreamReader.ReadLine();
                Debugger.Log(3, null, "[ZenterixLog] uploadFile sReturnString: " + sReturnString);

                s.Close();
                objStreamReader.Close();
                fileStream.Close();
                binaryReader.Close();
                return sReturnString;
            }
            catch (Exception e)
            {
                Debugger.Log(3, null, "[[ZenterixLog] uploadFile error:" + e.Message + "]");
            }
            return "";
        }
    }
}
