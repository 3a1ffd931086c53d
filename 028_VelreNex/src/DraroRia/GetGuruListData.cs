using Wup.Jce;

namespace VelreNex.DraroRia
{
    /// <summary>
    /// Asks the order module for the guru list of a game and tag (the live page's accompany tag).
    /// </summary>
    public class GetGuruListData : JceStruct
    {
        public int gameid { get; set; }
        public string tag { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            gameid = _is.Read(gameid, 0, false);
            tag = _is.Read(tag, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameid, 0);
            _os.Write(tag, 1);
        }
    }
}
