using System.Collections.Generic;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Neither field has an initializer, so a message without tags 0 and 1 leaves both null.
    /// </summary>
    public class HYDownloadTaskFinished : Wup.Jce.JceStruct
    {
        public string sTaskId { get; set; }

        public string sPathFilename { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sPathFilename = _is.Read(sPathFilename, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, true);
            _os.Write(sPathFilename, 1, true);
        }
    }
}
