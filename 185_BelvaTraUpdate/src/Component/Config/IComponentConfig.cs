/*
 * Contract for loading and saving a component's UpdateRecord; DatFileConfig implements it.
 */
using BelvaTra.Update.Model;

namespace BelvaTra.Update.Component.Config
{
    interface IComponentConfig
    {
        UpdateRecord GetUpdateRecord();

        void SetUpdateRecord(UpdateRecord newRecord);
    }
}
