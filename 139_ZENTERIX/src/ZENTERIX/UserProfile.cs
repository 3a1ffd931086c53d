using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A user's profile with its presenter part.
    /// </summary>
    public sealed partial class UserProfile : JceStruct
    {
        public UserBase tUserBase
        {
            get; set;
        }

        public PresenterBase tPresenterBase
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserBase, 0);
            _os.Write(tPresenterBase, 1);
            _os.Write(tRecentLive, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserBase = (UserBase)_is.Read(tUserBase, 0, false);
            tPresenterBase = (PresenterBase)_is.Read(tPresenterBase, 1, false);
            tRecentLive = (GameLiveInfo)_is.Read(tRecentLive, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserBase, "tUserBase");
            _ds.Display(tPresenterBase, "tPresenterBase");
            _ds.Display(tRecentLive, "tRecentLive");
        }
    }
}
