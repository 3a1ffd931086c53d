namespace CP.Game.Model
{
    /// <summary>
    /// The audio room's (130) mix task also names the output codec.
    /// </summary>
    public partial class Stream
    {
        public Codec codec { get; set; }
    }

    public class Codec
    {
        public Audio audio { get; set; }
    }

    /// <summary>
    /// Serialized as {}: the room keeps the service's default audio codec.
    /// </summary>
    public class Audio
    {
    }
}
