/*
 * Holds seven lower-case properties for a game ad and has no serialization code. Only id and
 * slotCode default to empty strings.
 */
namespace PriviZa.Landing
{

    class WxGameAdvJson
    {
        public string id { get; set; } = "";
        public string slotCode { get; set; } = "";
        public string sdkConf { get; set; }
        public string extra { get; set; }
        public int landingType { get; set; }
        public string landingUrl { get; set; }
        public string wxAdAppJson { get; set; }
    }
}
