/*
 * Internal struct carrying an integer, a flag and a name string for a setting item under tags 0, 1
 * and 2.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    internal class SetNaviSettings : JceStruct
    {
        public int iShowSettingItem { get; set; }
        public bool bShowSettingItem { get; set; }
        /// <summary>
        /// sSettingItemName has no default and starts as null on a new instance.
        /// </summary>
        public string sSettingItemName { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iShowSettingItem = _is.Read(iShowSettingItem, 0, false);
            bShowSettingItem = _is.Read(bShowSettingItem, 1, false);
            sSettingItemName = _is.Read(sSettingItemName, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iShowSettingItem, 0);
            _os.Write(bShowSettingItem, 1);
            _os.Write(sSettingItemName, 2);
        }
    }
}
