/*
 * Plain data holder for one ad card, with no change notification. Strings default to empty except
 * sTraceId, which starts null; LandingType defaults to EAD_LANDING_TYPE_VXAPPLETS and iFromType to
 * 6.
 */
namespace DaldeVio.Module.Welfare.Model;

public class GameCardAdvInfo
{
    public string sTraceId { get; set; }
    public string sId { get; set; } = "";
    public int iTemplateId { get; set; }
    public long lElementId { get; set; }
    public string sIconUrl { get; set; } = "";
    public string sTitle { get; set; } = "";
    public string sLandingUrl { get; set; } = "";
    public int iIndex { get; set; }
    public PriviZa.EAdLandingType LandingType { get; set; } = PriviZa.EAdLandingType.EAD_LANDING_TYPE_VXAPPLETS;
    public string sAdenvReqUniqId { get; set; } = "";
    public string sUniqId { get; set; } = "";
    public int iFromType { get; set; } = 6;
    public int iSlotCnt { get; set; }
    public string sSlotCode { get; set; } = "";
}
