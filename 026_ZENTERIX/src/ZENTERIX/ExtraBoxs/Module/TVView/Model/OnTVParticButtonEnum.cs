/*
 * Participation button kinds, None 0 through Participate 7 by member order, each marked EnumMember
 * for data contract serialization; None is the default value.
 */
using System.Runtime.Serialization;

namespace Zenterix.ExtraBoxs.Module.TVView.Model
{
    public enum OnTVParticButtonEnum
    {
        [EnumMember]
        None,
        [EnumMember]
        BecomeFans,
        [EnumMember]
        FansGroup,
        [EnumMember]
        SubscribeAndGift,
        [EnumMember]
        SuperFans,
        [EnumMember]
        SuperFansPlus,
        [EnumMember]
        Guard,
        [EnumMember]
        Participate
    }
}
