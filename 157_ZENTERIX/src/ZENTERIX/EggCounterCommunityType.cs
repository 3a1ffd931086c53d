/*
 * Three community kinds, 1 to 3; 0 has no member.
 */
namespace ZENTERIX {
    public enum EggCounterCommunityType {
        EggCounterCommunity_Moment = 1,
        EggCounterCommunity_Topic = 2,
        EggCounterCommunity_Normal = 3
    }
}
