/*
 * Persisted settings record holding one flag, filed under the module, config and setting names set
 * in the constructor and serialised as Jce tag 0.
 */
using Wup.Jce;

namespace Zenterix.RoomExtra.TVView.LocalProtocol
{
    public class LocalSubscribeAndGiftSend : BelvaTra.LocalStorage.Settings.JceSettingStruct
    {
        public bool SubscribeAndGiftSend;
        public LocalSubscribeAndGiftSend()
        {
            ModuleName = "RoomExtra";
            ConfigName = "TVView";
            SettingName = "TVViewSetting";
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.SubscribeAndGiftSend, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The tag must match the one WriteTo uses, or the stored flag is not read back.
            this.SubscribeAndGiftSend = _is.Read(this.SubscribeAndGiftSend, 0, false);
        }
    }
}
