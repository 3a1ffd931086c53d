/*
 * Wraps a list of MatchVideoInfo at tag 0 and an int at tag 1 as a Jce struct. It is the value
 * MatchScheduleInfo nests at its tag 17.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace LiveMatch
{
    public sealed class RecommendMatchVideoInfo : Wup.Jce.JceStruct 
    {
        public List<MatchVideoInfo> vRecommendVideo
        {
            get;
            set;
        }
        /// <summary>
        /// iTotal is serialized on its own. Nothing here sets it from vRecommendVideo.Count, so the
        /// two can differ.
        /// </summary>
        private int _iTotal;
        public int iTotal
        {
            get
            {
                return this._iTotal;
            }
            set
            {
                this._iTotal = value;
            }
        }
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this.vRecommendVideo, 0);
            _os.Write(this._iTotal, 1);
        }
        
        public override void ReadFrom(JceInputStream _is) 
        {
            // The list is null on a new instance, and it stays null after the cast if Read returns
            // null.
            this.vRecommendVideo = (List<MatchVideoInfo>)(object)_is.Read(this.vRecommendVideo, 0, false);
            this._iTotal = _is.Read(this._iTotal, 1, false);
        }
        
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vRecommendVideo, "vRecommendVideo");
            _ds.Display(this._iTotal, "iTotal");
        }
    }
}
