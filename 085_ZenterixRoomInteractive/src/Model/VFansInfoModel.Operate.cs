namespace Zenterix.RoomInteractive.Model
{
    public partial class VFansInfoModel
    {
        /// <summary>iOperate: grant or take back the V-fans badge (numbered as 140's EAuditorAction add/revoke).</summary>
        public enum OPERATE
        {
            SET = 1,
            UNSET = 2
        }
    }
}
