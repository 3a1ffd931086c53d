/*
 * One input entry of a mix task: a content string plus type, cover_mode, volume and z_order
 * settings.
 */
namespace CP.Game.Model
{
    public class MixStream
    {
        public string content { get; set; }

        public int mix_type { get; set; }

        public string type { get; set; }

        public int cover_mode { get; set; }

        public int volume { get; set; }

        public int z_order { get; set; }
    }
}
