/*
 * Message struct that MovieHubVM posts on the message bus when a movie is played, with the
 * presenter uid at tag 0 and the movie name at tag 1.
 */
namespace NORVETOR.WatchWithChattingComponent.Taf.InterCommunicate
{
    using Wup.Jce;

    public class StartWatching : JceStruct
    {
        public long lPresenterUid { get; set; }
        public string sMovieName { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(sMovieName, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            sMovieName = _is.Read(sMovieName, 1, false);
        }
    }
}
