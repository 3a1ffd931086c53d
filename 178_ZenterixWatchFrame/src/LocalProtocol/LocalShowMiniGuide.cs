/*
 * Holds one flag, false by default, serialized under Jce tag 0 by both ReadFrom and WriteTo.
 */
using Wup.Jce;

namespace Zenterix.WatchFrame.LocalProtocol
{
    public class LocalShowMiniGuide : JceStruct
    {
        public bool ShowMiniGuide= false;
        public override void ReadFrom(JceInputStream _is)
        {
            this.ShowMiniGuide = _is.Read(this.ShowMiniGuide, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.ShowMiniGuide, 0);
        }
    }
}
