/*
 * Three EventArgs classes with one shape, a module type and a long in public fields plus a byte
 * list property, told apart only by their type.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdAudio
{
    public class ProcessCommunicate2SDK : EventArgs
    {
        public ModuleType iType;
        public long lUri;
        /// <summary>
        /// Has no initializer, so it stays null until a sender assigns a list.
        /// </summary>
        public List<byte> vData { get; set; }
    }

    public class ProcessCommunicate2VideoSDk : EventArgs
    {
        public ModuleType iType;
        public long lUri;
        public List<byte> vData { get; set; }
    }

    public class ProcessCommunicate2Module : EventArgs
    {
        public ModuleType iType;
        public long lUri;
        public List<byte> vData { get; set; }
    }
}
