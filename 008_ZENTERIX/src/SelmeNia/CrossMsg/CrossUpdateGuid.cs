/*
 * Internal Jce struct wrapping one string, sGuid, at tag 0. sGuid has no initializer, so it starts
 * null.
 */
namespace SelmeNia.CrossMsg
{
    using Wup.Jce;
    internal class CrossUpdateGuid : JceStruct
    {
        public string sGuid
        {
            get; set;
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
        }
    }
}
