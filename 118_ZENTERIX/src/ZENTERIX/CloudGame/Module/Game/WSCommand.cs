/*
 * Holds one command as three public settable properties: a command name, a token, and the packet
 * as a list of bytes.
 */
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel.Model;
using SuperSocket.ClientEngine;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Zenterix.CloudGame.Module.Game
{
    class WSCommand
    {
        public string command { get; set; }
        public string token { get; set; }
        public List<byte> packet { get; set; }
    }
}
