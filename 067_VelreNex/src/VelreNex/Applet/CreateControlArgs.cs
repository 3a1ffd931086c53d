/*
 * Jce message that describes a control to create: an int type, a layer, a level, an inner guid
 * string and a CefSharp flag.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class CreateControlArgs : JceStruct
    {
        public int iType { get; set; } = 1;
        public string innerGuid { get; set; } = "";
        public int iLayer { get; set; }
        public int iLevel { get; set; }
        public bool isCefSharp { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tags do not follow declaration order: innerGuid sits at tag 3 after the two ints,
            // and WriteTo uses the same numbering, so both methods must change together. A missing
            // tag 0 leaves iType at its default of 1.
            iType = _is.Read(iType, 0, false);
            iLayer = _is.Read(iLayer, 1, false);
            iLevel = _is.Read(iLevel, 2, false);
            innerGuid = _is.Read(innerGuid, 3, false);
            isCefSharp = _is.Read(isCefSharp, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(iLayer, 1);
            _os.Write(iLevel, 2);
            _os.Write(innerGuid, 3, true);
            _os.Write(isCefSharp, 4);
        }
    }
}
