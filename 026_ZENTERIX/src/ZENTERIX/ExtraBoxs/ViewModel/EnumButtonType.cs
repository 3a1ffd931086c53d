namespace Zenterix.ExtraBoxs.ViewModel
{
    /// <summary>
    /// What an entrance button opens: a mini program (by uuid) or a custom button (by id).
    /// </summary>
    public enum EnumButtonType
    {
        ButtonApplet = 0,
        ButtonDiy = 1,
    }
}
