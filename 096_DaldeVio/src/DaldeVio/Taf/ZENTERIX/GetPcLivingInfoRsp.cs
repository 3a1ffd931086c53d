/*
 * Jce-serializable response carrying a GetLivingInfoRsp, a template number, a list of
 * PcLiveRoomSubTab entries and a focus tab type at tags 0 to 3. WriteTo and ReadFrom use the same
 * tag for each field. Adding a field therefore means giving it an unused tag in both methods and
 * listing it in Display.
 */
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;

namespace DaldeVio.Taf.ZENTERIX
{
    public sealed class GetPcLivingInfoRsp : JceStruct
    {
        public GetLivingInfoRsp tLivingInfoRsp { get; set; }

        private int _iPcTemplate = 0;
        public int iPcTemplate
        {
            get { return this._iPcTemplate; }
            set { this._iPcTemplate = value; }
        }

        public List<PcLiveRoomSubTab>  vSubTab { get; set; }

        private int _iFocusTabType = 0;
        public int iFocusTabType
        {
            get { return this._iFocusTabType; }
            set { this._iFocusTabType = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tLivingInfoRsp, 0);
            _os.Write(this.iPcTemplate, 1);
            _os.Write(this.vSubTab, 2);
            _os.Write(this.iFocusTabType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All four fields are read as not required; each Read gets the field's current value,
            // and its result is cast or assigned back to that field.
            this.tLivingInfoRsp = (GetLivingInfoRsp)_is.Read(this.tLivingInfoRsp, 0, false);
            this.iPcTemplate = _is.Read(this.iPcTemplate, 1, false);
            this.vSubTab = (List<PcLiveRoomSubTab>)_is.Read(this.vSubTab, 2, false);
            this.iFocusTabType = _is.Read(this.iFocusTabType, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tLivingInfoRsp, "tLivingInfoRsp");
            _ds.Display(this.iPcTemplate, "iPcTemplate");
            _ds.Display(this.vSubTab, "vSubTab");
            _ds.Display(this.iFocusTabType, "iFocusTabType");
        }
    }
}
