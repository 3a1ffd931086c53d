/*
 * A fieldless message; its type alone is the whole request.
 */
namespace Zenterix.MessageBus.CmdPage.ViewType
{
    public class GoCompetition
    {
    }
}
