namespace Zenterix.WatchFrame.TreasureMap.LocalProtocol
{
    public partial class TreasureMapInfo
    {
        /// <summary>
        /// Opening animation of a chest; the view model's treasureInfoType holds it. Numbered from 1 as the
        /// control's "第一种..第四种" order and the chest type field's "1-普通宝箱" imply.
        /// </summary>
        public enum EType
        {
            ETreasureInfoType_Normal = 1,
            ETreasureInfoType_WaterArmy,
            ETreasureInfoType_BankNoteGun,
            ETreasureInfoType_SpaceShuttle
        }
    }
}
