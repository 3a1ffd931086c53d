using System.Threading;

namespace BelvaTra.Tools
{
    /// <summary>A flag read and written across threads.</summary>
    public class AtomicBool
    {
        private int _value;

        public AtomicBool(bool value)
        {
            _value = value ? 1 : 0;
        }

        public bool Value
        {
            get { return Volatile.Read(ref _value) != 0; }
            set { Volatile.Write(ref _value, value ? 1 : 0); }
        }
    }
}
