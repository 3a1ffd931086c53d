using Wup.Jce;

namespace Zenterix.WatchFrame.TreasureBox.LocalProtocol
{
    /// <summary>
    /// The box settings kept Base64 in LocalTreasureBoxSetting.xml: whether the login tip may still
    /// show, and the day (short date) the first box was last counted.
    /// </summary>
    public class LocalTreasureBoxSetting : JceStruct
    {
        public bool ShowTreasureBoxTip = true;
        public string FirstTreasureBoxData = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.ShowTreasureBoxTip = _is.Read(this.ShowTreasureBoxTip, 0, false);
            this.FirstTreasureBoxData = _is.ReadString(1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.ShowTreasureBoxTip, 0);
            _os.Write(this.FirstTreasureBoxData, 1);
        }
    }

    /// <summary>
    /// LocalShowMiniGuide.xml, which the watch frame (178) writes in the same form: tag 0, whether
    /// the mini-window guide was shown.
    /// </summary>
    public class LocalShowMiniGuide : JceStruct
    {
        public bool ShowMiniGuide = false;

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
