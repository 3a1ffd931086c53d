/*
 * Settings record that persists a map from long keys to bool flags through Jce serialization. The
 * constructor sets the module, config and setting names under which the base class stores it;
 * WriteTo and ReadFrom must keep the same field tag.
 */
using System.Collections.Generic;

using BelvaTra.LocalStorage.Settings;
using Wup.Jce;

namespace Zenterix.RoomExtra.ExpressLottery.LocalProtocol
{
    public class LocalExpressLotterySetting : JceSettingStruct
    {
        public Dictionary<long, bool> UserListMap;

        public LocalExpressLotterySetting()
        {
            ModuleName = "RoomExtra";
            ConfigName = "ExpressLottery";
            SettingName = "ExpressLotterySetting";
        }

        override public void WriteTo(JceOutputStream _os)
        {
            // Tag 0 must match the tag read in ReadFrom, or the stored map is not found on load.
            _os.Write(UserListMap, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            // The current field is passed as the type template for the read, and the result is
            // cast back to the map type.
            UserListMap = (Dictionary<long, bool>)_is.Read(UserListMap, 0, false);
        }
    }
}
