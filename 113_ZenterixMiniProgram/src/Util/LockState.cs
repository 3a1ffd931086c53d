/*
 * Holds one boolean flag guarded by a private lock, so concurrent updates do not interleave.
 */
namespace Zenterix.MiniProgram.Util
{
    class LockState
    {
        private bool _lockState;
        private readonly object _lockObject = new object();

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

        /// <summary>
        /// Compare-and-set: on a false flag, TryUpdateState(false, true) sets it and returns true;
        /// a repeat call returns false.
        /// </summary>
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
    }
}
