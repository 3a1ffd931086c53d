#pragma warning disable 612

using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 信仰主播信息
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class FaithPresenter : JceStruct 
    {
        public FaithPresenter()
        {
        }

        long _lPid = 0L;
        private string _sLogo = "";

        public long lPid 
        {
            get {
                return _lPid
                ;}
            set {
                _lPid = value;
            }
        }

        public string sLogo 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sLogo
                ;}
            set {
                _sLogo = value;
            }
#endif
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sLogo, 1, true);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sLogo = _is.Read(sLogo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sLogo, "sLogo");
        }
    }
}
#pragma warning restore 612
