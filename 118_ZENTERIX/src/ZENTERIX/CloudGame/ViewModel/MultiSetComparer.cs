using System.Collections.Generic;
using Zenterix.CloudGame.CustomTaf;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// Two lists are equal when they hold the same items the same number of times, in any order.
    /// </summary>
    internal class MultiSetComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        private readonly IEqualityComparer<T> _itemComparer;

        internal MultiSetComparer(IEqualityComparer<T> itemComparer = null)
        {
            _itemComparer = itemComparer ?? EqualityComparer<T>.Default;
        }

        public bool Equals(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (ReferenceEquals(first, second))
                return true;
            if (first == null || second == null)
                return false;
            var counts = new Dictionary<T, int>(_itemComparer);
            foreach (var item in first)
            {
                counts.TryGetValue(item, out var n);
                counts[item] = n + 1;
            }
            foreach (var item in second)
            {
                if (!counts.TryGetValue(item, out var n) || n == 0)
                    return false;
                counts[item] = n - 1;
            }
            foreach (var n in counts.Values)
            {
                if (n != 0)
                    return false;
            }
            return true;
        }

        public int GetHashCode(IEnumerable<T> items)
        {
            int hash = 0;
            if (items != null)
            {
                foreach (var item in items)
                    hash ^= item == null ? 0 : _itemComparer.GetHashCode(item);
            }
            return hash;
        }
    }

    /// <summary>
    /// Players are the same when every field the player list shows is the same.
    /// </summary>
    internal class PlayerInfoComparer : IEqualityComparer<PlayerInfo>
    {
        public bool Equals(PlayerInfo x, PlayerInfo y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.lUid == y.lUid && x.sNick == y.sNick && x.sAvatar == y.sAvatar
                && x.ePlayerType == y.ePlayerType;
        }

        public int GetHashCode(PlayerInfo obj)
        {
            return obj == null ? 0 : obj.lUid.GetHashCode();
        }
    }
}
