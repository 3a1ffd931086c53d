namespace ShareGameCenterMsg
{
    /// <summary>
    /// Game center pages an EnterGameCenterPage opens; the game center's user tab takes -2001 as "my games".
    /// </summary>
    public enum PageType
    {
        EnumPage_MyGame = -2001,
    }
}
