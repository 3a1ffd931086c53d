using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Posted when the live room is left; bEnter false means no room stays open.
    /// </summary>
    public class LeaveRoom : JceStruct
    {
        public bool bEnter { get; set; } = false;

        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
        }
    }
}
