/*
 * Carries one long value, written and read at tag 0 through the Jce streams.
 */
using Wup.Jce;
namespace VelreNex.WelriVo
{
    internal class ShowWeekStar : JceStruct
    {
        public long lPid{get;set;}
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag 0 must match the tag that ReadFrom reads, or the value is lost on the round
            // trip.
            _os.Write(this.lPid, 0);
        }
    }
}
