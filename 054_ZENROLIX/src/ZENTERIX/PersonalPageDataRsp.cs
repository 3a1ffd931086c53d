/*
 * Bundles the data for a personal page: a UserProfile, lists of viewed games, presenters and
 * videos, a live flag with a GameLiveInfo, two subscription flags, a PersonPrivacy and a video
 * count. WriteTo writes the nested structs and lists as Jce fields under tags 0, 1 and 3 to 10.
 * ReadFrom reads them in the same ascending order. Tag 2 is not used, so the numbering has a gap.
 * The three flags start true, and every reference-typed member starts null.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PersonalPageDataRsp : JceStruct
    {
        /// <summary>
        /// These flags start true, so a stream that omits tag 3, 5 or 6 leaves the matching flag
        /// true rather than false.
        /// </summary>
        private bool _bLiving = true;
        private bool _bSubscribedFrom = true;
        private bool _bSubscribedTo = true;
        private int _iTotalVideos;

        public UserProfile tUserProfile { get; set; }

        public List<GameBaseInfo> vViewedGames { get; set; }

        public bool bLiving
        {
            get { return _bLiving; }
            set { _bLiving = value; }
        }

        public GameLiveInfo tLive { get; set; }

        public bool bSubscribedFrom
        {
            get { return _bSubscribedFrom; }
            set { _bSubscribedFrom = value; }
        }

        public bool bSubscribedTo
        {
            get { return _bSubscribedTo; }
            set { _bSubscribedTo = value; }
        }

        public List<PresenterActivityEx> vViewedPresetners { get; set; }

        public PersonPrivacy tPrivacy { get; set; }

        public int iTotalVideos
        {
            get { return _iTotalVideos; }
            set { _iTotalVideos = value; }
        }

        public List<VideoInfo> vVideos { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tUserProfile, 0);
            _os.Write((object)vViewedGames, 1);
            // The tags jump from 1 to 3 here. A field added at tag 2 must use that tag in both
            // WriteTo and ReadFrom and keep the ascending order.
            _os.Write(bLiving, 3);
            _os.Write((JceStruct)tLive, 4);
            _os.Write(bSubscribedFrom, 5);
            _os.Write(bSubscribedTo, 6);
            _os.Write((object)vViewedPresetners, 7);
            _os.Write((JceStruct)tPrivacy, 8);
            _os.Write(iTotalVideos, 9);
            _os.Write((object)vVideos, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserProfile = (UserProfile)_is.Read<UserProfile>(tUserProfile, 0, false);
            // Each list read passes in the current list as the fallback. On a new instance, an
            // absent tag therefore leaves the list null rather than empty.
            vViewedGames = (List<GameBaseInfo>)_is.Read<List<GameBaseInfo>>(vViewedGames, 1, false);
            bLiving = _is.Read(bLiving, 3, false);
            tLive = (GameLiveInfo)_is.Read<GameLiveInfo>(tLive, 4, false);
            bSubscribedFrom = _is.Read(bSubscribedFrom, 5, false);
            bSubscribedTo = _is.Read(bSubscribedTo, 6, false);
            vViewedPresetners = (List<PresenterActivityEx>)_is.Read<List<PresenterActivityEx>>(vViewedPresetners, 7, false);
            // The nested PersonPrivacy keeps its own defaults of 1 only if an instance already
            // exists before reading. When tPrivacy is null and tag 8 is absent, it stays null.
            tPrivacy = (PersonPrivacy)_is.Read<PersonPrivacy>(tPrivacy, 8, false);
            iTotalVideos = _is.Read(iTotalVideos, 9, false);
            vVideos = (List<VideoInfo>)_is.Read<List<VideoInfo>>(vVideos, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserProfile>(tUserProfile, "tUserProfile");
            displayer.Display<GameBaseInfo>(vViewedGames, "vViewedGames");
            displayer.Display(bLiving, "bLiving");
            displayer.Display<GameLiveInfo>(tLive, "tLive");
            displayer.Display(bSubscribedFrom, "bSubscribedFrom");
            displayer.Display(bSubscribedTo, "bSubscribedTo");
            displayer.Display<PresenterActivityEx>(vViewedPresetners, "vViewedPresetners");
            displayer.Display<PersonPrivacy>(tPrivacy, "tPrivacy");
            displayer.Display(iTotalVideos, "iTotalVideos");
            displayer.Display<VideoInfo>(vVideos, "vVideos");
        }
    }
}
