#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 信仰信息， 在公众页和房间页展示
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class FaithInfo : JceStruct 
    {
        public FaithInfo()
        {
        }

        private string _sFaithName = "";

        public string sFaithName 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sFaithName
                ;}
            set {
                _sFaithName = value;
            }
#endif
        }

        public List<FaithPresenter> vPresenter { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sFaithName, 0, true);
            _os.Write(vPresenter, 1);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            sFaithName = _is.Read(sFaithName, 0, false);
            vPresenter = (List<FaithPresenter>)_is.Read(vPresenter, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sFaithName, "sFaithName");
            _ds.Display(this.vPresenter, "vPresenter");
        }
    }
}
#pragma warning restore 612
