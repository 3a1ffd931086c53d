/*
 * Internal result codes: -1 is EAwardADTaskCode_SysErr, 0 is EAwardADTaskCode_Succ, and positive
 * values are other outcomes.
 */
namespace VelreNex.Applet
{
	internal enum EAwardADTaskCode
	{
		EAwardADTaskCode_SysErr = -1,
		EAwardADTaskCode_Succ = 0,
		EAwardADTaskCode_NoCfg = 1,
		EAwardADTaskCode_NoFinish = 2
	}
}
