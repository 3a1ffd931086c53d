/*
 * Carries one clicksource string through Jce at tag 0, so ReadFrom and WriteTo must keep that tag
 * in step.
 */
namespace VelreNex.WelriVo
{
    internal class OpenUserLevelWnd : Wup.Jce.JceStruct
    {
        private string _clicksource = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Passing the current value lets the empty default stand when tag 0 is absent.
            clicksource = _is.Read(clicksource, 0, false);
        }

        public string clicksource
        {
            get { return _clicksource; }
            set { _clicksource = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(clicksource, 0, false);
        }
    }
}
