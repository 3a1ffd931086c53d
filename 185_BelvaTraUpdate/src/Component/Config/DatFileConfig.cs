/*
 * Stores a component's UpdateRecord in the inherited setting store under module "ComponentUpdate",
 * with the component name as the config name and the key "UpdateRecord". The record is wrapped in
 * UpdateRecordJceStruct for both reading and writing.
 */
using BelvaTra.LocalStorage.Settings;
using BelvaTra.Update.Model;

namespace BelvaTra.Update.Component.Config
{
    class DatFileConfig : JceSettingConfig, IComponentConfig
    {
        private const string UpdateRecordKey = "UpdateRecord";
        
        public string ComponentName
        {
            get => ConfigName;
            set => ConfigName = value;
        }


        public DatFileConfig()
        {
            ModuleName = "ComponentUpdate";
        }

        public UpdateRecord GetUpdateRecord()
        {
            var updateRecordStruct = new UpdateRecordJceStruct();
            if (ReadSetting(UpdateRecordKey, updateRecordStruct))
            {
                return updateRecordStruct.UpdateRecord;
            }
            // When ReadSetting reports failure, a new record is returned with the default version,
            // an empty history and zero time.
            return new UpdateRecord();
        }

        public void SetUpdateRecord(UpdateRecord newRecord)
        {
            var updateRecordStruct = new UpdateRecordJceStruct
            {
                UpdateRecord = newRecord
            };
            WriteSetting(UpdateRecordKey, updateRecordStruct);
        }

    }
}
