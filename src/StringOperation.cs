/*
 * Formats a count of seconds as zero-padded clock text.
 */
using System;

public class StringOperation
{

  public static String SecondTimeToString(uint sec)
  {
    uint minute = sec / 60;
    uint second = sec % 60;

    // Under an hour it shows only minutes and seconds: 125 gives "02:05", while 3725 gives
    // "01:02:05".
    if (minute < 60)
      return String.Format("{0:D2}:{1:D2}", minute, second);
    else
    {
      uint hour = minute / 60;
      minute = minute % 60;
      return String.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }
  }

  public static string GetTimeString(uint second)
  {
    uint totalMinutes = second / 60;
		uint seconds = second % 60;
		uint minutes = totalMinutes % 60;
		uint hours = totalMinutes / 60;
		// Hours are always shown, so 125 gives "00:02:05"; hours above 99 print with more digits.
		string timeString = string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);

    return timeString;
  }

}
