/*
 * Carries the update settings as a single JCE struct: paths, version and identity strings, version
 * count, start modules, the embedded update response, project fields, user ids, folder list, setup
 * path, skin, P2P options and player directory. ReadFrom and WriteTo both walk tags 0 to 19 in
 * order. Every read is optional, so each property's initializer, or null where it has none, is the
 * value kept for a missing tag.
 */
using ZENTERIX;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.Update
{
    public class UpdateParam : JceStruct
    {
        public string sSavePath { get; set; }
        public string configSavePath { get; set; } = "";
        public string srcVersion { get; set; } = "";
        public int iIsTestEnv { get; set; }
        public string sGuid { get; set; }
        public string sZenterixUA { get; set; }
        /// <summary>
        /// Defaults to 3, and a payload without tag 6 leaves it at 3 rather than 0.
        /// </summary>
        public int iMaxVersionCount { get; set; } = 3;
        /// <summary>
        /// The default list has two entries. Because ReadFrom passes this list as the fallback, a
        /// payload without tag 7 keeps both entries, while a payload with tag 7 replaces the
        /// property with the decoded list.
        /// </summary>
        public List<string> vStartModule { get; set; } = new List<string> { "zenterix.exe", "client\\DaldeVio.exe" };
        /// <summary>
        /// Starts as a new GetMobileUpdateInfoRsp, so a fresh instance has a non-null struct to
        /// write at tag 8 and to use as the read fallback.
        /// </summary>
        public GetMobileUpdateInfoRsp vPackeageDate { get; set; } = new GetMobileUpdateInfoRsp();
        public string sProjectName { get; set; } = "虎牙直播客户端";
        public string sProjectCode { get; set; } = "ZenterixPcLive";
        public bool bIsUserClick { get; set; }
        public long lUid { get; set; }
        /// <summary>
        /// A public field rather than a property, still serialized at tag 13.
        /// </summary>
        public List<string> vWillExitContentForder = new List<string>();
        public string sSetupPath { get; set; } = "";//安装程序地址

        public int iSkinType { get; set; }//0:暗黑皮 1:亮皮

        //P2P相关
        public bool bUseP2P { get; set; }
        /// <summary>
        /// Also a plain field; 30 is kept when tag 17 is absent.
        /// </summary>
        public int iP2PTimeoutMinutes = 30;

        public string sPlayerDir { get; set; } = string.Empty;
        public long lAnonymousUid { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            // sSavePath, sGuid and sZenterixUA have no defaults and stay null when their tags are
            // absent.
            this.sSavePath = (string)_is.Read(this.sSavePath, 0, false);
            this.configSavePath = (string)_is.Read(this.configSavePath, 1, false);
            this.srcVersion = (string)_is.Read(this.srcVersion, 2, false);
            this.iIsTestEnv = (int)_is.Read(this.iIsTestEnv, 3, false);
            this.sGuid = (string)_is.Read(this.sGuid, 4, false);
            this.sZenterixUA = (string)_is.Read(this.sZenterixUA, 5, false);
            this.iMaxVersionCount = (int)_is.Read(this.iMaxVersionCount, 6, false);
            this.vStartModule = (List<string>)_is.Read(this.vStartModule, 7, false);
            this.vPackeageDate = (GetMobileUpdateInfoRsp)_is.Read(this.vPackeageDate, 8, false);
            this.sProjectName = (string)_is.Read(this.sProjectName, 9, false);
            this.bIsUserClick = (bool)_is.Read(this.bIsUserClick, 10, false);
            this.lUid = (long)_is.Read(this.lUid, 11, false);
            this.sProjectCode = (string)_is.Read(this.sProjectCode, 12, false);
            this.vWillExitContentForder = (List<string>)_is.Read(this.vWillExitContentForder, 13, false);
            this.sSetupPath = (string)_is.Read(this.sSetupPath, 14, false);
            this.iSkinType = (int)_is.Read(this.iSkinType, 15, false);
            this.bUseP2P = (bool)_is.Read(this.bUseP2P, 16, false);
            this.iP2PTimeoutMinutes = (int)_is.Read(this.iP2PTimeoutMinutes, 17, false);
            this.sPlayerDir = (string)_is.Read(this.sPlayerDir, 18, false);
            this.lAnonymousUid = (long)_is.Read(this.lAnonymousUid, 19, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // WriteTo mirrors ReadFrom tag for tag. A new field needs a new tag number in both
            // methods, because reusing a number would make old and new values land on the same
            // slot.
            _os.Write(this.sSavePath, 0, true);
            _os.Write(this.configSavePath, 1, true);
            _os.Write(this.srcVersion, 2, true);
            _os.Write(this.iIsTestEnv, 3);
            _os.Write(this.sGuid, 4, true);
            _os.Write(this.sZenterixUA, 5, true);
            _os.Write(this.iMaxVersionCount, 6);
            _os.Write(this.vStartModule, 7);
            _os.Write(this.vPackeageDate, 8);
            _os.Write(this.sProjectName, 9, true);
            _os.Write(this.bIsUserClick, 10);
            _os.Write(this.lUid, 11);
            _os.Write(this.sProjectCode, 12, true);
            _os.Write(this.vWillExitContentForder, 13);
            _os.Write(this.sSetupPath, 14, true);
            _os.Write(this.iSkinType, 15);
            _os.Write(this.bUseP2P, 16);
            _os.Write(this.iP2PTimeoutMinutes, 17);
            _os.Write(this.sPlayerDir, 18, true);
            _os.Write(this.lAnonymousUid, 19);
        }
    }
}
