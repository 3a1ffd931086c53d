namespace BelvaTra.Net
{
    public static partial class NetImpl
    {
        /// <summary>Joins (bReg) or leaves the global group of that name, whose pushes then reach the registered signals.</summary>
        public static void WSGlobalRegister(string sGroup, bool bReg)
        {
            NetService.Instance.RegGlobalGroup(sGroup, bReg);
        }
    }
}
