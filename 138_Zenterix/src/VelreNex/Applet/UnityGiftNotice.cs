/*
 * Carries one gift notice as a Jce struct with eleven tagged fields, from numeric resource ids and
 * a string map to a nested GiftComboInfo and a DiyContent list. ReadFrom and WriteTo walk the same
 * tags, 0 to 10, in the same order, so whatever WriteTo emits, ReadFrom puts back into the same
 * properties.
 */
using System.Collections.Generic;


using Wup.Jce;

namespace VelreNex.Applet
{
    public class UnityGiftNotice : JceStruct
    {
        public int arResourceId { get; set; } = default!;

        public int spectrum2DResourceId { get; set; } = default!;

        public int type { get; set; } = default!;

        public string userId { get; set; } = "";

        public long pid { get; set; } = default!;

        public Dictionary<string, string> configs { get; set; } = new Dictionary<string, string>();

        public string sAvatar { get; set; } = "";

        public GiftComboInfo tGiftComboInfo { get; set; } = default!;

        public List<DiyContent> vDiyContent { get; set; } = default!;

        public string sPropName { get; set; } = "";

        public string sNick { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the field's current value along with its tag and false, so the
            // initializer value (empty string, empty map, zero) is what remains when that optional
            // tag is absent.
            this.arResourceId = (int) _is.Read(this.arResourceId, 0, false);
            this.spectrum2DResourceId = (int) _is.Read(this.spectrum2DResourceId, 1, false);
            this.type = (int) _is.Read(this.type, 2, false);
            this.userId = (string) _is.Read(this.userId, 3, false);
            this.pid = (long) _is.Read(this.pid, 4, false);
            this.configs = (Dictionary<string, string>) _is.Read(this.configs, 5, false);
            this.sAvatar = (string) _is.Read(this.sAvatar, 6, false);
            this.tGiftComboInfo = (GiftComboInfo) _is.Read(this.tGiftComboInfo, 7, false);
            this.vDiyContent = (List<DiyContent>) _is.Read(this.vDiyContent, 8, false);
            this.sPropName = (string) _is.Read(this.sPropName, 9, false);
            this.sNick = (string) _is.Read(this.sNick, 10, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // These tag numbers must stay paired with those in ReadFrom, or values land in
            // different fields on the reading side.
            _os.Write(this.arResourceId, 0);
            _os.Write(this.spectrum2DResourceId, 1);
            _os.Write(this.type, 2);
            _os.Write(this.userId, 3, true);
            _os.Write(this.pid, 4);
            _os.Write(this.configs, 5);
            _os.Write(this.sAvatar, 6, true);
            _os.Write(this.tGiftComboInfo, 7);
            // The cast to object makes overload resolution pick the object-typed Write for the
            // list.
            _os.Write((object) this.vDiyContent, 8);
            _os.Write(this.sPropName, 9, true);
            _os.Write(this.sNick, 10, true);
        }
    }
}
