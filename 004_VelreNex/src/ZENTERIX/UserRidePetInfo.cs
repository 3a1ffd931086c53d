/*
 * Holds nine fields, three longs, two strings and four ints, and serializes them under Jce tags 0
 * through 8. WriteTo, ReadFrom and Display go through the fields in the same tag order, so a new
 * field needs a new tag in all three methods. The two strings start out empty instead of null,
 * while the numeric fields start at zero.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserRidePetInfo : JceStruct
    {
        private long _lPetId;
        /// <summary>
        /// The empty-string defaults give Read a string to return when tag 1 or tag 2 is missing
        /// from the input.
        /// </summary>
        private string _sPetName = "";
        private string _sPetAction = "";
        private int _iPetFlag;
        private int _iWeight;
        private int _iRideFlag;
        /// <summary>
        /// Tags 6 and 7 carry these two longs independently, and the class enforces no relation
        /// between them.
        /// </summary>
        private long _lBeginTs;
        private long _lEndTs;
        private int _iSourceType;

        public long lPetId
        {
            set => _lPetId = value;
            get => _lPetId;
        }

        public string sPetName
        {
            set => _sPetName = value;
            get => _sPetName;
        }

        public string sPetAction
        {
            set => _sPetAction = value;
            get => _sPetAction;
        }

        public int iPetFlag
        {
            set => _iPetFlag = value;
            get => _iPetFlag;
        }

        public int iWeight
        {
            set => _iWeight = value;
            get => _iWeight;
        }

        public int iRideFlag
        {
            set => _iRideFlag = value;
            get => _iRideFlag;
        }

        public long lBeginTs
        {
            set => _lBeginTs = value;
            get => _lBeginTs;
        }

        public long lEndTs
        {
            set => _lEndTs = value;
            get => _lEndTs;
        }

        public int iSourceType
        {
            set => _iSourceType = value;
            get => _iSourceType;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPetId, 0);
            // The strings sit at tags 1 and 2, between the numeric fields, so the tag number and
            // not the type decides their place in the stream.
            _os.Write(sPetName, 1, true);
            _os.Write(sPetAction, 2, true);
            _os.Write(iPetFlag, 3);
            _os.Write(iWeight, 4);
            _os.Write(iRideFlag, 5);
            _os.Write(lBeginTs, 6);
            _os.Write(lEndTs, 7);
            _os.Write(iSourceType, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read passes false, which makes every tag optional. A stream that stops after,
            // say, tag 4 leaves tags 5 to 8 at their current values.
            lPetId = _is.Read(lPetId, 0, false);
            sPetName = _is.Read(sPetName, 1, false);
            sPetAction = _is.Read(sPetAction, 2, false);
            iPetFlag = _is.Read(iPetFlag, 3, false);
            iWeight = _is.Read(iWeight, 4, false);
            iRideFlag = _is.Read(iRideFlag, 5, false);
            lBeginTs = _is.Read(lBeginTs, 6, false);
            lEndTs = _is.Read(lEndTs, 7, false);
            iSourceType = _is.Read(iSourceType, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Display prints the fields in tag order, labelled with the property names, at the
            // depth given by _level.
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPetId, "lPetId");
            _ds.Display(sPetName, "sPetName");
            _ds.Display(sPetAction, "sPetAction");
            _ds.Display(iPetFlag, "iPetFlag");
            _ds.Display(iWeight, "iWeight");
            _ds.Display(iRideFlag, "iRideFlag");
            _ds.Display(lBeginTs, "lBeginTs");
            _ds.Display(lEndTs, "lEndTs");
            _ds.Display(iSourceType, "iSourceType");
        }
    }
}
