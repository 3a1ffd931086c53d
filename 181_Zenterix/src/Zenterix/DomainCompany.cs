/*
 * Six domain providers numbered 0 to 5; EDOMAINCOMPANY_ALI is 0, so it is also the enum's default
 * value.
 */
namespace ZENTERIX {
    public enum DomainCompany
    {
        EDOMAINCOMPANY_ALI = 0,
        EDOMAINCOMPANY_TX = 1,
        EDOMAINCOMPANY_WS = 2,
        EDOMAINCOMPANY_WS_NGB = 3,
        EDOMAINCOMPANY_TX_PUSH = 4,
        EDOMAINCOMPANY_JS = 5
    }
}
