using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A user's consume level.
    /// </summary>
    public sealed class GetUserConsumeLevelRsp : JceStruct
    {
        public ConsumeLevelInfo tLevelInfo
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tLevelInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tLevelInfo = (ConsumeLevelInfo)_is.Read(tLevelInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tLevelInfo, "tLevelInfo");
        }
    }
}
