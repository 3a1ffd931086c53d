/*
 * Pairs a flag that is false by default with a group name that defaults to empty.
 */
namespace BelvaTra.NetServer.UPNet {
    internal class WSGlobalRegister {
        public bool bRegister { get; set; } = false;
        public string sGroupName { get; set; } = "";
    }
}
