/*
 * Event arguments carrying a single ticket string in a public field.
 */
using System;
using System.Runtime.CompilerServices;

namespace EldaRix
{
    public class TicketEvent : EventArgs
    {
        public string ticket;

        public TicketEvent()
        {
        }
    }
}
