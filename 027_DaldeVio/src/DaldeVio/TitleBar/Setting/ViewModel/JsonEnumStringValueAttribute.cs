using System;

namespace DaldeVio.TitleBar.Setting.ViewModel
{
    /// <summary>
    /// The string an enum member is saved as in the settings JSON (ShowMode).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class JsonEnumStringValueAttribute : Attribute
    {
        public string Value { get; set; }
    }
}
