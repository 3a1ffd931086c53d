/*
 * One entry of a weekly ranking: a long id, a nickname, a logo string, two score fields, three int
 * levels and ranks, and a nested NobleLevelInfo. WriteTo writes the ten fields under tags 0
 * through 9, ReadFrom reads them back in the same order, and Display prints them with the static
 * labels. Every field except tNobleLevel has an initializer, so only that one is null on a new
 * instance.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup;

    public sealed class WeekRankItem : Wup.Jce.JceStruct
    {
        long _lUid = (long)0;

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        string _sNickName = "";

        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        /// <summary>
        /// iScore (int, tag 2) and lScore (long, tag 8) are separate fields; nothing in this class
        /// copies one into the other, so each must be set on its own.
        /// </summary>
        int _iScore = (int)0;

        public int iScore
        {
            get
            {
                return _iScore;
            }
            set
            {
                _iScore = value;
            }
        }

        int _iGuardLevel = (int)0;

        public int iGuardLevel
        {
            get
            {
                return _iGuardLevel;
            }
            set
            {
                _iGuardLevel = value;
            }
        }

        /// <summary>
        /// iNobleLevel is a plain int under tag 4, independent of the nested tNobleLevel under tag
        /// 9; the class keeps no link between them.
        /// </summary>
        int _iNobleLevel = (int)0;

        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                _iNobleLevel = value;
            }
        }

        string _sLogo = "";

        public string sLogo
        {
            get
            {
                return _sLogo;
            }
            set
            {
                _sLogo = value;
            }
        }

        int _iUserLevel = (int)0;

        public int iUserLevel
        {
            get
            {
                return _iUserLevel;
            }
            set
            {
                _iUserLevel = value;
            }
        }

        int _iRank = (int)0;

        public int iRank
        {
            get
            {
                return _iRank;
            }
            set
            {
                _iRank = value;
            }
        }

        long _lScore = (long)0;

        public long lScore
        {
            get
            {
                return _lScore;
            }
            set
            {
                _lScore = value;
            }
        }

        /// <summary>
        /// A nested struct with no initializer, null until a caller or ReadFrom assigns it.
        /// </summary>
        NobleLevelInfo _tNobleLevel;

        public NobleLevelInfo tNobleLevel
        {
            get
            {
                return _tNobleLevel;
            }
            set
            {
                _tNobleLevel = value;
            }
        }

        /// <summary>
        /// Writes tags 0 through 9 in order. The peer identifies fields only by these numbers, so
        /// they must stay as they are for existing data to decode.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1);
            _os.Write(iScore, 2);
            _os.Write(iGuardLevel, 3);
            _os.Write(iNobleLevel, 4);
            _os.Write(sLogo, 5);
            _os.Write(iUserLevel, 6);
            _os.Write(iRank, 7);
            _os.Write(lScore, 8);
            _os.Write(tNobleLevel, 9);
        }

        /// <summary>
        /// Display prints lUid under the string stored here rather than the property name.
        /// </summary>
        static string __STRING_lUid = "Uid";
        static string __STRING_sNickName = "sNickName";
        static string __STRING_iScore = "iScore";
        static string __STRING_iGuardLevel = "iGuardLevel";
        static string __STRING_iNobleLevel = "iNobleLevel";
        static string __STRING_sLogo = "sLogo";
        static string __STRING_iUserLevel = "iUserLevel";
        static string __STRING_iRank = "iRank";
        static string __STRING_lScore = "lScore";
        static string __STRING_tNobleLevel = "tNobleLevel";

        /// <summary>
        /// Reads the ten tags in the same order WriteTo writes them, casting each result to its
        /// property's type, with tNobleLevel read last as a nested struct.
        /// </summary>
        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = (long)_is.Read(lUid, 0, false);
            sNickName = (string)_is.Read(sNickName, 1, false);
            iScore = (int)_is.Read(iScore, 2, false);
            iGuardLevel = (int)_is.Read(iGuardLevel, 3, false);
            iNobleLevel = (int)_is.Read(iNobleLevel, 4, false);
            sLogo = (string)_is.Read(sLogo, 5, false);
            iUserLevel = (int)_is.Read(iUserLevel, 6, false);
            iRank = (int)_is.Read(iRank, 7, false);
            lScore = (long)_is.Read(lScore, 8, false);
            tNobleLevel = (NobleLevelInfo)_is.Read(tNobleLevel, 9, false);
        }

        /// <summary>
        /// Appends all ten fields to the caller's StringBuilder at the given indent level, in tag
        /// order.
        /// </summary>
        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, __STRING_lUid);
            _ds.Display(sNickName, __STRING_sNickName);
            _ds.Display(iScore, __STRING_iScore);
            _ds.Display(iGuardLevel, __STRING_iGuardLevel);
            _ds.Display(iNobleLevel, __STRING_iNobleLevel);
            _ds.Display(sLogo, __STRING_sLogo);
            _ds.Display(iUserLevel, __STRING_iUserLevel);
            _ds.Display(iRank, __STRING_iRank);
            _ds.Display(lScore, __STRING_lScore);
            _ds.Display(tNobleLevel, __STRING_tNobleLevel);
        }

    }
}
