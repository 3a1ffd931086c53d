/*
 * Talks to the feedback service in two steps. It registers a crash report and reads back a
 * feedback id, then uploads a file tagged with that id and with its size, name and MD5 hash.
 * Replies are parsed by a small string scan rather than a JSON parser: the first comma-separated
 * fragment that contains a key supplies its value.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace MinoVia
{
    public class UploadDmp
    {
        private static String GetArribute(string json, string key)
        {
            // Splits on commas, then strips quotes, colons, braces and the key itself. For
            // example, {"result":1,"fbId":"ab12"} with key fbId yields ab12. The match is a
            // substring test, so the first fragment containing the key text anywhere wins, and
            // colons inside a value are removed.
            string[] values = json.Split(',');
            foreach (var it in values)
            {
                if (it.Contains(key))
                {
                    return it.Replace("\"", "").Replace(":", "").Replace("{", "").Replace("}", "").Replace(",", "").Replace(key, "").Trim();
                }
            }
            return "";
        }

        public static string GetFeedBackId(String uid, string version)
        {
            try
            {
                // A null or empty uid is sent as 0, the same value as RepairMode's default.
                if (uid == null || uid.Length == 0)
                {
                    uid = "0";
                }

                String sDetails = RepairMode.Instance().details;
                // The report text joins the uid with the free-form details taken from the command
                // line.
                String sFbDetals = string.Format("虎牙独立版崩溃上报[uid = {0},{1}]", uid, sDetails);

                // All data travels in the query string. The POST body is empty, so HttpPost sends
                // a Content-Length of 0.
                string sReturn = HttpClientManager.HttpPost(string.Format("http://feedback.example/addFeedBack?fbType=虎牙独立版&fbDetails={0}&uid={1}&appVersion={2}&deviceType=9&fileType=dump", Uri.EscapeDataString(sFbDetals), Uri.EscapeDataString(uid), Uri.EscapeDataString(version ?? "") ), "");
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] fbid: {0}", sReturn));

                // Returns the fbId value, or an empty string when the request failed or the reply
                // lacks that key.
                return GetArribute(sReturn, "fbId");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] GetFeedBackId error:{0}]", ex.Message));
            }
            return "";
        }

        public static bool uploadFile(string filePath, string fbid)
        {
            try
            {
                long fileSize = 0;
                if (!System.IO.File.Exists(filePath))
                {
                    System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] uploadFile cannot find {0}]", filePath));
                    return false;
                }
                
                System.IO.FileInfo fileInfo = new FileInfo(filePath);
                fileSize = fileInfo.Length;

                // Empty files are refused before any hashing or network call.
                if ( fileSize == 0 )
                {
                    System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] uploadFile fileSize=0 ,{0}]", filePath));
                    return false;
                }

                String sFile = fileInfo.Name;
                FileStream fs = new FileStream(filePath, System.IO.FileMode.Open);
                System.Security.Cryptography.MD5CryptoServiceProvider get_md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                // The MD5 of the whole file is written as 32 lowercase hex digits, two per byte
                // through x2; for example, byte 0x0A gives 0a.
                byte[] hash_byte = get_md5.ComputeHash(fs);
                fs.Close();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                for (int i = 0; i < hash_byte.Length; i++)
                {
                    sb.Append(hash_byte[i].ToString("x2"));
                }

                string strMd5 = sb.ToString();
                // The whole file goes in one request. Size, hash and file name travel in the query
                // string, and the body carries the bytes.
                string sRet = HttpClientManager.uploadFile(string.Format("http://logupload.example/uploadLog?fbId={0}&beginPos=0&fileSize={1}&isReload=1&md5={2}&fileName={3}", fbid, fileSize, strMd5, sFile), filePath, sFile);
                String sResult = GetArribute(sRet, "result");

                System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] uploadFile retString={0}]，result={1}", sRet, sResult));
                // Only a result of exactly 1 counts as success; -1 or 11 is a failure.
                if ( sResult == "1" )
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[[MinoVia] uploadFile error:{0}]", ex.Message));
            }

            return false;
        }
    }
}
