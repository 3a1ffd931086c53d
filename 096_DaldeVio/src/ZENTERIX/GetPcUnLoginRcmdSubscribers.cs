/*
 * Defines a request that carries only a UserId and a response that carries a list of
 * SubscriberStat. Each class writes, reads and displays its one field at Jce tag 0.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcUnLoginRcmdSubscribersReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// tId has no initializer, so it is null on a new request until assigned.
        /// </summary>
        public UserId tId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }
    }

    public sealed class GetPcUnLoginRcmdSubscribersRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// vSubscribers has no initializer, so it is null on a new response until assigned. WriteTo
        /// writes whatever the property holds at tag 0.
        /// </summary>
        public List<SubscriberStat> vSubscribers { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vSubscribers, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vSubscribers = _is.Read<List<SubscriberStat>>(this.vSubscribers, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vSubscribers, "vSubscribers");
        }
    }
}
