/*
 * Declares an empty LocalService class with no members.
 */
namespace BelvaTra.Config
{
    public class LocalService
    {
    }
}
