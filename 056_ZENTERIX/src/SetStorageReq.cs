/*
 * Request that carries a UserId, appId, extUuid, a long pid and a dataKey/dataValue string pair in
 * the Wup.Jce tagged format. WriteTo writes the six properties on tags 0 to 5, and ReadFrom reads
 * those tags back as optional values that keep the current property when a tag is absent. Display
 * lists the six properties by name.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class SetStorageReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public string appId
        {
           get
           {
               return _appId;
           }
           set
           {
               _appId = value;
           }

        }
        private string _appId = "";

        public string extUuid
        {
           get
           {
               return _extUuid;
           }
           set
           {
               _extUuid = value;
           }

        }
        private string _extUuid = "";

        public long pid
        {
           get
           {
               return _pid;
           }
           set
           {
               _pid = value;
           }

        }
        private long _pid = 0;

        public string dataKey
        {
           get
           {
               return _dataKey;
           }
           set
           {
               _dataKey = value;
           }

        }
        /// <summary>
        /// dataKey and dataValue are plain strings on tags 4 and 5, and both start empty. No code
        /// in this class checks that the key is non-empty or limits the value's length.
        /// </summary>
        private string _dataKey = "";

        public string dataValue
        {
           get
           {
               return _dataValue;
           }
           set
           {
               _dataValue = value;
           }

        }
        private string _dataValue = "";

        /// <summary>
        /// Tag order must stay identical to ReadFrom. For example, moving dataValue to tag 4 would
        /// make a reader built from this class load the value into dataKey.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(appId, 1);
            _os.Write(extUuid, 2);
            _os.Write(pid, 3);
            _os.Write(dataKey, 4);
            _os.Write(dataValue, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // tId is a nested struct, so the result is cast back to UserId. With required set to
            // false, a missing tag 0 leaves tId as it was, which is null on a new object.
            tId = (UserId)_is.Read(tId, 0, false);
            appId = _is.Read(appId, 1, false);
            extUuid = _is.Read(extUuid, 2, false);
            pid = _is.Read(pid, 3, false);
            dataKey = _is.Read(dataKey, 4, false);
            dataValue = _is.Read(dataValue, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(appId, "appId");
            _ds.Display(extUuid, "extUuid");
            _ds.Display(pid, "pid");
            _ds.Display(dataKey, "dataKey");
            _ds.Display(dataValue, "dataValue");
        }

    }

}
