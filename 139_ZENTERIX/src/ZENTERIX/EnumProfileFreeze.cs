namespace ZENTERIX
{
    /// <summary>
    /// A presenter's freeze state (PresenterBase.iFreeze). The values are guessed from 162's
    /// LiveInfoVM, which counts 2 and 3 as frozen and bans watching at 3; no file names the others.
    /// </summary>
    public enum EnumProfileFreeze
    {
        EPF_Black = 2,
        EPF_Super_Black = 3,
    }
}
