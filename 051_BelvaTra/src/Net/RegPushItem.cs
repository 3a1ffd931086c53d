/*
 * Holds an int iUri and two optional delegates, one taking a byte list, one returning bool.
 */
using System;
using System.Collections.Generic;

namespace BelvaTra.Net {
    public class RegPushItem {
        public int iUri { get; set; } = 0;
        public Action<List<byte>> ActPush { get; set; } = null;
        public Func<bool> FuncPush { get; set; } = null;
    }
}
