/*
 * Pairs a country name with its code; both start as empty strings.
 */
namespace Zenterix.Login.Model
{
    public class CountryItem
    {
        public string Name { get; set; } = "";

        public string Code { get; set; } = "";
    }
}
