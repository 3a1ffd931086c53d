/*
 * Event argument that carries one integer state value, which any caller can read or set.
 */
using System;

namespace LansaRia
{
    public class PushStateEventPtr : EventArgs
    {
        public int state { get; set; }
    }
}
