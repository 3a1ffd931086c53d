#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 游戏下载表列表
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GameNoticeInfoList : JceStruct 
    {
        public GameNoticeInfoList()
        {
        }


        public List<GameNoticeInfo> vGameNoticeInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGameNoticeInfo, 0);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // The list property has no initializer and stays null until this read or an assignment
            // fills it.
            vGameNoticeInfo = (List<GameNoticeInfo>)_is.Read(vGameNoticeInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vGameNoticeInfo, "vGameNoticeInfo");
        }
    }
}
#pragma warning restore 612
