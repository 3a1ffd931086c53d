#pragma warning disable 612

using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 获取广告弹窗权限回复
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GetACInteractivePrivilegeRsp : JceStruct 
    {
        public GetACInteractivePrivilegeRsp()
        {
        }

        private string _sMessage = "";
        int _iPrivilege = 0;

        public string sMessage 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sMessage
                ;}
            set {
                _sMessage = value;
            }
#endif
        }
        public int iPrivilege 
        {
            get {
                return _iPrivilege
                ;}
            set {
                _iPrivilege = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(iPrivilege, 1);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            iPrivilege = _is.Read(iPrivilege, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.iPrivilege, "iPrivilege");
        }
    }
}
#pragma warning restore 612
