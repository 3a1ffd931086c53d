/*
 * Defines small Jce message structs that map their fields to ascending tags starting at 0. Each
 * ReadFrom reads every tag as optional and passes in the property's current value, so an absent
 * tag leaves that value unchanged. WriteTo emits the same tags in the same order.
 */
using VelreNex;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterSearch : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sSearchKey = _is.Read(sSearchKey, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sSearchKey, 0, true);
        }

        public string sSearchKey { get; set; } = "";
    }

    public class EnterSubscribe : JceStruct
    {
        /// <summary>
        /// EnterSubscribe has no fields, and both of its methods are empty. It writes no tags and
        /// reads none, so instances carry no data.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }

    public class EnterUpdate : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // sProName has no initializer, so it stays null when tag 0 is absent, unlike
            // sSearchKey above, which starts as an empty string.
            sProName = _is.Read(sProName, 0, false);
            bHasShowRedpoint = _is.Read(bHasShowRedpoint, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sProName, 0, true);
            _os.Write(bHasShowRedpoint, 1);
        }

        public string sProName { get; set; }

        public bool bHasShowRedpoint { get; set; }
    }

    internal class SetNaviSettings : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // An int form and a bool form of the show setting sit under separate tags 0 and 1.
            // Each is read and written on its own, so nothing here keeps them in agreement.
            iShowSettingItem = _is.Read(iShowSettingItem, 0, false);
            bShowSettingItem = _is.Read(bShowSettingItem, 1, false);
            sSettingItemName = _is.Read(sSettingItemName, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iShowSettingItem, 0);
            _os.Write(bShowSettingItem, 1);
            // sSettingItemName has no initializer and stays null if tag 2 is missing on read.
            _os.Write(sSettingItemName, 2, true);
        }

        public int iShowSettingItem { get; set; }

        public bool bShowSettingItem { get; set; }

        public string sSettingItemName { get; set; }
    }
}
