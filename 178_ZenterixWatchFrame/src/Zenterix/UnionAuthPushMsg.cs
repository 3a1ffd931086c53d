using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Push 10220054: asks the viewer to check the account at authUrl. Tags follow the order the watch frame reads them in.
    /// </summary>
    public sealed class UnionAuthPushMsg : JceStruct
    {
        public int version { get; set; }

        public string authUrl { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(version, 0);
            _os.Write(authUrl, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            version = _is.Read(version, 0, false);
            authUrl = _is.Read(authUrl, 1, false);
        }
    }
}
