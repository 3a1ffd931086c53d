/*
 * Request for a QR code URL, holding appId, appSign, wupData and an int type as JCE tags 0 to 3.
 * Each public property only reads and writes its own backing field. Display sends each value with
 * its name to a JceDisplayer over the given StringBuilder at the given indent level.
 */
using System.Text;
using Wup.Jce;
#nullable disable

namespace wup
{
    public sealed class GetQRCodeUrlReq : JceStruct
    {
        /// <summary>
        /// The string backing fields start as "", so the properties return "" rather than null
        /// until something is assigned.
        /// </summary>
        private string _appId = "";

        private string _appSign = "";

        private string _wupData = "";

        private int _type;

        public string appId
        {
            set
            {
                this._appId = value;
            }
            get
            {
                return this._appId;
            }
        }

        public string appSign
        {
            set
            {
                this._appSign = value;
            }
            get
            {
                return this._appSign;
            }
        }

        public string wupData
        {
            set
            {
                this._wupData = value;
            }
            get
            {
                return this._wupData;
            }
        }

        public int type
        {
            set
            {
                this._type = value;
            }
            get
            {
                return this._type;
            }
        }

        /// <summary>
        /// The three strings take tags 0 to 2 and type takes tag 3. ReadFrom reads the same tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(appId, 0, true);
            _os.Write(appSign, 1, true);
            _os.Write(wupData, 2, true);
            _os.Write(type, 3);
        }

        /// <summary>
        /// All four tags are read as not required, with the current property value passed in.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            appId = _is.Read(appId, 0, false);
            appSign = _is.Read(appSign, 1, false);
            wupData = _is.Read(wupData, 2, false);
            type = _is.Read(type, 3, false);
        }

        /// <summary>
        /// The fields are shown in tag order, each labelled with its property name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ods = new JceDisplayer(_os, _level);
            _ods.Display(appId, "appId");
            _ods.Display(appSign, "appSign");
            _ods.Display(wupData, "wupData");
            _ods.Display(type, "type");
        }

    }
}
