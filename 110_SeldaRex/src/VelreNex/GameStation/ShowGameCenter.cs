/*
 * Jce message with a single flag that defaults to true and is read and written at tag 0.
 */
using Wup.Jce;

namespace VelreNex.GameStation
{
    public class ShowGameCenter : JceStruct
    {
        public bool bShow { get; set; } = true;

        public override void ReadFrom(JceInputStream _is)
        {
            // The current value is passed as the default, so when tag 0 is absent the flag stays
            // true.
            bShow = _is.Read(bShow, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }
}
