/*
 * Ad business kinds; slot-based fetching is the only member, so also the default.
 */
namespace PriviZa
{
    public enum EAdveriseBusiness
    {
        AdvGetBySlotAdv = 0,
    }
}
