namespace CP.Game.Model
{
    /// <summary>
    /// 透传
    /// </summary>
    public class JsonConfig
    {
        /// <summary>
        /// Serialized as config_json for StartLive.
        /// </summary>
        public int business_type { get; set; }
    }
}
