/*
 * Gives the current local time as ticks and rebuilds a DateTime from ticks, so moments can be
 * stored as long values.
 */
using System.Xml.Serialization;
using System;

namespace Cross
{
    /// <summary>
    /// Time 拡張メソッド
    /// </summary>
    public static class TimeCustom
    {
        public static long NowTicks
        {
            get
            {
                return DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// The rebuilt value has DateTimeKind.Unspecified, even for ticks taken from NowTicks.
        /// </summary>
        public static DateTime TicksToDateTime(long ticks)
        {
            return new DateTime(ticks);
        }
    }
}
