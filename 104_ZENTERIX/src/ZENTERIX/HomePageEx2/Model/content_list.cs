/*
 * Holds one content item's position, game id and second category; indexpos defaults to -1.
 */
namespace Zenterix.HomePageEx2.Model
{
    public class content_list
    {
        public int indexpos { get; set; } = -1;
        public int game_id { get; set; }
        public string second_category { get; set; } = "";
    }
}
