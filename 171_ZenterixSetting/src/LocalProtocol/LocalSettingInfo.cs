/*
 * Local settings record serialized with Jce tags 0 through 6, and ReadFrom and WriteTo use the
 * same tag-to-field order. Two flags are stored as ints rather than bools. ReadFrom reads them
 * into temporaries and then converts them. Every read is optional, so an absent tag keeps the
 * value passed in as the default.
 */
using Wup.Jce;


namespace Zenterix.Setting.LocalProtocol
{
    /// <summary>
    /// 本地配置的信息
    /// </summary>
    class LocalSettingInfo : JceStruct
    {
        public int MinShowMode { get; set; } = 0;
        public int CloseShowMode { get; set; } = 1;
        public int DecoderType { get; set; } = 1;
        public bool bHomePagePlayVideoOnStartUp { get; set; } = true;
        public bool bClickedRedPoint { get; set; } = false;
        public bool bAcceptAccOrderWindow { get; set; } = true;
        public string sNextUpdateVersion { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // These start at 1 so that an absent tag 3 or 6 reads back as true, matching the
            // property initializers.
            int tmpbHomePagePlayVideoOnStartUp = 1;
            int tmpbAcceptAccOrderWindow = (int)1;
            MinShowMode = _is.Read(MinShowMode, 0, false);
            CloseShowMode = _is.Read(CloseShowMode, 1, false);
            DecoderType = _is.Read(DecoderType, 2, false);
            tmpbHomePagePlayVideoOnStartUp = _is.Read(tmpbHomePagePlayVideoOnStartUp, 3, false);
            bClickedRedPoint = _is.Read(bClickedRedPoint, 4, false);
            sNextUpdateVersion = _is.Read(sNextUpdateVersion, 5, false);
            tmpbAcceptAccOrderWindow = _is.Read(tmpbAcceptAccOrderWindow, 6, false);

            // Only exactly 1 counts as true; any other stored int, such as 2, becomes false.
            bHomePagePlayVideoOnStartUp = tmpbHomePagePlayVideoOnStartUp == 1;
            bAcceptAccOrderWindow = tmpbAcceptAccOrderWindow == (int)1;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Writes 1 or 0, which is the form ReadFrom turns back into the same bool.
            int tmp_bHomePagePlayVideoOnStartUp = bHomePagePlayVideoOnStartUp?1:0;
            int tmp_bAcceptAccOrderWindow = bAcceptAccOrderWindow ? (int)1 : (int)0;
            _os.Write(MinShowMode, 0);
            _os.Write(CloseShowMode, 1);
            _os.Write(DecoderType, 2);
            _os.Write(tmp_bHomePagePlayVideoOnStartUp, 3);
            _os.Write(bClickedRedPoint, 4);
            _os.Write(sNextUpdateVersion, 5, false);
            _os.Write(tmp_bAcceptAccOrderWindow, 6);
        }
    }
}
