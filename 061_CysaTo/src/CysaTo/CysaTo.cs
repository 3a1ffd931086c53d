/*
 * Declares a delegate type for callbacks that take one integer and return nothing.
 */
namespace CysaTo {
	public delegate void EventDumpEvent(int iType);
}
