/*
 * Result codes for an award ad task, with -1 meaning a system error.
 */
namespace VelreNex.Applet;

internal enum EAwardADTaskCode
{
		EAwardADTaskCode_SysErr = -1,
		EAwardADTaskCode_Succ = 0,
		EAwardADTaskCode_NoCfg = 1,
		EAwardADTaskCode_NoFinish = 2,
}
