/*
 * Post status marked EnumMember for data contract serialization; no zero member exists.
 */
using System.Runtime.Serialization;

namespace ShareGameCenterMsg
{
public enum GamePostStatus
{
	[EnumMember]
	Published = 1,
	[EnumMember]
	PreRelease = 2
}

}
