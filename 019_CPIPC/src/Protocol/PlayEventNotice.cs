/*
 * Jce struct with one int at tag 0 that starts at 1, so a fresh notice sends 1 and a read without
 * tag 0 keeps 1.
 */
namespace CP.IPC.Protocol
{
    public class PlayEventNotice : Wup.Jce.JceStruct
    {
        public int PlayEvent { get; set; } = 1;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(PlayEvent, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            PlayEvent = _is.Read(PlayEvent, 0, false);
        }
    }
}
