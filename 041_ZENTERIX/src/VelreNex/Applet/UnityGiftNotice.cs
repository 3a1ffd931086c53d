/*
 * Carries the fields of a gift notice as a Jce struct. ReadFrom and WriteTo map each property to a
 * fixed numeric tag from 0 to 10, and the two methods must give every property the same tag, or a
 * write followed by a read puts values in the wrong properties.
 */
using System;
using System.Collections.Generic;
using ZENTERIX;
using Wup.Jce;

namespace VelreNex.Applet
{
    public class UnityGiftNotice : JceStruct
    {
        /// <summary>
        /// Declared first but sent as tag 3, because the wire order follows the tags and not the
        /// order of declaration.
        /// </summary>
        public string userId { get; set; } = "";

        public int arResourceId { get; set; }

        public int spectrum2DResourceId { get; set; }

        public int type { get; set; }

        public string sAvatar { get; set; } = "";

        public System.Collections.Generic.Dictionary<string, string> configs { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

        public Int64 pid { get; set; }

        public string sPropName { get; set; } = "";

        public string sNick { get; set; } = "";

        /// <summary>
        /// tGiftComboInfo and vDiyContent start as null, while the strings and configs start empty.
        /// </summary>
        public GiftComboInfo tGiftComboInfo { get; set; }

        public System.Collections.Generic.List<ZENTERIX.DiyContent> vDiyContent { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes false as the required flag, so a missing tag is not an error and
            // the property keeps the value passed in.
            arResourceId = _is.Read(arResourceId, 0, false);
            spectrum2DResourceId = _is.Read(spectrum2DResourceId, 1, false);
            type = _is.Read(type, 2, false);
            userId = _is.Read(userId, 3, false);
            pid = _is.Read(pid, 4, false);
            configs = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(configs, 5, false);
            sAvatar = _is.Read(sAvatar, 6, false);
            tGiftComboInfo = (GiftComboInfo)_is.Read<GiftComboInfo>(tGiftComboInfo, 7, false);
            vDiyContent = (List<DiyContent>)_is.Read<List<DiyContent>>(vDiyContent, 8, false);
            sPropName = _is.Read(sPropName, 9, false);
            sNick = _is.Read(sNick, 10, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.arResourceId, 0);
            _os.Write(this.spectrum2DResourceId, 1);
            _os.Write(this.type, 2);
            _os.Write(this.userId, 3);
            _os.Write(this.pid, 4);
            _os.Write(this.configs, 5);
            _os.Write(this.sAvatar, 6);
            _os.Write(this.tGiftComboInfo, 7);
            _os.Write(this.vDiyContent, 8);
            _os.Write(this.sPropName, 9);
            _os.Write(this.sNick, 10);
        }
    }
}
