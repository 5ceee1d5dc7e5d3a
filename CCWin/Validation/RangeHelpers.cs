/*
 * Provides an inclusive integer range check and helpers that return constant true or false, with a
 * static constructor that runs the bootstrap initializer before any of them is first used.
 */
using System;
using System.Runtime.CompilerServices;

namespace Validation
{
    internal static class RangeHelpers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInRange(Enum source, int value, int min, int max)
        {
            // Both bounds are inclusive: with min 1 and max 5, a value of 5 gives true and 6 gives
            // false; if min exceeds max, no value passes.
            return value >= min && value <= max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RangeHelpers()
        {
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            Bootstrap.StaticInitializer.Initialize();
        }
    }
}
