/*
 * Stores a GUID string and a flag, and serializes them to and from Jce streams under tags 0 and 1.
 */
namespace VelreNex.Applet
{
    using Wup.Jce;

    public class CreateMMFArgs : Wup.Jce.JceStruct
    {
        public string sMmfGuid { get; set; } = "";

        public bool bUseNewMmfShare { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Tag 0 is read as optional, with the current value passed as the default.
            this.sMmfGuid = _is.Read(this.sMmfGuid, 0, false);
            // Tag 1 is read as required.
            this.bUseNewMmfShare = _is.Read(this.bUseNewMmfShare, 1, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMmfGuid, 0, false);
            _os.Write(this.bUseNewMmfShare, 1);
        }
    }
}
