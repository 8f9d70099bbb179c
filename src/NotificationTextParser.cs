/*
 * Turns a time span into the words the notifications and the daily word screen show.
 */
using System;

public static class NotificationTextParser
{
	// "2 hours 5 minutes 9 seconds"; days lead when there are any, and a span that has run out reads as 0 seconds.
	public static string parseTimeLeftFull( TimeSpan _timeLeft )
	{
		if( _timeLeft < TimeSpan.Zero )
			_timeLeft = TimeSpan.Zero;

		string text = _timeLeft.Days > 0 ? part( _timeLeft.Days, "day" ) + " " : "";
		if( _timeLeft.TotalHours >= 1 )
			text += part( _timeLeft.Hours, "hour" ) + " ";
		if( _timeLeft.TotalMinutes >= 1 )
			text += part( _timeLeft.Minutes, "minute" ) + " ";
		return text + part( _timeLeft.Seconds, "second" );
	}

	private static string part( int _count, string _unit )
	{
		return _count + " " + _unit + ( _count == 1 ? "" : "s" );
	}
}
