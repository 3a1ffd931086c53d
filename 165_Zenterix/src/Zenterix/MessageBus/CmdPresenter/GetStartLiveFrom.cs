/*
 * A request answered by an int passed to its callback.
 */
using System;

namespace Zenterix.MessageBus.CmdPresenter
{
    public class GetStartLiveFrom
    {
        public Action<int> act { get; set; }
    }
}
