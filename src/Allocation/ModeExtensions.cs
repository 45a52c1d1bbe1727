using System;
using App.Strings;

namespace Allocation
{
	public static class ModeExtensions
	{
		/// <summary>
		/// Mode values outside the three cases throw instead of returning text.
		/// </summary>
		public static string ToText(this OutputMode val)
		{
            switch (val)
            {
                case OutputMode.None:
                    return StringTable.GetString819();
                case OutputMode.Standard:
                    return StringTable.CachedText944();
                case OutputMode.Extended:
                    return StringTable.CachedText945();
                default:
                    throw new Exception(StringTable.CachedText946());
            }
		}

		/// <summary>
		/// Matching is exact and ordinal, using the same strings as ToText, so ToText output always
		/// parses back.
		/// </summary>
		public static OutputMode ParseMode(string value)
		{
            if (value == StringTable.GetString819())
                return OutputMode.None;
            if (value == StringTable.CachedText944())
                return OutputMode.Standard;
            if (value == StringTable.CachedText945())
                return OutputMode.Extended;
			throw new Exception(StringTable.CachedText947());
		}
	}
}
