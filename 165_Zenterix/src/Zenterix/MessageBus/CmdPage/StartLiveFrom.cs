/*
 * Three places the start-live button is pressed from, valued 0 to 2 in order.
 */
namespace Zenterix.MessageBus.CmdPage
{
	public enum StartLiveFrom
	{
		FROM_NONLIVEROOM_STARTLIVEBTN,
		FROM_NEWTEMPLATETITLE_STARTLIVEBTN,
		FROM_PCEXETITLE_STARTLIVEBTN
	}
}
