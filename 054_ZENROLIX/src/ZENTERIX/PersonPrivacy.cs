/*
 * Holds eight integer privacy settings for a user's profile and serializes them as Jce ints under
 * tags 0 to 7, reading them back in the same order. Every backing field starts at 1. As a result,
 * both a new instance and any setting whose tag is missing from the incoming stream carry 1 rather
 * than 0. PersonalPageDataRsp embeds this struct under its tag 8, so its layout is also part of
 * that response.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PersonPrivacy : JceStruct
    {
        /// <summary>
        /// The starting value of 1 matters because ReadFrom passes the current value as the
        /// fallback. For example, a stream containing only tag 0 with value 0 yields iAllAuth 0,
        /// while the other seven settings stay 1.
        /// </summary>
        private int _iAllAuth = 1;
        private int _iFavorPresenterAuth = 1;
        private int _iSubscribeListAuth = 1;
        private int _iFavorPresenterAuthDetail = 1;
        private int _iSubscribeFromListAuth = 1;
        private int _iFansWeekRankListAuth = 1;
        private int _iFansBadgeListAuth = 1;
        private int _iMyVideoListAuth = 1;

        public int iAllAuth
        {
            get { return _iAllAuth; }
            set { _iAllAuth = value; }
        }

        public int iFavorPresenterAuth
        {
            get { return _iFavorPresenterAuth; }
            set { _iFavorPresenterAuth = value; }
        }

        public int iSubscribeListAuth
        {
            get { return _iSubscribeListAuth; }
            set { _iSubscribeListAuth = value; }
        }

        public int iFavorPresenterAuthDetail
        {
            get { return _iFavorPresenterAuthDetail; }
            set { _iFavorPresenterAuthDetail = value; }
        }

        public int iSubscribeFromListAuth
        {
            get { return _iSubscribeFromListAuth; }
            set { _iSubscribeFromListAuth = value; }
        }

        public int iFansWeekRankListAuth
        {
            get { return _iFansWeekRankListAuth; }
            set { _iFansWeekRankListAuth = value; }
        }

        public int iFansBadgeListAuth
        {
            get { return _iFansBadgeListAuth; }
            set { _iFansBadgeListAuth = value; }
        }

        public int iMyVideoListAuth
        {
            get { return _iMyVideoListAuth; }
            set { _iMyVideoListAuth = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The write order matches tag numbers 0 to 7. ReadFrom reads in the same order, so any
            // new setting needs the next free tag, 8, in both methods.
            _os.Write(iAllAuth, 0);
            _os.Write(iFavorPresenterAuth, 1);
            _os.Write(iSubscribeListAuth, 2);
            _os.Write(iFavorPresenterAuthDetail, 3);
            _os.Write(iSubscribeFromListAuth, 4);
            _os.Write(iFansWeekRankListAuth, 5);
            _os.Write(iFansBadgeListAuth, 6);
            _os.Write(iMyVideoListAuth, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reading into an existing instance overwrites only the settings present in the
            // stream. Reusing an instance therefore keeps its earlier values for every absent tag,
            // not the default of 1.
            iAllAuth = _is.Read(iAllAuth, 0, false);
            iFavorPresenterAuth = _is.Read(iFavorPresenterAuth, 1, false);
            iSubscribeListAuth = _is.Read(iSubscribeListAuth, 2, false);
            iFavorPresenterAuthDetail = _is.Read(iFavorPresenterAuthDetail, 3, false);
            iSubscribeFromListAuth = _is.Read(iSubscribeFromListAuth, 4, false);
            iFansWeekRankListAuth = _is.Read(iFansWeekRankListAuth, 5, false);
            iFansBadgeListAuth = _is.Read(iFansBadgeListAuth, 6, false);
            iMyVideoListAuth = _is.Read(iMyVideoListAuth, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(iAllAuth, "iAllAuth");
            displayer.Display(iFavorPresenterAuth, "iFavorPresenterAuth");
            displayer.Display(iSubscribeListAuth, "iSubscribeListAuth");
            displayer.Display(iFavorPresenterAuthDetail, "iFavorPresenterAuthDetail");
            displayer.Display(iSubscribeFromListAuth, "iSubscribeFromListAuth");
            displayer.Display(iFansWeekRankListAuth, "iFansWeekRankListAuth");
            displayer.Display(iFansBadgeListAuth, "iFansBadgeListAuth");
            displayer.Display(iMyVideoListAuth, "iMyVideoListAuth");
        }
    }
}
