/*
 * Carries a long id and a subscription flag through Jce serialization, writing them under tags 0
 * and 1 and reading them back under the same tags, both as not required.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 订阅主播
    /// </summary>
    public class UpdateSubscribe : JceStruct
    {
        public long lPid { get; set; }

        public bool bSubscribed { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bSubscribed = _is.Read(bSubscribed, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bSubscribed, 1);
        }
    }
}
