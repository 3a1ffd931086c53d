/*
 * Pairs a display name with a code, both defaulting to empty strings.
 */
namespace Zenterix.Login.ViewModel
{
    public class CountryCode
    {
        public string Name { get; set; } = "";
        public string Code { get; set; } = "";
    }
}
