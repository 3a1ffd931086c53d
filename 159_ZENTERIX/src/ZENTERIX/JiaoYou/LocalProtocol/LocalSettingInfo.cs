/*
 * Holds local display and startup settings and converts them to and from a Jce structure using
 * tags 0 through 6. Two booleans are stored as ints, at tags 3 and 6, where 1 means true.
 * bClickedRedPoint is written as a real bool at tag 4. ReadFrom and WriteTo must keep the same
 * tags and value types, or a saved blob will not read back.
 */
namespace Zenterix.JiaoYou.LocalProtocol
{
    /// <summary>
    /// 本地设置的信息
    /// </summary>
    internal class LocalSettingInfo : Wup.Jce.JceStruct
    {
        public int MinShowMode { get; set; }
        public int CloseShowMode { get; set; }
        public int DecoderType { get; set; } = 1;
        public bool bHomePagePlayVideoOnStartUp { get; set; } = true;
        public bool bClickedRedPoint { get; set; }
        public bool bAcceptAccOrderWindow { get; set; } = true;
        public string sNextUpdateVersion { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Both temporaries start at 1, so a missing tag 3 or 6 leaves the flag true, as the
            // property defaults do, when Read returns the passed value.
            int tmp = 1;
            int tmp1 = 1;
            this.MinShowMode = _is.Read(this.MinShowMode, 0, false);
            this.CloseShowMode = _is.Read(this.CloseShowMode, 1, false);
            this.DecoderType = _is.Read(this.DecoderType, 2, false);
            tmp = _is.Read(tmp, 3, false);
            this.bClickedRedPoint = _is.Read(this.bClickedRedPoint, 4, false);
            this.sNextUpdateVersion = _is.Read(this.sNextUpdateVersion, 5, false);
            tmp1 = _is.Read(tmp1, 6, false);
            
            // Only an exact 1 becomes true; a stored 0 or 2 both read as false.
            bHomePagePlayVideoOnStartUp = tmp == 1;
            bAcceptAccOrderWindow = tmp1 == 1;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // true is written as 1 and false as 0, the only values ReadFrom maps back faithfully.
            int tmp = bHomePagePlayVideoOnStartUp ? 1 : 0;
            int tmp1 = bAcceptAccOrderWindow ? 1 : 0;
            _os.Write(this.MinShowMode, 0);
            _os.Write(this.CloseShowMode, 1);
            _os.Write(this.DecoderType, 2);
            _os.Write(tmp, 3);
            _os.Write(this.bClickedRedPoint, 4);
            _os.Write(this.sNextUpdateVersion, 5, false);
            _os.Write(tmp1, 6);
        }
    }
}
