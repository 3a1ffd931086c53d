/*
 * Holds one string key and value pair for Jce serialization: WriteTo and ReadFrom use tag 0 for
 * the key and tag 1 for the value, and Display prints both fields under their property names.
 */
namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// 个人配置
    ///</summary>
    public sealed class UserSettingItem : JceStruct
    {
        #region Fields
        public UserSettingItem() { }

        string _sKey = "";

        string _sValue = "";

        public string sKey { get => _sKey; set => _sKey = value; }

        public string sValue { get => _sValue; set => _sValue = value; }
        #endregion

        #region Methods
        public override void WriteTo(JceOutputStream _os)
        {
            // Both fields are written as required, and their tags must stay matched with ReadFrom
            // for round trips.
            _os.Write(sKey, 0, true);
            _os.Write(sValue, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads pass false, so both tags are optional on input even though writes mark them
            // required.
            sKey = _is.Read(sKey, 0, false);
            sValue = _is.Read(sValue, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sKey, "sKey");
            _ds.Display(sValue, "sValue");
        }
        #endregion
    }
}
