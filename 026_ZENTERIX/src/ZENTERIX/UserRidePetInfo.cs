/*
 * Holds nine scalar fields about a ridden pet and moves them through the Jce tag-based wire
 * format. WriteTo emits each property under a fixed tag from 0 to 8. ReadFrom reads the same tags
 * back in the same order, and Display prints each value beside a label from the static name
 * strings. The three methods share only the backing fields, so a field added to one must be added
 * to all three under the same tag, or a round trip will drop it.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup;

    public sealed class UserRidePetInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Numeric fields start at zero and string fields at the empty string, so none of the nine
        /// fields starts as null on a new instance.
        /// </summary>
        long _lPetId = (long)0;

        public long lPetId
        {
            get
            {
                return _lPetId;
            }
            set
            {
                _lPetId = value;
            }
        }

        string _sPetName = "";

        public string sPetName
        {
            get
            {
                return _sPetName;
            }
            set
            {
                _sPetName = value;
            }
        }

        string _sPetAction = "";

        public string sPetAction
        {
            get
            {
                return _sPetAction;
            }
            set
            {
                _sPetAction = value;
            }
        }

        int _iPetFlag = (int)0;

        public int iPetFlag
        {
            get
            {
                return _iPetFlag;
            }
            set
            {
                _iPetFlag = value;
            }
        }

        int _iWeight = (int)0;

        public int iWeight
        {
            get
            {
                return _iWeight;
            }
            set
            {
                _iWeight = value;
            }
        }

        int _iRideFlag = (int)0;

        public int iRideFlag
        {
            get
            {
                return _iRideFlag;
            }
            set
            {
                _iRideFlag = value;
            }
        }

        /// <summary>
        /// lBeginTs and lEndTs travel as two independent longs under tags 6 and 7, and nothing in
        /// this class checks how the two values relate.
        /// </summary>
        long _lBeginTs = (long)0;

        public long lBeginTs
        {
            get
            {
                return _lBeginTs;
            }
            set
            {
                _lBeginTs = value;
            }
        }

        long _lEndTs = (long)0;

        public long lEndTs
        {
            get
            {
                return _lEndTs;
            }
            set
            {
                _lEndTs = value;
            }
        }

        int _iSourceType = (int)0;

        public int iSourceType
        {
            get
            {
                return _iSourceType;
            }
            set
            {
                _iSourceType = value;
            }
        }

        /// <summary>
        /// The tag numbers are the wire contract: a peer decoding this struct matches fields by
        /// tag, not by name. Renumbering any line breaks compatibility with existing data even if
        /// ReadFrom is changed to match.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPetId, 0);
            _os.Write(sPetName, 1);
            _os.Write(sPetAction, 2);
            _os.Write(iPetFlag, 3);
            _os.Write(iWeight, 4);
            _os.Write(iRideFlag, 5);
            _os.Write(lBeginTs, 6);
            _os.Write(lEndTs, 7);
            _os.Write(iSourceType, 8);
        }

        /// <summary>
        /// Labels used only by Display; being static, one copy is shared by every instance.
        /// </summary>
        static string __STRING_lPetId = "lPetId";
        static string __STRING_sPetName = "sPetName";
        static string __STRING_sPetAction = "sPetAction";
        static string __STRING_iPetFlag = "iPetFlag";
        static string __STRING_iWeight = "iWeight";
        static string __STRING_iRideFlag = "iRideFlag";
        static string __STRING_lBeginTs = "lBeginTs";
        static string __STRING_lEndTs = "lEndTs";
        static string __STRING_iSourceType = "iSourceType";

        /// <summary>
        /// Each call passes the property's current value with false as the required flag and casts
        /// the result back to the property's type, reading tag 0 into lPetId through tag 8 into
        /// iSourceType to mirror WriteTo.
        /// </summary>
        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPetId = (long)_is.Read(lPetId, 0, false);
            sPetName = (string)_is.Read(sPetName, 1, false);
            sPetAction = (string)_is.Read(sPetAction, 2, false);
            iPetFlag = (int)_is.Read(iPetFlag, 3, false);
            iWeight = (int)_is.Read(iWeight, 4, false);
            iRideFlag = (int)_is.Read(iRideFlag, 5, false);
            lBeginTs = (long)_is.Read(lBeginTs, 6, false);
            lEndTs = (long)_is.Read(lEndTs, 7, false);
            iSourceType = (int)_is.Read(iSourceType, 8, false);
        }

        /// <summary>
        /// Wraps the caller's StringBuilder in a JceDisplayer at the given indent level and appends
        /// the fields in tag order, so the text output follows the wire layout.
        /// </summary>
        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lPetId, __STRING_lPetId);
            _ds.Display(sPetName, __STRING_sPetName);
            _ds.Display(sPetAction, __STRING_sPetAction);
            _ds.Display(iPetFlag, __STRING_iPetFlag);
            _ds.Display(iWeight, __STRING_iWeight);
            _ds.Display(iRideFlag, __STRING_iRideFlag);
            _ds.Display(lBeginTs, __STRING_lBeginTs);
            _ds.Display(lEndTs, __STRING_lEndTs);
            _ds.Display(iSourceType, __STRING_iSourceType);
        }

    }
}
