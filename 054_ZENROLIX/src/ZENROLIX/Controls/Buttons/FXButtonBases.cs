namespace ZENROLIX.Controls.Buttons
{
    // The IM's buttons stand on the shared BelvaTra.UI buttons, under the names its files use.
    public class FXButtonBase : BelvaTra.UI.Controls.Buttons.FXButtonBase
    {
    }

    public class FXCheckBase : BelvaTra.UI.Controls.Buttons.FXCheckBase
    {
    }

    public class FXIconTextButtonBase : BelvaTra.UI.Controls.Buttons.FXIconTextButton
    {
    }

    public class FXTextButton : BelvaTra.UI.Controls.Buttons.FXTextButton
    {
    }
}
