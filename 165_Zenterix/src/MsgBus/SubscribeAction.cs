using System;

namespace MsgBus
{
    /// <summary>
    /// CenterInfo.ActUpdateSubscribe: the first generation subscribes and raises it with the
    /// subscribed flag alone, the "model" parts (145, 085) with the presenter id as well; a flag
    /// alone reaches the latter with id 0.
    /// </summary>
    public class SubscribeAction
    {
        private Action<bool> _flag;
        private Action<long, bool> _act;

        public static SubscribeAction operator +(SubscribeAction a, Action<bool> f)
        {
            return new SubscribeAction { _flag = a?._flag + f, _act = a?._act };
        }

        public static SubscribeAction operator -(SubscribeAction a, Action<bool> f)
        {
            return new SubscribeAction { _flag = a?._flag - f, _act = a?._act };
        }

        public static SubscribeAction operator +(SubscribeAction a, Action<long, bool> f)
        {
            return new SubscribeAction { _flag = a?._flag, _act = a?._act + f };
        }

        public void Invoke(bool bSubscribed)
        {
            Invoke(0, bSubscribed);
        }

        public void Invoke(long pid, bool bSubscribed)
        {
            _flag?.Invoke(bSubscribed);
            _act?.Invoke(pid, bSubscribed);
        }
    }
}
