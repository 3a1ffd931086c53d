/*
 * Stores two treasure-box settings locally through JceSettingStruct, under the module, config and
 * setting names set in the constructor.
 */
using Wup.Jce;
using BelvaTra.LocalStorage.Settings;

namespace Zenterix.RoomExtra.TreasureBox.LocalProtocol
{
    internal class LocalTreasureBoxSetting : JceSettingStruct
    {
        public bool ShowTreasureBoxTip;
        public string FirstTreasureBoxData;

        public LocalTreasureBoxSetting()
        {
            this.FirstTreasureBoxData = "";
            base.ModuleName = "RoomExtra";
            base.ConfigName = "TreasureBox";
            base.SettingName = "LocalTreasureBoxSetting";
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // WriteTo and ReadFrom must use the same tags, 0 for the tip flag and 1 for the data
            // string, or saved values are read into the wrong field.
            _os.Write(ShowTreasureBoxTip, 0);
            _os.Write(FirstTreasureBoxData, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            ShowTreasureBoxTip = _is.Read(ShowTreasureBoxTip, 0, false);
            FirstTreasureBoxData = _is.Read(FirstTreasureBoxData, 1, false);
        }
    }
}
