using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Push 8007: the presenters now on the live list of a channel, in order.
    /// </summary>
    public sealed class PresenterListChangeNotice : JceStruct
    {
        public List<UserProfile> vUserProfile
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vUserProfile, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vUserProfile = (List<UserProfile>)_is.Read(vUserProfile, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vUserProfile, "vUserProfile");
        }
    }
}
