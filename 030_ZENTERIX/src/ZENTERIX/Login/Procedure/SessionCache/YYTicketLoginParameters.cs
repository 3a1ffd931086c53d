/*
 * Uid and ticket for ticket login. IsValidParameters requires a nonzero Uid and a non-empty
 * Ticket, checked in that order.
 */
namespace Zenterix.Login.Procedure.SessionCache
{
    internal class YYTicketLoginParameters
    {
        public long Uid { get; set; }
        public string Ticket { get; set; }
        
        public bool IsValidParameters()
        {
            if (Uid == 0)
            {
                return false;
            }
            if (string.IsNullOrEmpty(Ticket))
            {
                return false;
            }

            return true;
        }
    }
}
