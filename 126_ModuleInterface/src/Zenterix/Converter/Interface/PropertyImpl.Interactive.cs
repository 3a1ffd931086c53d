namespace Zenterix.Converter.Interface
{
    public static partial class PropertyImpl
    {
        /// <summary>The treasure box's level from the prop list's PC fields; 0 for a prop that is none.</summary>
        public static int GetTreasureBoxPropertyLevel(int iPropId)
        {
            int iLevel;
            return _externalInfo.dictTreasureBoxPropertyLevel.TryGetValue(iPropId, out iLevel) ? iLevel : 0;
        }

        /// <summary>
        /// The resource package of a DIY pet; the prop list carries none, so "" (the card then
        /// shows no pet).
        /// </summary>
        public static string GetPetResPackageMd5(long lPetId)
        {
            return "";
        }
    }
}
