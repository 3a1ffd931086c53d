/*
 * Display modes numbered from one, so a zero value matches no member.
 */
namespace MidExtQuery
{
    public enum ShowForm
    {
        PANEL   = 1,
        POPUP   = 2,
        GLOBAL  = 3
    }
}
