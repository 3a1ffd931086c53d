/*
 * Builds and sends a multipart/form-data POST by writing text parts straight into the request
 * stream. Calls must come in this order: Create, FormBegin, any Append or AppendFile calls,
 * FormEnd, then GetResponse. Every part starts with BeginTag, and FormEnd writes EndTag and closes
 * the stream, which must happen before the response is requested. The builder steps return false
 * or null on failure instead of throwing.
 */
using System;
using System.IO;
using System.Net;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class AliOssHttpRequest
    {
        public HttpWebRequest Request { get; set; }

        /// <summary>
        /// Fixed at construction and reused in the Content-Type header, in every part delimiter and
        /// in the closing tag. The tick suffix makes each instance's boundary differ.
        /// </summary>
        private readonly string _boundary = GenerateBoundary();
        private StreamWriter _writer;

        private string BeginTag => "--" + _boundary;

        private string EndTag => "--" + _boundary + "--";

        public static AliOssHttpRequest Create(string url)
        {
            try
            {
                var request = new AliOssHttpRequest {Request = (HttpWebRequest) WebRequest.Create(url)};
                return request.Initialize() ? request : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool Initialize()
        {
            try
            {
                Request.Method = "POST";
                Request.UserAgent = "aliyun-sdk-python/2.6.0(Windows/7/AMD64;3.7.0)";
                Request.ContentType = "multipart/form-data; boundary=" + _boundary;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string GenerateBoundary()
        {
            return $"F2F84828AED44E75B7146E6E96FD58FB{DateTime.Now.Ticks}";
        }

        public bool FormBegin()
        {
            try
            {
                // A StreamWriter given no encoding writes UTF-8 without a byte-order mark. Returns
                // false when the request stream cannot be opened.
                _writer = new StreamWriter(Request.GetRequestStream());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void FormEnd()
        {
            if (_writer == null) { return; }

            // The closing delimiter is the boundary followed by "--"; closing the writer also
            // closes the request stream.
            _writer.Write(EndTag);
            _writer.Close();
            _writer = null;
        }

        public bool Append(string key, object value)
        {
            try
            {
                if (_writer == null) { return false; }

                _writer.WriteLine(BeginTag);
                _writer.WriteLine("Content-Disposition: form-data; name=\"" + key + "\"");
                _writer.WriteLine();
                // The value is written through its ToString, so the int 200 becomes the text
                // "200". Each part ends with a line break before the next delimiter.
                _writer.WriteLine(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool AppendFile(string fileName, string filePath)
        {
            try
            {
                if (_writer == null) { return false; }
                if (!File.Exists(filePath)) { return false; }

                _writer.WriteLine(BeginTag);
                _writer.WriteLine("Content-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"");
                _writer.WriteLine();
                // The writer buffers text while the file bytes below go straight to BaseStream, so
                // without this flush the part headers would land after the image data.
                _writer.Flush(); // 不加这一句上传 JPEG 会有乱码

                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    var buffer = new byte[524288]; // 512KB
                    var ret = -1;

                    do
                    {
                        ret = fs.Read(buffer, 0, buffer.Length);
                        // Reading stops once a read fills less than the whole buffer: a
                        // 1,200,000-byte file is sent as 524,288, then 524,288, then 151,424
                        // bytes.
                        if (ret > 0)
                        {
                            _writer.BaseStream.Write(buffer, 0, ret);
                        }
                    } while (ret >= buffer.Length);
                }

                // Ends the file part with a line break so the next delimiter or EndTag starts on
                // its own line.
                _writer.WriteLine();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public HttpWebResponse GetResponse()
        {
            return (HttpWebResponse)Request.GetResponse();
        }
    }
}
