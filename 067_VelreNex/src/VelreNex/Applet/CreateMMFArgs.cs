/*
 * Jce message that carries a memory-mapped share guid at tag 0 and a bool flag at tag 1.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class CreateMMFArgs : JceStruct
    {
        public string sMmfGuid { get; set; } = "";
        public bool bUseNewMmfShare { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sMmfGuid = _is.Read(sMmfGuid, 0, false);
            // Unlike tag 0, tag 1 is read as required, so the flag does not fall back to its
            // current value.
            bUseNewMmfShare = _is.Read(bUseNewMmfShare, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMmfGuid, 0,true);
            _os.Write(bUseNewMmfShare, 1);
        }
    }
}
