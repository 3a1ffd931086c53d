/*
 * Service transport kinds; _default is zero, the value of an unset field.
 */
namespace BelvaTra.Net
{
    public enum ServiceType
    {
        _default,
        ws,
        mars,
        http
    }
}
