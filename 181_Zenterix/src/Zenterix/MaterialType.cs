/*
 * Material kinds: default is 0 and special item is 1.
 */
namespace ZENTERIX
{
    public enum MaterialType
    {
        MaterialType_Default = 0,
        MaterialType_SpecialItem=1
    }
}
