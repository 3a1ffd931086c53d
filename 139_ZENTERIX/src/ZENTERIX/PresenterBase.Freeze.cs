namespace ZENTERIX
{
    public sealed partial class PresenterBase
    {
        /// <summary>
        /// The room's freeze state (EnumProfileFreeze), read by 128 and 162; tag 4 is guessed.
        /// </summary>
        public int iFreeze { get; set; }
    }
}
