/*
 * Non-flag enumeration of historian time-interval kinds, numbered 0 (None) through 8 (Fixedmonth).
 */
namespace ElleLix;

public enum HistorianTimeIntervalType
{
	None,
	Minute,
	Hour,
	Day,
	Fixedday,
	Week,
	Fixedweek,
	Month,
	Fixedmonth
}
