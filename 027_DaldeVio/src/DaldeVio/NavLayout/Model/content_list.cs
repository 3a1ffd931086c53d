/*
 * Plain data holder; indexpos defaults to -1 and second_category to empty.
 */
namespace DaldeVio.NavLayout.Model
{
    public class content_list
    {
        public int game_id { get; set; }

        public string second_category { get; set; } = "";

        public int indexpos { get; set; } = -1;
    }
}
