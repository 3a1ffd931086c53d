using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        /// <summary>
        /// Values are typed object, so each must be a type the stream can write at runtime.
        /// </summary>
        public Dictionary<string, object> Extra { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
            this.Extra = (Dictionary<string, object>)ins.Read(this.Extra, 3, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
            ous.Write((IDictionary)this.Extra, 3);
        }
    }
}
