/*
 * Carries one file path string as JCE tag 0. It defaults to empty, so a missing tag yields ""
 * rather than null.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    class UpdateDiscoBackground : JceStruct
    {
        public string sFilePath { get; set; } = string.Empty;

        public override void ReadFrom(JceInputStream _is)
        {
            sFilePath = _is.Read(sFilePath, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sFilePath, 0, true);
        }
    }
}
