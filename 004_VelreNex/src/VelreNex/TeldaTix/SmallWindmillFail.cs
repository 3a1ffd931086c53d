/*
 * Jce message holding one Result flag at tag 0. It stays false unless a read of tag 0 returns
 * true.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class SmallWindmillFail : JceStruct
    {
        public bool Result { get; set; } = false;
        public override void ReadFrom(JceInputStream ins)
        {
            Result = ins.Read(Result, 0, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Result, 0);
        }
    }
}
