/*
 * Declares LastLoginParams, an internal class with no members.
 */
namespace BelvaTra.LoginAgent
{
    internal class LastLoginParams
    {
    }
}
