/*
 * Same one-field layout as CloseInnerApplet: a GUID string at tag 0, empty by default, written and
 * read under that tag.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class OnCloseInnerApplet : JceStruct
    {
        public string innerGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(innerGuid, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            innerGuid = _is.Read(innerGuid, 0, false);
        }
    }
}
