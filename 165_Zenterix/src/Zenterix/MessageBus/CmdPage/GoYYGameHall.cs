/*
 * Carries one integer code and no other data.
 */
namespace Zenterix.MessageBus.CmdPage
{
    public class GoYYGameHall
    {
        public int iCode;
    }
}
