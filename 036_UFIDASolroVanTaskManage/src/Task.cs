/*
 * Models a scheduled task: its id, type, status, triggers and the program it launches, and runs it
 * through Run. Run resets the shared strResult, casts TaskType to TaskTypes and hands off to one
 * private runner. The runner may fill strResult. Any exception is wrapped with a message prefix
 * and rethrown. Both runners resolve ApplicationToRun against the folder of the assembly that
 * defines Task. The EXE runner starts a process and does not wait for it. The DLL runner loads an
 * assembly and calls a method through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan.TaskManage
{
	/// <summary>
	/// 定义一个系统的任务，一个任务可以有多个触发器，可以是一个可以运行的exe程序，也可以是一个.net的dll，
	/// 不过别忘了调用dll中方法的格式，比如
	/// _remotingLib.help,ufSrv.net.Remoting_1.0.6.0 | __Main
	/// 表示是调用ufSrv.net.Remoting_1.0.6.0另外还支持DOM文档，就是系统中所有业务逻辑模块装配配置文件，这
	/// 些文件保存了我们系统中逻辑单元的装配信息，
	/// 而并不是我们想像的一样只能是一个可以运行的应用程序，
	/// 任务的运行参照应用程序运行，异常处理的机制与任务本身的异常机制一样，触发器的触发只能按月按天按时三
	/// 大类触发，每个触发器中都有自己独特的属性，比如对于按月的就有每个月第几天，对于按周的有每周的星期几
	/// ，不过根据欧洲的习惯一周三五七等于7，一周二四六等于0，
	/// 下次执行此任务的时间是发现如果计算一个触发器的下次执行时间，
	/// 然后从多个触发器执行时间中去当前时间以后最近的,创建一个任务要ry，需要
	/// taskId ,id
	/// taskName,name
	/// taskTrigger,trigger
	/// triggerId,id
	/// triggertype,type(month,week,time)
	/// starttime,startdate,enddate
	/// taskTriggerType(tasktime)
	/// taskMonthly(taskDayMonthly)
	/// taskId,triggerId
	/// taskName,triggerName,
	/// taskIntervalTime,
	/// taskStartDate(日期)，taskEndDate(日期)
	/// taskCreateApplic=taskManager,taskCreateUser
	/// </summary>
	public class Task
	{
		/// <summary>
		/// The constructor sets this to a fresh GUID string, so each new Task gets a distinct id
		/// unless the setter replaces it.
		/// </summary>
		private string m_TaskId;
		/// <summary>
		/// Held as a short and cast to TaskTypes in Run; a value other than EXE, DotNetDll or DOM
		/// makes Run throw.
		/// </summary>
		private short m_TaskType;
		private short m_TaskStatus;
		private bool m_IsMutiTriggers;
		private Trigger m_TaskTrigger;
		private Trigger[] m_TaskTriggerList;
		private string m_ApplicationToRun;
		private string m_Parameters;
		private string m_CreateApplication;
		private string m_CreateUser;
		private short m_ErrorRetryCount;//错误重试次数
		private short m_ErrorRetryInterval;//错误重试间隔时间
		private DateTime m_NextRunTime;
		private string m_Priority;
		/// <summary>
		/// Shared by Run and the runners. Only RunExe writes a message here, so DLL and DOM runs
		/// return an empty string.
		/// </summary>
		private string strResult;
		/// <summary>
		/// Holds the process from the latest RunExe call; each EXE run replaces it.
		/// </summary>
		private Process myProc=null;

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public Task()
		{
			try
			{
				m_TaskId=Guid.NewGuid().ToString();
			}
			catch(Exception e)
			{
				throw new Exception("在创建新任务的过程中出现错误->"+e.Message);
			}
		}
		public string TaskId
		{
			get{return m_TaskId;}
			set{m_TaskId=value;}
		}
		public short TaskType
		{
			get{return m_TaskType;}
			set{m_TaskType=value;}
		}
		public short TaskStatus
		{
			get{return m_TaskStatus;}
			set{m_TaskStatus=value;}
		}
		public bool IsMutiTriggers
		{
			get{return m_IsMutiTriggers;}
			set{m_IsMutiTriggers=value;}
		}
		public Trigger[] TaskTriggerList
		{
			get{return m_TaskTriggerList;}
			set{m_TaskTriggerList=value;}
		}
		public Trigger TaskTrigger
		{
			get{return m_TaskTrigger;}
			set{m_TaskTrigger=value;}
		}
		public string ApplicationToRun
		{
			get{return m_ApplicationToRun;}
			set{m_ApplicationToRun=value;}
		}
		public string Parameters
		{
			get{return m_Parameters;}
			set{m_Parameters=value;}
		}
		public string CreateApplication
		{
			get{return m_CreateApplication;}
			set{m_CreateApplication=value;}
		}
		public string CreateUser
		{
			get{return m_CreateUser;}
			set{m_CreateUser=value;}
		}
		public short ErrorRetryCount
		{
			get{return m_ErrorRetryCount;}
			set{m_ErrorRetryCount=value;}
		}
		public short ErrorRetryInterval
		{
			get{return m_ErrorRetryInterval;}
			set{m_ErrorRetryInterval=value;}
		}
		public DateTime NextRunTime
		{
			get{return m_NextRunTime;}
			set{m_NextRunTime=value;}
		}
		public string Priority
		{
			get{return m_Priority;}
			set{m_Priority=value;}
		}
		public DateTime NextRunTimeAfter(DateTime after)
		{
			return DateTime.Now;
		}
		public string Run()
		{
			try
			{
				// Cleared first so a message from an earlier run is never returned.
				strResult="";
				switch((TaskTypes)m_TaskType)
				{
					case TaskTypes.EXE:
						RunExe();
						return strResult;
					case TaskTypes.DotNetDll:
						RunDotNetDll();
						return strResult;
					case TaskTypes.DOM:
						RunDom();
						return strResult;
					default:
						throw(new Exception("没有这种人物类型！"));
				}
			}
			catch(Exception e)
			{
				// Runner exceptions already carry their own prefix, so the final message chains
				// both prefixes before the original text.
				throw new Exception("执行任务过程中出现异常->"+e.Message);
			}
		}
		private void RunExe()
		{
			try
			{
				myProc=new Process();
				ProcessStartInfo processToStart;

				// Uses the assembly's folder, not the working directory; if ApplicationToRun is
				// rooted, Path.Combine returns it unchanged.
				string curPath=Path.GetDirectoryName(GetType().Assembly.Location);
				string fileName=Path.Combine(curPath,m_ApplicationToRun);
				
				if(m_Parameters!=null && m_Parameters!="")
				{
					processToStart=new ProcessStartInfo(fileName,m_Parameters);
				}
				else
				{
					processToStart=new ProcessStartInfo(fileName);
				}
				processToStart.WindowStyle=ProcessWindowStyle.Normal;
				myProc.EnableRaisingEvents=true;
				myProc.StartInfo=processToStart;
				// Start returns once the process is launched, so success means started, not
				// finished; the exit code is never read.
				if(myProc.Start())
				{
					strResult="任务已经成功启动："+m_ApplicationToRun+" "+m_Parameters;
				}
				else
				{
					throw(new Exception("执行应用程序"+m_ApplicationToRun+"时出现错误！"));
				}
			}
			catch(Exception e)
			{
				// Logs the original exception before it is replaced by the wrapped one.
				LogManager.WriteLogFile(e,true);
				throw(new Exception("执行应用程序"+this.m_ApplicationToRun+"时出现错误->"+e.Message));
			}
		}
		private void RunDotNetDll()
		{
			try
			{
				//比如格式是UFIDA.Security.Remoting,UFIDA.Security.Remoting.SecurityClient.test
				Assembly asm= System.Reflection.Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location),m_ApplicationToRun));
				string s=m_Parameters;
				// Parameters is split as "TypeName|MethodName", e.g. "Ns.Cls|Run" gives
				// ss[0]="Ns.Cls" and ss[1]="Run"; with no '|' there is no ss[1] and the index
				// throws into the catch.
				string[] ss=s.Split('|');
				// Assembly.CreateInstance returns null for an unknown type, so the next line then
				// throws and is wrapped.
				object obj= asm.CreateInstance(ss[0]);
				// Calls the named method on the new instance with no arguments; its return value
				// is not used.
				object o=obj.GetType().InvokeMember(ss[1],BindingFlags.InvokeMethod,null,obj,null);				
			}
			catch(Exception e)
			{
				throw(new Exception("在执行"+m_Parameters+"的过程中遇到错误->"+e.Message));
			}
		}
		private void RunDom()
		{
		}
		public void Close()
		{
		}
	}
}
