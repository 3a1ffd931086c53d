/*
 * Pairs a polled GamePad with the event built from its latest state.
 */
using System;

namespace Zenterix.CloudGame.Module.Game.Control
{
    class GamePadEventArgs : EventArgs
    {
        public GamePad gamePad { get; set; }

        public global::CloudGame.GamePadEvent gamePadEvent { get; set; }
    }
}
