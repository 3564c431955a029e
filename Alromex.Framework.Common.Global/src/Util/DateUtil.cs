/*
 * Extension that maps a DateTime's day of week to one Korean day character, Sunday through
 * Saturday; a DayOfWeek outside those seven yields an empty string.
 */
using System;

namespace Alromex.Framework.Common.Global.Util
{
	public static class DateUtil
	{
		public static string KorDayOfWeek(this DateTime dateTime)
		{
			switch (dateTime.DayOfWeek)
			{
				case DayOfWeek.Sunday: return "일";
				case DayOfWeek.Monday: return "월";
				case DayOfWeek.Tuesday: return "화";
				case DayOfWeek.Wednesday: return "수";
				case DayOfWeek.Thursday: return "목";
				case DayOfWeek.Friday: return "금";
				case DayOfWeek.Saturday: return "토";
			}
			return string.Empty;
		}
	}
}
