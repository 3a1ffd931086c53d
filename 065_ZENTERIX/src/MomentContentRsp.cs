/*
 * Response wrapping one moment, its vote data and a list of verified identities, under Jce tags 0,
 * 1 and 2. All three members are reference types with no initializer, so they start null.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 小视频响应接口
    /// </summary>
    public sealed class MomentContentRsp : JceStruct
    {
        public MomentInfo tMoment { get; set; }

        public MomentVoteInfo tVote { get; set; }

        public List<VerifiedIdentity> vVerifiedIdentity { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tMoment, 0);
            _os.Write(tVote, 1);
            _os.Write(vVerifiedIdentity, 2);
        }

        /// <summary>
        /// Each result is cast from the reader's return value to its declared type, so a stream
        /// holding another type at one of these tags throws on the cast.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tMoment = (MomentInfo)_is.Read(this.tMoment, 0, false);
            tVote = (MomentVoteInfo)_is.Read(this.tVote, 1, false);
            vVerifiedIdentity = (List<VerifiedIdentity>)_is.Read(this.vVerifiedIdentity, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tMoment, "tMoment");
            _ds.Display(this.tVote, "tVote");
            _ds.Display(this.vVerifiedIdentity, "vVerifiedIdentity");
        }
    }
}
