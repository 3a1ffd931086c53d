/*
 * Uploads one local file to a URL as a multipart/form-data POST and returns the response body as
 * text. It builds a single form-data part header naming the field "file" with the given file name
 * and a fixed image/jpg content type. It then streams the file in 4096-byte chunks and writes the
 * closing boundary. Any exception is logged through LogHelper.LogError and returns an empty
 * string, so failure and an empty response look the same to the caller.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Windows;

namespace Zenterix.Association
{
    public class HttpClientManager
    {
        public static string UploadFile(string url, string fileNamePath, string fileName)
        {
            FileStream reader = null;
            BinaryReader bin = null;
            try
            {
                reader = new FileStream(fileNamePath, FileMode.Open, FileAccess.Read);
                bin = new BinaryReader(reader);
                // The boundary is the current tick count in hex, so it differs between calls; the
                // server can only split the parts correctly if this text does not also appear
                // inside the file bytes.
                string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                // This holds the closing delimiter, CRLF then --boundary-- then CRLF, which is
                // written after the last file chunk.
                byte[] beginBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                StringBuilder sb = new StringBuilder();
                sb.Append("--");
                sb.Append(boundary);
                sb.Append("\r\n");
                sb.Append("Content-Disposition: form-data; name=\"");
                sb.Append("file");
                sb.Append("\"; filename=\"");
                sb.Append(fileName);
                sb.Append("\"");
                sb.Append("\r\n");
                sb.Append("Content-Type: ");
                sb.Append("image/jpg");
                sb.Append("\r\n");
                sb.Append("\r\n");
                string strPostHeader = sb.ToString();
                // The header is encoded as UTF-8, so a non-ASCII file name takes more bytes than
                // characters; the length sum below uses this byte count.
                byte[] postHeaderBytes = Encoding.UTF8.GetBytes(strPostHeader);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Method = "POST";
                // With write buffering off, ContentLength must be set before writing and must
                // equal the bytes actually sent, e.g. 10,000 file + 180 header + 33 delimiter =
                // 10,213.
                request.AllowWriteStreamBuffering = false;
                // Timeout is in milliseconds, so 300000 allows five minutes for getting the
                // request stream and the response.
                request.Timeout = 300000;
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                long length = reader.Length + postHeaderBytes.Length + beginBoundary.Length;
                request.ContentLength = length;
                int bufferLength = 4096;
                byte[] buffer = new byte[bufferLength];
                long offset = 0;
                // The first chunk is read before the request stream is opened, and the loop writes
                // a chunk and then reads the next, stopping when Read returns 0; an empty file
                // sends only the header and the closing delimiter.
                int size = bin.Read(buffer, 0, bufferLength);
                Stream myStream = request.GetRequestStream();
                myStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);
                while (size > 0)
                {
                    myStream.Write(buffer, 0, size);
                    offset += size;
                    size = bin.Read(buffer, 0, bufferLength);
                }
                myStream.Write(beginBoundary, 0, beginBoundary.Length);
                // Closing the request stream finishes the body before GetResponse waits for the
                // server's reply.
                myStream.Close();
                Stream stream2 = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                StreamReader reader2 = new StreamReader(stream2, Encoding.UTF8);
                string res = reader2.ReadToEnd();
                stream2.Close();
                reader2.Close();
                return res;
            }
            catch (Exception ex)
            {
                // The 2 is passed through as the stack depth argument of LogHelper.LogError.
                LogHelper.LogError(ex.Message, 2);
                return "";
            }
            finally
            {
                // The finally block closes the FileStream and BinaryReader on both the success and
                // the exception path.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (bin != null)
                {
                    bin.Close();
                    bin = null;
                }
            }
        }
    }
}
