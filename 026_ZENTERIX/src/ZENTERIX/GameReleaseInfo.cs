#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 游戏下载信息
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GameReleaseInfo : JceStruct 
    {
        public GameReleaseInfo()
        {
        }

        int _iGameId = 0;
        int _iGameType = 0;

        public int iGameId 
        {
            get {
                return _iGameId
                ;}
            set {
                _iGameId = value;
            }
        }
        /// <summary>
        /// Opaque byte payload sent at tag 1. Nothing in this class parses or checks its contents,
        /// and it is null until assigned or read.
        /// </summary>
        public List<byte> vBuffer { get; set; }
        public int iGameType 
        {
            get {
                return _iGameType
                ;}
            set {
                _iGameType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(vBuffer, 1);
            _os.Write(iGameType, 2);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            // The value at tag 1 is cast to List<byte> on read, so a sender must encode that tag
            // as a byte sequence for the cast to succeed.
            vBuffer = (List<byte>)_is.Read(vBuffer, 1, false);
            iGameType = _is.Read(iGameType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.vBuffer, "vBuffer");
            _ds.Display(this.iGameType, "iGameType");
        }
    }
}
#pragma warning restore 612
