/*
 * Serializes an auto-login record with tagged JceStruct fields and restores it from a base64
 * settings file. IsAutoLogin reads User/LoginSetting.xml under the app config path, decodes it
 * through ReadFrom, and reports auto-login only when a positive uid was restored. Only
 * AutoLoginUid (tag 1) and LoginType (tag 2) are read and written. AutoLoginV2, Remember and
 * AutoAgree keep their initial values across a round trip.
 */
using System;
using System.IO;
using BelvaTra;
using Wup.Jce;

namespace DaldeVio
{
    internal class LoginStartArgs : JceStruct
    {
        public string LoginType { set; get; } = "";
        public bool AutoLoginV2 { set; get; } = true;
        public long AutoLoginUid { set; get; }
        public bool Remember { set; get; }
        public bool AutoAgree { set; get; }

        public override void ReadFrom(JceInputStream inputStream)
        {
            // Any read failure is swallowed, so a property not yet read keeps its previous value.
            try
            {
                AutoLoginUid = inputStream.Read(AutoLoginUid, 1, false);
                LoginType = inputStream.Read(LoginType, 2, false);
            }
            catch
            {
            }
        }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(AutoLoginUid, 1);
            // Tags here must match ReadFrom so that written data reads back into the same
            // properties.
            outputStream.Write(LoginType, 2, true);
        }

        public bool IsAutoLogin()
        {
            try
            {
                var sFile = Path.Combine(Path.Combine(FXService.Instance.AppConfigPath, "User"), "LoginSetting.xml");
                if (File.Exists(sFile))
                {
                    using (var textReader = new StreamReader(sFile))
                    {
                        var str = textReader.ReadToEnd();
                        // An empty file counts as not auto-login. Invalid base64 throws and is
                        // caught below, which also gives false.
                        if (string.IsNullOrEmpty(str)) return false;
                        var jisRead = new JceInputStream(Convert.FromBase64String(str));
                        ReadFrom(jisRead);
                    }

                    // Example: a decoded uid of 0 or a negative uid gives false, while 12345 gives
                    // true.
                    if (AutoLoginUid > 0) return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
