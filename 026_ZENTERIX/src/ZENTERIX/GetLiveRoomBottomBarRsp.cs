#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// listen 回复
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GetLiveRoomBottomBarRsp : JceStruct 
    {
        public GetLiveRoomBottomBarRsp()
        {
        }


        public List<BottomBarItem> vConf { get; set; }
        public List<BottomBarItem> vEntrance { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Both lists share one element type, so exchanging their tags here or in ReadFrom
            // would still cast cleanly and silently swap the contents of the two lists.
            _os.Write(vConf, 0);
            _os.Write(vEntrance, 1);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            vConf = (List<BottomBarItem>)_is.Read(vConf, 0, false);
            vEntrance = (List<BottomBarItem>)_is.Read(vEntrance, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vConf, "vConf");
            _ds.Display(this.vEntrance, "vEntrance");
        }
    }
}
#pragma warning restore 612
