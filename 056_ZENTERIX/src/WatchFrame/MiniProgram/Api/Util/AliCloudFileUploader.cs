/*
 * Uploads one local image to an OSS-style form endpoint and keeps the returned file URL. Callers
 * fill in the form fields and call Prepare to derive the object key from the file's MD5.
 * UploadFile then posts a multipart form through AliOssHttpRequest and parses the JSON reply, and
 * GetUploadedImageUrl reads the result afterward.
 */
using System;
using System.IO;
using System.Net;
using Zenterix.Tool;
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class AliCloudFileUploader
    {
        public string host { get; set; }
        public string key { get; set; }
        public string policy { get; set; }
        public string OSSAccessKeyId { get; set; }
        public string callback { get; set; }
        public string signature { get; set; }
        public string file { get; set; }

        public string uploadDir { get; set; }
        private AliCloudUploadResult.UploadImageResult _result;
        private string _md5;

        /// <summary>
        /// Must run before UploadFile, which uses both key and _md5.
        /// </summary>
        public void Prepare()
        {
            _md5 = Md5Impl.GetMD5HashFromFile(file);
            _md5 = _md5.Substring(16); // 取md5的右边16个字符
            // For uploadDir "img/" and file "a.png", key becomes "img/" plus the 16 kept hash
            // characters plus ".png".
            key = uploadDir + _md5 + Path.GetExtension(file);
        }

        /// <summary>
        /// Returns silently if the request or its body stream cannot be created. Throws on a
        /// non-200 status, a missing response stream, or a reply whose status is not 0.
        /// </summary>
        public void UploadFile()
        {
            var request = AliOssHttpRequest.Create(host);
            if (request == null) { return; }

            if (!request.FormBegin()) { return; }
            request.Append("key", key);
            request.Append("success_action_status", 200);
            request.Append("OSSAccessKeyId", OSSAccessKeyId);
            request.Append("policy", policy);
            request.Append("Signature", signature);
            request.Append("callback", callback);
            // The uploaded part is named by hash and extension, not by the original file name.
            request.AppendFile(_md5 + Path.GetExtension(file), file);
            request.Append("submit", "Upload to OSS");
            request.FormEnd();

            var response = request.GetResponse();
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception($"上传图片请求失败! response=>{response}");
            }

            var stream = response.GetResponseStream();
            if (stream == null)
            {
                throw new Exception("无效响应!");
            }

            using (var sr = new StreamReader(stream))
            {
                var result = JsonConvert.DeserializeObject<AliCloudUploadResult>(sr.ReadToEnd());
                if (result.status != 0)
                {
                    throw new Exception($"上传图片失败！ error={result.status}, message={result.msg}");
                }

                _result = result.data;
            }
        }

        public string GetUploadedImageUrl()
        {
            return _result?.fileUrl;
        }
    }
}
