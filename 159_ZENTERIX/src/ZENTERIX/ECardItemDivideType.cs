/*
 * CIDT_FREE is explicitly 0, and CIDT_DIVIDE follows it as 1.
 */
namespace ZENTERIX
{
	public enum ECardItemDivideType
	{
		CIDT_FREE = 0,
		CIDT_DIVIDE
	}
}
