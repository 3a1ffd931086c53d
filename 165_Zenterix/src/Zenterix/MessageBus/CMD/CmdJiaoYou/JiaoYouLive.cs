/*
 * Two enums: stream actions (subscribe, push, process) and media kinds (video, audio).
 */
namespace Zenterix.MessageBus.CMD.CmdJiaoYou
{
	public enum StreamAction
	{
		subscribe,
		push,
		process
	}
}

namespace Zenterix.MessageBus.CMD.CmdJiaoYou
{
	public enum ProcessModuleType
	{
		video,
		audio
	}
}
