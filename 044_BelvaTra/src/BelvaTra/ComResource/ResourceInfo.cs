/*
 * Defines the Jce-serializable shapes behind the resource catalog. ResourceItem is one resource id
 * with raw bytes. ResourceInfo bundles the per-type catalog, version map and type map that
 * ComResourceHelper stores on disk. ResourceNotice carries a type map, a version map and a request
 * type. Each ReadFrom and WriteTo pair uses tags 0, 1 and 2 for the same fields, because the Jce
 * encoding identifies fields by tag.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Wup.Jce;

namespace BelvaTra.ComResource
{
    /// <summary>
    /// sId is written with the required flag set, while vData is written without it.
    /// </summary>
    public class ResourceItem : JceStruct
    {
        public string sId { get; set; } = "";
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current sId is passed as the default, so it stays "" when tag 0 is absent.
            sId = _is.Read(sId, 0, false);
            // vData has no initializer, so it stays null when tag 1 is absent.
            vData = (List<byte>)_is.Read(vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(vData, 1);
        }
    }

    public class ResourceInfo : JceStruct
    {
        public Dictionary<int, ConcurrentDictionary<string, ResourceItem>> mapResourceItemInfo { get; set; }
            = new Dictionary<int, ConcurrentDictionary<string, ResourceItem>>();
        public Dictionary<int, string> mapBizVersion { get; set; } = new Dictionary<int, string>();
        /// <summary>
        /// ComResourceHelper never fills this, so it is saved as an empty map.
        /// </summary>
        public Dictionary<int, int> vResourceType { get; set; } = new Dictionary<int, int>();

        public override void ReadFrom(JceInputStream _is)
        {
            mapResourceItemInfo = (Dictionary<int, ConcurrentDictionary<string, ResourceItem>>)_is.Read(
                mapResourceItemInfo,
                0,
                false
            );
            mapBizVersion = (Dictionary<int, string>)_is.Read(mapBizVersion, 1, false);
            vResourceType = (Dictionary<int, int>)_is.Read(vResourceType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers must match ReadFrom: 0 catalog, 1 versions, 2 types.
            _os.Write((IDictionary)mapResourceItemInfo, 0);
            _os.write<int, string>(mapBizVersion, 1);
            _os.write<int, int>(vResourceType, 2);
        }
    }

    public class ResourceNotice : JceStruct
    {
        public Dictionary<int, int> vResourceType { get; set; } = new Dictionary<int, int>();
        public Dictionary<int, string> mapBizVersion { get; set; } = new Dictionary<int, string>();
        /// <summary>
        /// The value -1 remains when tag 2 is missing from the input.
        /// </summary>
        public int ReqType { get; set; } = -1;
        public override void ReadFrom(JceInputStream _is)
        {
            vResourceType = (Dictionary<int, int>)_is.Read(vResourceType, 0, false);
            mapBizVersion = (Dictionary<int, string>)_is.Read(mapBizVersion, 1, false);
            ReqType = (int)_is.Read(ReqType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((IDictionary)vResourceType, 0);
            _os.Write((IDictionary)mapBizVersion, 1);
            _os.Write(ReqType, 2);
        }
    }
}
