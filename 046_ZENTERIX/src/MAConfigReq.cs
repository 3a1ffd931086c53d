/*
 * Carries only a UserId at tag 0. It is written, read through the generic Read<UserId> overload
 * and printed under the name tId.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MAConfigReq : JceStruct
    {

        public MAConfigReq()
        {
        }

        /// <summary>
        /// tId has no initializer and stays null until it is assigned or read.
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)(_is.Read<UserId>(this.tId, 0, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }

    }
}
