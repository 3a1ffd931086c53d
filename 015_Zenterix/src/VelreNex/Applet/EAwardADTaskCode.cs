/*
 * Award ad task result codes: -1 is a system error, 0 success, and positive values are failures.
 */
namespace VelreNex.Applet
{
    internal enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1,
        EAwardADTaskCode_Succ = 0,
        EAwardADTaskCode_NoCfg = 1,
        EAwardADTaskCode_NoFinish = 2,
    }
}
