/*
 * A lock-guarded boolean with compare-and-set: TryUpdateState writes newState only when the
 * current value equals targetState and returns whether it did, so TryUpdateState(false, true)
 * succeeds for one caller until the value is set back.
 */
namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class LockState
    {
        public LockState(bool initState)
        {
            _lockState = initState;
        }

        public void UpdateState(bool newState)
        {
            lock (_lockObject)
            {
                _lockState = newState;
            }
        }

        public bool TryUpdateState(bool targetState, bool newState)
        {
            lock (_lockObject)
            {
                if (targetState != _lockState)
                {
                    return false;
                }

                _lockState = newState;
                return true;
            }
        }

        private bool _lockState = false;

        private readonly object _lockObject = new object();
    }
}
