/*
 * Defines the ad request struct and its JCE encoding. WriteTo and ReadFrom move the same eleven
 * properties through tags 0 to 10 in ascending order, and Display lists them by name for
 * inspection. Each property must keep the same tag in both methods, or values read back into the
 * wrong property or are lost.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace AdxServer
{
    /// <summary>
    /// Ad request carrying the request id, impressions, app, client address, viewer, location,
    /// content, presenter, environment map and PC web device. UserId comes from the ZENTERIX
    /// namespace, which is why that using is present.
    /// </summary>
    public sealed class AdReq : JceStruct
    {
        /// <summary>
        /// rid, ip and info are the only properties with initializers, and each starts as an empty
        /// string.
        /// </summary>
        private string _rid = "";
        public string rid
        {
            get
            {
                return _rid;
            }

            set
            {
                _rid = value;
            }
        }

        /// <summary>
        /// imps and every other list, struct and map property here are auto-properties with no
        /// initializer, so they are null on a new AdReq until assigned or read.
        /// </summary>
        public List<Imp> imps
        {
            get;
            set;
        }

        public App app
        {
            get;
            set;
        }

        private string _ip = "";
        public string ip
        {
            get
            {
                return _ip;
            }

            set
            {
                _ip = value;
            }
        }

        private string _info = "";
        public string info
        {
            get
            {
                return _info;
            }

            set
            {
                _info = value;
            }
        }

        public UserId userId
        {
            get;
            set;
        }

        public Location location
        {
            get;
            set;
        }

        public Content content
        {
            get;
            set;
        }

        public Presenter presenter
        {
            get;
            set;
        }

        public Dictionary<string, string> env
        {
            get;
            set;
        }

        public PCWebDevice pcWebDevice
        {
            get;
            set;
        }

        /// <summary>
        /// Writes the properties under tags 0 to 10 with no gaps. The casts pick the JceStruct,
        /// IDictionary or object overload for nested values, and the three strings use the overload
        /// with a trailing true.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.rid, 0, true);
            _os.Write((object)imps, 1);
            _os.Write((JceStruct)this.app, 2);
            _os.Write(this.ip, 3, true);
            _os.Write(this.info, 4, true);
            _os.Write((JceStruct)this.userId, 5);
            _os.Write((JceStruct)this.location, 6);
            _os.Write((JceStruct)this.content, 7);
            _os.Write((JceStruct)this.presenter, 8);
            _os.Write((IDictionary)this.env, 9);
            _os.Write((JceStruct)this.pcWebDevice, 10);
        }

        /// <summary>
        /// Reads each tag with the required flag set to false, so a tag missing from the data keeps
        /// the property's current value. Nested results come back as object and are cast to the
        /// property's type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.rid = _is.Read(this.rid, 0, false);
            this.imps = (List<Imp>)_is.Read<List<Imp>>(this.imps, 1, false);
            this.app = (App)_is.Read<App>(this.app, 2, false);
            this.ip = _is.Read(this.ip, 3, false);
            this.info = _is.Read(this.info, 4, false);
            this.userId = (UserId)_is.Read<UserId>(this.userId, 5, false);
            this.location = (Location)_is.Read<Location>(this.location, 6, false);
            this.content = (Content)_is.Read<Content>(this.content, 7, false);
            this.presenter = (Presenter)_is.Read<Presenter>(this.presenter, 8, false);
            this.env = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.env, 9, false);
            this.pcWebDevice = (PCWebDevice)_is.Read<PCWebDevice>(this.pcWebDevice, 10, false);
        }

        /// <summary>
        /// Appends each property with a literal label to the StringBuilder at the given level,
        /// following tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.rid, "rid");
            _ds.Display(this.imps, "imps");
            _ds.Display(this.app, "app");
            _ds.Display(this.ip, "ip");
            _ds.Display(this.info, "info");
            _ds.Display(this.userId, "userId");
            _ds.Display(this.location, "location");
            _ds.Display(this.content, "content");
            _ds.Display(this.presenter, "presenter");
            _ds.Display(this.env, "env");
            _ds.Display(this.pcWebDevice, "pcWebDevice");
        }
    }
}
