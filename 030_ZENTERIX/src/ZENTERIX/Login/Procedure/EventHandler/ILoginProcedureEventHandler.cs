/*
 * Extends the login event callbacks with a settable reference to a login procedure.
 */
using System;

namespace Zenterix.Login.Procedure.EventHandler
{
    interface ILoginProcedureEventHandler : ILoginEventHandler
    {
        ILoginProcedure LoginProcedure { get; set; }
    }
}
