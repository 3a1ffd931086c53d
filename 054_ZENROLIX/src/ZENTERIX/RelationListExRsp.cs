/*
 * A response struct holding a list of RelationItem under tag 0, a map from long keys to
 * UserProfile under tag 1, and an int iHasMore under tag 2. Both collections start null, and
 * iHasMore starts at 0. ReadFrom casts the generic results back to the concrete List and
 * Dictionary types.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RelationListExRsp : JceStruct
    {
        private int _iHasMore;

        public List<RelationItem> vItems { get; set; }

        public Dictionary<long, UserProfile> mUserProfile { get; set; }

        public int iHasMore
        {
            get { return _iHasMore; }
            set { _iHasMore = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vItems, 0);
            // The cast to IDictionary makes C# pick the dictionary overload of Write for the map.
            _os.Write((IDictionary)mUserProfile, 1);
            _os.Write(iHasMore, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vItems = (List<RelationItem>)_is.Read<List<RelationItem>>(vItems, 0, false);
            mUserProfile = (Dictionary<long, UserProfile>)_is.Read<Dictionary<long, UserProfile>>(mUserProfile, 1, false);
            iHasMore = _is.Read(iHasMore, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<RelationItem>(vItems, "vItems");
            displayer.Display<long, UserProfile>(mUserProfile, "mUserProfile");
            displayer.Display(iHasMore, "iHasMore");
        }
    }
}
