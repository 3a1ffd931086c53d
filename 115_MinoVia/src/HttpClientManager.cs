/*
 * These are blocking HTTP helpers built on HttpWebRequest: a form-encoded POST, a GET with an
 * optional query string, and a multipart file upload. Each returns the response text. On any
 * exception each logs the message to an attached debugger and returns an empty string. POST and
 * GET decode replies as UTF-8. The upload uses the StreamReader default and returns only the first
 * reply line.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace MinoVia
{
    public class HttpClientManager
    {
        public static string HttpPost(String Url, String postDataStr)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // Content-Length must be the byte count in the same gb2312 encoding the writer
                // uses. A mismatch makes writing or closing the request stream throw. An empty
                // body gives 0.
                request.ContentLength = Encoding.GetEncoding("gb2312").GetByteCount(postDataStr);
                StreamWriter writer = new StreamWriter(request.GetRequestStream(), Encoding.GetEncoding("gb2312"));
                writer.Write(postDataStr);
                // Closing the writer flushes the body and closes the request stream, which must
                // happen before GetResponse is called.
                writer.Close();

                // A non-success status code makes GetResponse throw a WebException. Error replies
                // therefore end in the catch and yield an empty string.
                Stream responseStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                StreamReader sReader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                String sReturnString = sReader.ReadToEnd();

                sReader.Close();
                responseStream.Close();
                return sReturnString;
            }
            catch( Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] HttpPost error:{0}]", ex.Message));
            }
            return "";
        }

        public static string HttpGet(String Url, String postDataStr)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";


                Stream responseStream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                StreamReader sReader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                String sReturnString = sReader.ReadToEnd();

                sReader.Close();
                responseStream.Close();
                return sReturnString;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] HttpGet error:{0}]", ex.Message));
            }
            return "";
        }

        public static string uploadFile( string url, string fileNamePath, string fileName )
        {
            try
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] uploadFile: {0}", url));
                FileStream fs = new FileStream(fileNamePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                BinaryReader r = new BinaryReader(fs);

                // time stamp
                string strBoundary = "----------" + DateTime.Now.Ticks.ToString("x");
                // The boundary is the current tick count in hex, so it changes from one upload to
                // the next. The trailer ends the body as CRLF, two dashes, the boundary, two
                // dashes and CRLF.
                byte[] boundaryBytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + strBoundary + "--\r\n");

                //request head
                StringBuilder sb = new StringBuilder();
                // Builds the header for one form field named file. It has the boundary line, a
                // Content-Disposition carrying the given file name, a binary content type, and the
                // blank line that separates headers from the file bytes.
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
                // The header is encoded as UTF-8. A non-ASCII file name is therefore counted in
                // bytes, not characters, in the length below.
                byte[] postHeaderBytes = System.Text.Encoding.UTF8.GetBytes(strPostHeader);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Method = "POST";
                // With write buffering off, the body goes straight to the network. ContentLength
                // must therefore be exact before writing starts.
                request.AllowWriteStreamBuffering = false;
                // The timeout is in milliseconds, so 300000 is five minutes.
                request.Timeout = 300000;
                request.ContentType = "multipart/form-data; boundary=" + strBoundary;
                // For example, a 150-byte header, a 1,000,000-byte file and a 33-byte trailer (a
                // 25-character boundary plus 8) give 1,000,183.
                long length = fs.Length + postHeaderBytes.Length + boundaryBytes.Length;
                request.ContentLength = length;

                // 1024 byte
                int bufferLength = 1024;
                byte[] buffer = new byte[bufferLength];

                //send read
                long offset = 0;
                // The first chunk is read before the request stream is opened. The loop then sends
                // chunks of up to 1024 bytes until Read returns 0.
                int size = r.Read(buffer, 0, bufferLength);
                Stream postStream = request.GetRequestStream();

                //send head
                postStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);
                while (size > 0)
                {
                    postStream.Write(buffer, 0, size);
                    offset += size;
                    size = r.Read(buffer, 0, bufferLength);
                }

                //send tail
                postStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                // Header, file bytes and trailer together must add up to the ContentLength set
                // above, or closing the stream throws.
                postStream.Close();

                //get respond
                Stream instream = request.GetResponse().GetResponseStream();
                StreamReader sr = new StreamReader(instream);

                //return result
                string sReturnString = sr.ReadLine();
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] uploadFile sReturnString: {0}", sReturnString));
                instream.Close();
                sr.Close();
                fs.Close();
                r.Close();
                return sReturnString;
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] uploadFile error:{0}]", ex.Message));
            }

               return "";
        }
    }
}
