namespace ZENTERIX
{
    // The code gives no value; numbered from 0.
    public enum ECardTemplateType
    {
        ECTT_PresenterPkg = 0
    }
}
