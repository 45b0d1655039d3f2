/*
 * Weekday flag set, one bit per day from Sunday (1) to Saturday (64); OR days together.
 */
using System;

namespace GH1x00Configurator.Common.MessageMapping
{
	[Flags]
	public enum WeekDay : byte
	{
		Empty = 0,
		Sunday = 1,
		Monday = 2,
		Tuesday = 4,
		Wednesday = 8,
		Thursday = 16,
		Friday = 32,
		Saturday = 64
	}
}
