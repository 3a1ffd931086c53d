/*
 * Stores the home-page video volume, which defaults to 10, along with a previous volume.
 */
namespace Zenterix.HomePage2.Model
{
    public class HomePage2Setting
    {
        public int videoVolume { get; set; } = 10;

        public int oldVideoVolume { get; set; }

    }
}
