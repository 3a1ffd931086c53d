/*
 * Request states for an advert fetch, numbered 0 to 5, with kNone = 0 as the default value.
 */
namespace DaldeVio.Module.Advertise.Model
{
	public enum AdvState
	{
		kNone = 0,
		kReqing = 1,
		kTimeOut = 2,
		kRecvAdv = 3,
		kNoAdv = 4,
		kAdvDataError = 5
	}
}
