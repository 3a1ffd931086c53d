/*
 * Plain partial data holder for a fan entry: uid, nickname, operation code and effect days.
 */
using BelvaTra.UILibrary.Helper;


namespace Zenterix.RoomInteractive.Model
{
    public partial class VFansInfoModel {
        public long lUid { get; set; }
        public string ncikName { get; set; } = "";
        public int iOperate { get; set; }
        public int iEffectDay { get; set; }
    }
}
