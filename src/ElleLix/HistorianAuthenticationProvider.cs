/*
 * Combinable ushort bit flags for historian authentication providers; value 3 sets both.
 */
using System;

namespace ElleLix;

[Flags]
public enum HistorianAuthenticationProvider : ushort
{
	HistorianNative = 1,
	SingleSignOn = 2
}
