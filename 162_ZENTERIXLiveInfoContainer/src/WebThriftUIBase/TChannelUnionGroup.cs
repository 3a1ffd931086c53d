/*
 * A Jce struct for a channel union group with an id, name, type, creation time and list of channel
 * ids at tags 0 to 4. WriteTo, ReadFrom and Display handle the fields in that same order.
 * GetGroupInfoByChannelIdRsp nests it at tag 1.
 */
namespace WebThriftUIBase
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class TChannelUnionGroup : JceStruct
    {
        /// <summary>
        /// The scalar fields start at 0 and the name at a non-null string, so they have defined
        /// values even when a stream omits their tags.
        /// </summary>
        int _iId = 0;
        string _sName = "";
        int _iType = 0;
        int _iCreateTime = 0;

        public int iId
        {
            get { return _iId; }
            set { _iId = value; }
        }

        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        public int iCreateTime
        {
            get { return _iCreateTime; }
            set { _iCreateTime = value; }
        }

        /// <summary>
        /// No initializer, unlike the scalar fields, so this is null until it is assigned or read.
        /// </summary>
        public List<long> vChannelIds { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iId, 0);
            // Only the string write passes an extra false argument; the other fields use the
            // two-argument overloads.
            _os.Write(sName, 1, false);
            _os.Write(iType, 2);
            _os.Write(iCreateTime, 3);
            _os.Write((object)vChannelIds, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iId = _is.Read(iId, 0, false);
            sName = _is.Read(sName, 1, false);
            iType = _is.Read(iType, 2, false);
            iCreateTime = _is.Read(iCreateTime, 3, false);
            // Passing the current list as the default means a missing tag 4 leaves it as it was,
            // which is null on a fresh instance.
            vChannelIds = (List<long>)_is.Read<List<long>>(vChannelIds, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iId, "iId");
            _ds.Display(sName, "sName");
            _ds.Display(iType, "iType");
            _ds.Display(iCreateTime, "iCreateTime");
            _ds.Display<long>(vChannelIds, "vChannelIds");
        }
    }
}
