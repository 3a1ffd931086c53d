/*
 * Recharge check codes: 0 is success, and failures run from 51001 to 51005; kRaccNoValid is listed
 * last but has the lowest value.
 */
namespace ZENTERIX
{
    public enum RechargeAmountCheckCode
    {
        kRaccSuccess = 0,
        kRaccOverLimit = 51002,
        kRaccFailRecharge = 51003,
        kRaccException = 51004,
        kRaccCommitEx = 51005,
        kRaccNoValid = 51001,
    }
}
