/*
 * Response carrying a list of MAVRVideoInfo items at tag 0 and a numeric offset at tag 1,
 * serialized with JCE. WriteTo and ReadFrom must keep the same tag numbers for sender and receiver
 * to agree.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAVRGetVideoListRsp : JceStruct
    {
        public List<MAVRVideoInfo> tVideoList{ get; set; } 

        /// <summary>
        /// Zero until it is assigned or read from a stream that carries tag 1.
        /// </summary>
        public long offset{ get { return _offset; }  set { _offset = value;} }
        long _offset;


        public override void WriteTo(JceOutputStream _os)
        {
            
            _os.Write((object)tVideoList, 0);
            
            _os.Write(offset, 1);
        }

        /// <summary>
        /// Fields are read in ascending tag order, the same order WriteTo writes them.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            
            this.tVideoList = (List<MAVRVideoInfo>)_is.Read<List<MAVRVideoInfo>>((List<MAVRVideoInfo>)this.tVideoList, 0, false);
            
            this.offset = _is.Read(this.offset, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            
            _ds.Display<MAVRVideoInfo>(this.tVideoList, "tVideoList");
            
            _ds.Display(this.offset, "offset");
        }
    }
}
