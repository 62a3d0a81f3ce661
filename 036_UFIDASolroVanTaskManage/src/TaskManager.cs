using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan.TaskManage
{
	/// <summary>
	/// 任务管理: reads the tasks of a site from SpusTask.xml,
	/// /spustasklist/&lt;site&gt;/task@{id,name,type,applicationtorun,parameters,priority,nextruntime}
	/// with trigger@{type,starthour,startminute,weekday,monthday,interval} children. The next run time
	/// of a task is the nearest of its day, week and month triggers' times, and is kept in
	/// nextruntime, so that a change of the triggers is taken up by CalculateRunTime.
	/// </summary>
	public class TaskManager
	{
		private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
		/// <summary>
		/// The timers' threads and the settings window share the file.
		/// </summary>
		private static readonly object fileLock = new object();

		/// <summary>
		/// The tasks whose next run time has come. Their next run time moves to the one after now.
		/// </summary>
		public ArrayList ScanNextRunTimeList(string site)
		{
			lock (fileLock)
			{
				XmlDocument doc = LoadTasks();
				DateTime now = DateTime.Now;
				ArrayList taskList = new ArrayList();
				bool changed = false;
				foreach (XmlElement node in doc.SelectNodes("/spustasklist/" + site + "/task"))
				{
					Task task = CreateTask(node);
					DateTime next;
					if (!DateTime.TryParseExact(node.GetAttribute("nextruntime"), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out next))
						next = DateTime.MaxValue;
					else if (next <= now)
						taskList.Add(task);
					else
						continue;
					task.NextRunTime = NextRunTimeAfter(task, now);
					changed |= SetNextRunTime(node, task.NextRunTime);
				}
				if (changed)
					doc.Save(ConfigFiles.SpusTask);
				return taskList;
			}
		}

		/// <summary>
		/// The tasks that run when the desktop starts.
		/// </summary>
		public ArrayList ScanTaskListOnSystemStart(string site)
		{
			return ScanByTriggerType(site, Trigger.SystemStart);
		}

		/// <summary>
		/// The tasks that run every time the interval (CalculateRunTime) has passed.
		/// </summary>
		public ArrayList ScanTaskLisOnInterval(string site)
		{
			return ScanByTriggerType(site, Trigger.OnInterval);
		}

		/// <summary>
		/// Sets every task's next run time from its triggers as they are now, and gives the
		/// shortest interval of the interval triggers in minutes (0 when there is none).
		/// </summary>
		public void CalculateRunTime(out int minutes)
		{
			minutes = 0;
			lock (fileLock)
			{
				XmlDocument doc = LoadTasks();
				DateTime now = DateTime.Now;
				bool changed = false;
				foreach (XmlElement node in doc.SelectNodes("/spustasklist/*/task"))
				{
					Task task = CreateTask(node);
					changed |= SetNextRunTime(node, NextRunTimeAfter(task, now));
					foreach (Trigger trigger in task.TaskTriggerList)
					{
						if (trigger.TriggerType == Trigger.OnInterval && trigger.Interval > 0 && (minutes == 0 || trigger.Interval < minutes))
							minutes = trigger.Interval;
					}
				}
				if (changed)
					doc.Save(ConfigFiles.SpusTask);
			}
		}

		private ArrayList ScanByTriggerType(string site, string triggerType)
		{
			ArrayList taskList = new ArrayList();
			lock (fileLock)
			{
				foreach (XmlElement node in LoadTasks().SelectNodes("/spustasklist/" + site + "/task[trigger/@type='" + triggerType + "']"))
					taskList.Add(CreateTask(node));
			}
			return taskList;
		}

		private static XmlDocument LoadTasks()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(ConfigFiles.SpusTask);
			return doc;
		}

		private static Task CreateTask(XmlElement node)
		{
			Task task = new Task();
			task.TaskId = node.GetAttribute("id");
			task.TaskType = short.Parse(node.GetAttribute("type"));
			task.ApplicationToRun = node.GetAttribute("applicationtorun");
			task.Parameters = node.GetAttribute("parameters");
			task.Priority = node.GetAttribute("priority");
			task.CreateApplication = "TaskManager";
			XmlNodeList triggerNodes = node.SelectNodes("trigger");
			Trigger[] triggers = new Trigger[triggerNodes.Count];
			for (int i = 0; i < triggers.Length; i++)
			{
				XmlElement t = (XmlElement)triggerNodes[i];
				triggers[i] = new Trigger
				{
					TriggerType = t.GetAttribute("type"),
					StartHour = ToInt(t.GetAttribute("starthour")),
					StartMinute = ToInt(t.GetAttribute("startminute")),
					WeekDay = ToInt(t.GetAttribute("weekday")),
					MonthDay = ToInt(t.GetAttribute("monthday")),
					Interval = ToInt(t.GetAttribute("interval"))
				};
			}
			task.TaskTriggerList = triggers;
			task.TaskTrigger = triggers.Length > 0 ? triggers[0] : null;
			task.IsMutiTriggers = triggers.Length > 1;
			return task;
		}

		/// <summary>
		/// The nearest time of the task's triggers later than after.
		/// </summary>
		private static DateTime NextRunTimeAfter(Task task, DateTime after)
		{
			DateTime next = DateTime.MaxValue;
			foreach (Trigger trigger in task.TaskTriggerList)
			{
				DateTime run = trigger.NextRunTimeAfter(after);
				if (run < next)
					next = run;
			}
			return next;
		}

		/// <summary>
		/// Writes the next run time (none for a task without a timed trigger); true when it changed.
		/// </summary>
		private static bool SetNextRunTime(XmlElement node, DateTime next)
		{
			string value = next == DateTime.MaxValue ? "" : next.ToString(TimeFormat, CultureInfo.InvariantCulture);
			if (node.GetAttribute("nextruntime") == value)
				return false;
			node.SetAttribute("nextruntime", value);
			return true;
		}

		private static int ToInt(string value)
		{
			int result;
			return int.TryParse(value, out result) ? result : 0;
		}
	}
}
