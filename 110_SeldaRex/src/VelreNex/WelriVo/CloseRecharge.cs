/*
 * Jce message that stores, as an int at tag 1, where a recharge close came from. RechargeCloseFrom
 * numbers None as 0 and LivingRoom as 1.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public enum RechargeCloseFrom
    {
        None,
        LivingRoom
    }
    public class CloseRecharge : JceStruct
    {
        public int iCloseFrom { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCloseFrom = _is.Read(iCloseFrom, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCloseFrom, 1);
        }
    }
}
