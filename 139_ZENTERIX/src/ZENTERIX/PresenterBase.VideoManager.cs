namespace ZENTERIX
{
    public sealed partial class PresenterBase
    {
        // 121's video manager reads the presenter flag under this name.
        public int iCertified => iIsPresenter;
    }
}
