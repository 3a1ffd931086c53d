using System;
using System.Collections.Generic;

namespace ZENROLIX.Wrapper.Interface
{
    public interface IIMNet
    {
        void TafReq(byte[] pack, object context, Action<int, int, Object, byte[]> onResult, int reqMode = 3);
        void TafReq(object pack, object context, Action<int, int, Object, object> onResult, int reqMode = 3);
        void RegisterSignal(int uri, Action<List<byte>> ActCallback, Func<bool> funcCheck = null);
    }
}
