/*
 * Carries a class name string that starts empty rather than null.
 */
namespace MsgBus.LocalComm
{
    public class CommClass
    {
        public string sClassName { get; set; } = "";
    }
}
