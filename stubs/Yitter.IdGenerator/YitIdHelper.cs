// Stand-in for the Yitter.IdGenerator package, which no registry serves: only NextId.
using System;

namespace Yitter.IdGenerator
{
    /// <summary>
    /// Time-based ids: milliseconds since a fixed epoch, shifted, plus a sequence.
    /// </summary>
    public static class YitIdHelper
    {
        private static readonly DateTime Epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private const int SeqBits = 12;

        private static readonly object locker = new object();

        private static long lastId;

        /// <summary>
        /// A positive id larger than every id returned before, also within one millisecond and,
        /// since it starts from the clock, after a restart.
        /// </summary>
        public static long NextId()
        {
            lock (locker)
            {
                long id = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds << SeqBits;
                lastId = id > lastId ? id : lastId + 1;
                return lastId;
            }
        }
    }
}
