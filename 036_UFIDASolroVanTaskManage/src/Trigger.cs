using System;

namespace UFIDA.SolroVan.TaskManage
{
	/// <summary>
	/// 任务的触发器: by day, week (WeekDay 0 = Sunday ... 6 = Saturday) or month (MonthDay; the
	/// last day of a shorter month), each at StartHour:StartMinute; at system start; or every
	/// Interval minutes. It is the trigger element of a task in SpusTask.xml.
	/// </summary>
	public class Trigger
	{
		public const string Day = "day";
		public const string Week = "week";
		public const string Month = "month";
		public const string SystemStart = "systemstart";
		public const string OnInterval = "interval";

		public string TriggerType { get; set; }
		public int StartHour { get; set; }
		public int StartMinute { get; set; }
		public int WeekDay { get; set; }
		public int MonthDay { get; set; }
		public int Interval { get; set; }

		/// <summary>
		/// The first time of a day, week or month trigger later than after; DateTime.MaxValue for
		/// the other kinds, which have no time of their own.
		/// </summary>
		public DateTime NextRunTimeAfter(DateTime after)
		{
			TimeSpan time = new TimeSpan(StartHour, StartMinute, 0);
			switch (TriggerType)
			{
				case Day:
				case Week:
					for (int i = 0; i <= 7; i++)
					{
						DateTime run = after.Date.AddDays(i) + time;
						if (run > after && (TriggerType == Day || (int)run.DayOfWeek == WeekDay))
							return run;
					}
					break;
				case Month:
					DateTime first = new DateTime(after.Year, after.Month, 1);
					for (int i = 0; i <= 1; i++)
					{
						DateTime month = first.AddMonths(i);
						DateTime run = month.AddDays(Math.Min(MonthDay, DateTime.DaysInMonth(month.Year, month.Month)) - 1) + time;
						if (run > after)
							return run;
					}
					break;
			}
			return DateTime.MaxValue;
		}
	}
}
