/*
 * Six domain company values numbered 0 to 5, with EDOMAINCOMPANY_ALI as the zero default.
 */
namespace ZENTERIX
{
	public enum DomainCompany
	{
		EDOMAINCOMPANY_ALI,
		EDOMAINCOMPANY_TX,
		EDOMAINCOMPANY_WS,
		EDOMAINCOMPANY_WS_NGB,
		EDOMAINCOMPANY_TX_PUSH,
		EDOMAINCOMPANY_JS
	}
}
