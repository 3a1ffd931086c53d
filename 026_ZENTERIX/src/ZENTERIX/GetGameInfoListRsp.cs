#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 游戏列表返回
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GetGameInfoListRsp : JceStruct 
    {
        public GetGameInfoListRsp()
        {
        }

        int _iCommission = 0;

        public List<GameNoticeInfoList> vGameNoticeInfoList { get; set; }
        public int iCommission 
        {
            get {
                return _iCommission
                ;}
            set {
                _iCommission = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGameNoticeInfoList, 0);
            _os.Write(iCommission, 1);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // The outer list is cast to List<GameNoticeInfoList>, and the inner GameNoticeInfo
            // lists live inside those group objects. iCommission stays at zero when it is not set.
            vGameNoticeInfoList = (List<GameNoticeInfoList>)_is.Read(vGameNoticeInfoList, 0, false);
            iCommission = _is.Read(iCommission, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vGameNoticeInfoList, "vGameNoticeInfoList");
            _ds.Display(this.iCommission, "iCommission");
        }
    }
}
#pragma warning restore 612
