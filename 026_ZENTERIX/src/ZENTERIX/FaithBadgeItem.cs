#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 用于信仰徽章弹窗展示， 此为单个信仰徽章数据结构
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class FaithBadgeItem : JceStruct 
    {
        public FaithBadgeItem()
        {
        }

        private string _sObtainWay = "";
        private string _sFaithName = "";
        private string _sFaithContent = "";
        private string _sActionName = "";
        private string _sActionUrl = "";

        public string sObtainWay 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sObtainWay
                ;}
            set {
                _sObtainWay = value;
            }
#endif
        }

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

        public string sFaithContent 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sFaithContent
                ;}
            set {
                _sFaithContent = value;
            }
#endif
        }

        public List<string> vFaithPic { get; set; }

        public string sActionName 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sActionName
                ;}
            set {
                _sActionName = value;
            }
#endif
        }

        public string sActionUrl 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sActionUrl
                ;}
            set {
                _sActionUrl = value;
            }
#endif
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sObtainWay, 0, true);
            _os.Write(sFaithName, 1, true);
            _os.Write(sFaithContent, 2, true);
            _os.Write(vFaithPic, 3);
            _os.Write(sActionName, 4, true);
            _os.Write(sActionUrl, 5, true);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            sObtainWay = _is.Read(sObtainWay, 0, false);
            sFaithName = _is.Read(sFaithName, 1, false);
            sFaithContent = _is.Read(sFaithContent, 2, false);
            vFaithPic = (List<string>)_is.Read(vFaithPic, 3, false);
            sActionName = _is.Read(sActionName, 4, false);
            sActionUrl = _is.Read(sActionUrl, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sObtainWay, "sObtainWay");
            _ds.Display(this.sFaithName, "sFaithName");
            _ds.Display(this.sFaithContent, "sFaithContent");
            _ds.Display(this.vFaithPic, "vFaithPic");
            _ds.Display(this.sActionName, "sActionName");
            _ds.Display(this.sActionUrl, "sActionUrl");
        }
    }
}
#pragma warning restore 612
