/*
 * Combinable ushort bit flags for historian connection modes; value 3 selects both.
 */
using System;

namespace ElleLix;

[Flags]
public enum HistorianConnectionMode : ushort
{
	ClassicHistorian = 1,
	Historian = 2
}
