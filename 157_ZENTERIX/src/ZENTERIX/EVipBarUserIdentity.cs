/*
 * Two identities; eNomalUser is 0, the default, and eGuardianBot is 1.
 */
namespace ZENTERIX {
    public enum EVipBarUserIdentity {
        eNomalUser = 0,
        eGuardianBot = 1
    }
}
