/*
 * Carries a gift notice as a Jce struct with eleven fields on tags 0 to 10. ReadFrom and WriteTo
 * walk the fields in the same order with the same tag numbers, so an object written by WriteTo and
 * read back by ReadFrom gets each field back. Every tag is read as optional, and the field's
 * current value is passed in as the fallback.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
    public class UnityGiftNotice : JceStruct
    {
        public int arResourceId { get; set; }
        public int spectrum2DResourceId { get; set; }
        public int type { get; set; }
        public string userId { get; set; } = "";
        public long pid { get; set; }
        public Dictionary<string, string> configs { get; set; } = new Dictionary<string, string>();
        public string sAvatar { get; set; } = "";
        public GiftComboInfo tGiftComboInfo { get; set; }
        public List<DiyContent> vDiyContent { get; set; }
        public string sPropName { get; set; } = "";
        public string sNick { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            arResourceId = _is.Read(arResourceId, 0, false);
            spectrum2DResourceId = _is.Read(spectrum2DResourceId, 1, false);
            type = _is.Read(type, 2, false);
            userId = _is.Read(userId, 3, false);
            pid = _is.Read(pid, 4, false);
            // Map, list and struct reads return object, so each result is cast back; the current
            // value passed in serves as the template for that read.
            configs = (Dictionary<string, string>)_is.Read(configs, 5, false);
            sAvatar = _is.Read(sAvatar, 6, false);
            tGiftComboInfo = (GiftComboInfo)_is.Read(tGiftComboInfo, 7, false);
            vDiyContent = (List<DiyContent>)_is.Read(vDiyContent, 8, false);
            sPropName = _is.Read(sPropName, 9, false);
            sNick = _is.Read(sNick, 10, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(arResourceId, 0);
            _os.Write(spectrum2DResourceId, 1);
            _os.Write(type, 2);
            _os.Write(userId, 3);
            _os.Write(pid, 4);
            _os.Write(configs, 5);
            _os.Write(sAvatar, 6);
            _os.Write(tGiftComboInfo, 7);
            _os.Write(vDiyContent, 8);
            _os.Write(sPropName, 9);
            _os.Write(sNick, 10);
        }
    }
}
