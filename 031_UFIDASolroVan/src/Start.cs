/*
 * Runs a single shared instance that schedules update tasks on three System.Timers timers and
 * checks the service validity period before manual updates. Initialize runs only once, guarded by
 * a lock. It rewrites an outdated server URL in the config file, builds the timers and a
 * TaskManager, then enables the one-shot timer1. timer1's handler runs the startup tasks, arms
 * timerInterval from the computed interval, and only then enables the one-minute scan timer.
 * UpdateNow calls IsOkValidPeriod, which reads the configured patch server, the registry version
 * value and license data from the application server, and turns the resulting state into an
 * argument for a messenger executable. Two boolean variants make the same checks, one with message
 * boxes and one silent, and static helpers adjust registry keys and IIS settings.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using System.Collections;//时间
using System.IO;
using UFIDA.SolroVan.CommonLib;

using UFIDA.SolroVan.InfoCollectorLib;//引入系统信息收集命名空间

using UFIDA.SolroVan.TaskManage;//引入任务调度DLL
using System.Timers;

using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Constants;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using ServiceDesktop.Utils;
using UFIDA.SolroVan.UserControls;

namespace UFIDA.SolroVan
{
	/// <summary>
	/// Summary description for Start.
	/// </summary>
	public class Start
	{
		/// <summary>
		/// Guards only the check-and-set of _initialized, so exactly one caller of Initialize gets
		/// past the guard.
		/// </summary>
		private static readonly Object lockObj = new Object();
		/// <summary>
		/// Recurring one-minute scan timer. It is enabled only after the startup handler for timer1
		/// finishes without an exception.
		/// </summary>
		private System.Timers.Timer timer = null;
		/// <summary>
		/// One-shot timer for startup tasks. No Interval is set, so it fires after the
		/// System.Timers.Timer default of 100 ms once Initialize enables it.
		/// </summary>
		private System.Timers.Timer timer1 = null;
		/// <summary>
		/// Created in Initialize but left disabled there. ExecuteOnTimer1 starts it and sets its
		/// Interval from the minutes returned by TaskManager.CalculateRunTime.
		/// </summary>
		public static System.Timers.Timer timerInterval = null;
		/// <summary>
		/// Static while Initialize is an instance method. Only the single _start instance can
		/// exist, so this acts as a once-per-process flag.
		/// </summary>
		private static bool _initialized;

		/// <summary>
		/// Created eagerly, and the private constructor stops other code from creating a second
		/// instance.
		/// </summary>
		private static Start _start = new Start();
		public static Start Instance
		{
			get
			{
				return Start._start;
			}
		}

		/// <summary>
		/// These shared service objects are reused by every validity check. Each check reassigns
		/// their ServerDateService and WebServerService before it uses them.
		/// </summary>
		private static GetDogInfoService _dogInfoService = new GetDogInfoService();
		private static ServiceProviderInfo _serviceProviderInfo = new ServiceProviderInfo();
		private static ServiceValidPeriodService ServiceValidPeriodService = new ServiceValidPeriodService();
		public static bool bIsOkvalidPeriodStart = false;
		public static bool bIsOkvalidPeriodStartNoSps = false;
		public static bool bIsOkvalidPeriodStartNoSpsALL = false;

		/// <summary>
		/// Holds the cached product-probe result. A null value means SetupInfoCollector has not
		/// been asked yet.
		/// </summary>
		private bool? _hasProduct;
        public bool HasProduct
        {
            get
            {
                // Only the first read runs the probe. Later reads return the cached value,
                // including a cached false.
                if (!_hasProduct.HasValue)
                {
                    SetupInfoCollector infoCollect = new SetupInfoCollector();
                    _hasProduct = infoCollect.GetSetupInfo();
                }
                
				return _hasProduct.Value;
            }
        }


		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
		}

		/// <summary>
		/// Set in Initialize before timer1 is enabled. All three timer handlers dereference it, so
		/// none of them may run before Initialize reaches that point.
		/// </summary>
		private UFIDA.SolroVan.TaskManage.TaskManager myTaskManager = null;//任务管理站点
		private Process MyProcess = null;

		/// <summary>
		/// Private so that Instance stays the only way to reach this class.
		/// </summary>
		private Start()
		{
			//防止以实例方式New 出来的start
		}

		/// <summary>
		/// Sets up the timers and the task manager once. A second call returns at once, even when
		/// the first call stopped early or failed.
		/// </summary>
		public  void Initialize()
		{
			lock (lockObj)
			{
				// The flag is set before any work runs. A failed or short-circuited first attempt
				// is therefore never retried.
				if (_initialized) return;
				_initialized = true;
			}

			try
			{
				// With no product installed, no timers are created. This return also skips the
				// AddPlugInModule call at the end of the method.
				if (!HasProduct)return;
				timer = new System.Timers.Timer();
				timer1 = new System.Timers.Timer();

                //设置定时程序运行间隔为 1 分钟
                timer.Interval = 1 * 1000 * 60;
				// System.Timers.Timer raises Elapsed on a thread-pool thread, not on a UI thread.
				timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);

				timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
				// With AutoReset false, timer1 fires once per enable. Its handler also disables it
				// before doing any work.
				timer1.AutoReset = false;

				//如果补丁服务器的地址是老的地址http://203.0.113.25/spusinfocenter，改成http://updatecenter.example/spusinfocenter
				LogManager.WriteLogFile("判断是否是老的URL配置地址，如果是修改为现在的地址 http://updatecenter.example/spusinfocenter ");
				// UpdateussURL swallows its own errors, so a missing or malformed config file does
				// not stop initialization here.
				UpdateussURL(ConfigFiles.SpusConfig);
				LogManager.WriteLogFile("判断修改成功！");

				LogManager.WriteLogFile("触发 timerInterval_Tick");
				// timerInterval is created without an interval or an Enabled flag. ExecuteOnTimer1
				// configures and starts it later.
				timerInterval = new System.Timers.Timer();
				timerInterval.Elapsed += new System.Timers.ElapsedEventHandler(this.timerInterval_Elapsed);

				//启动manager线程调入任务队列
				LogManager.WriteLogFile("启动 TaskManager");
				myTaskManager = new TaskManager();
				// timer1 is enabled last, so myTaskManager and timerInterval already exist when
				// its handler first runs.
				timer1.Enabled = true;

			}
			catch (Exception e)
			{
				// After a caught failure _initialized stays true, so Initialize is not attempted
				// again in this process.
				MessageBox.Show("启动页面出错！异常信息" + e.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// Runs after normal completion and after a caught exception, but not after the
			// no-product return.
			SetupInfoCollector.AddPlugInModule();
		}

		private void ExecuteOnTimer()
		{
			// Asks TaskManager for the tasks under the "csc" key whose next run time has arrived
			// and runs them. Any error is rethrown as a plain Exception with the same message, and
			// timer_Elapsed shows that message.
			try
			{
				ArrayList taskList = new ArrayList();
				// The empty ArrayList from the previous line is replaced by the list that the scan
				// returns.
				taskList = myTaskManager.ScanNextRunTimeList("csc");
				LogManager.WriteLogFile("ExecuteOnTimer, 扫描任务表，任务数：" + taskList.Count);
				if (taskList.Count != 0)
				{
					RunTaskList(taskList);
				}

			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		private void RunTaskList(ArrayList myAl)
		{
			string taskParameter = "";

			try
			{
				// Tasks run one after another on the calling timer thread. The first task that
				// throws stops the rest of the list, and each task's returned string is ignored.
				int iLen = myAl.Count;
				for (int i = 0; i < iLen; i++)
				{
					Task task = (Task)myAl[i];
					// Parameters is stored before Run, so the wrapped error message names the task
					// that failed. If the cast on the line above fails, the message shows the
					// previous task's parameters, or an empty string for the first task.
					taskParameter = task.Parameters;
					string result = task.Run();
				}
			}
			catch (Exception e)
			{
				throw new Exception("执行任务" + taskParameter + "的过程中出现错误->" + e.Message);
			}
		}

		/// <summary>
		/// 从相应的Web Services取得补丁服务器列表，并保存在配置文件中
		/// </summary>
		private void SetUssList()
		{
			// Reads the proxy and network settings from the internetsetting element, fetches the
			// server list through SolroVanServiceClient and writes it to the usslist value
			// attribute. Any failure, from a missing attribute to a service error, leaves the file
			// unchanged without any notice.
			try
			{
				int method;
				string host, userName, userPwd, domain;
				int port;
				string requireDomain;

				XmlDocument myDoc = new XmlDocument();
				myDoc.Load(ConfigFiles.SpusConfig);
				XmlElement myNode = (XmlElement)myDoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/internetsetting");

				method = int.Parse((myNode.Attributes.GetNamedItem("method").Value).Trim());
				host = (myNode.Attributes.GetNamedItem("host").Value).Trim();
				string myPort = (myNode.Attributes.GetNamedItem("port").Value).Trim();
				// An empty port attribute falls back to 80, so port="" becomes "80" and then 80. A
				// non-numeric port throws and is swallowed by the outer catch.
				if (myPort.Length == 0)
					myPort = "80";

				port = int.Parse(myPort);
				userName = (myNode.Attributes.GetNamedItem("username").Value).Trim();
				userPwd = (myNode.Attributes.GetNamedItem("userpwd").Value).Trim();
				requireDomain = (myNode.Attributes.GetNamedItem("requiredomain").Value).Trim();
				domain = (myNode.Attributes.GetNamedItem("domain").Value).Trim();
				try
				{
					SolroVanServiceClient svc = new SolroVanServiceClient(method, host, port, userName, userPwd, requireDomain, domain, 1);
					svc.TimeOut = 100000;
					string ussList = svc.GetUssListFromWebService();
					XmlElement node = (XmlElement)myDoc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/usslist");
					// The returned list replaces the whole value attribute. Saving then overwrites
					// the same config file that was loaded.
					node.SetAttribute("value", ussList);

					myDoc.Save(ConfigFiles.SpusConfig);
				}
				catch
				{
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 执行开机启动任务
		/// </summary>
		private void ExecuteOnTimer1()
		{
			try
			{
				// Builds the interval schedule first and then runs the startup tasks. This handler
				// is the only place where timerInterval is started.
				int runInterval = 0;

				// Setting Enabled and then calling Stop leaves timerInterval stopped before the
				// interval is recomputed.
				timerInterval.Enabled = true;
				timerInterval.Stop();
				// runInterval is in minutes. For example, 30 becomes 30 * 60 * 1000 = 1,800,000 ms
				// on the next lines.
				myTaskManager.CalculateRunTime(out runInterval);
				// A result of zero or less leaves timerInterval stopped. Only the startup tasks
				// and the one-minute scan then run.
				if (runInterval > 0)
				{
					timerInterval.Start();
					timerInterval.Interval = runInterval * 60 * 1000;
				}

				ArrayList myAlOnSys = new ArrayList();
				// Startup tasks for the "csc" key run after the interval timer is armed. A failure
				// in them does not undo that scheduling.
				myAlOnSys = myTaskManager.ScanTaskListOnSystemStart("csc");
				if (myAlOnSys.Count != 0)
				{
					RunTaskList(myAlOnSys);
				}
			}
			catch (Exception er)
			{
				// The error is logged, then wrapped and rethrown. timer1_Elapsed catches it, so
				// the one-minute timer is never enabled after a startup failure.
				LogManager.WriteLogFile(er, false);
				throw new Exception("开机执行任务过程中出现异常->" + er.Message);
			}
		}

		/// <summary>
		/// 定时执行任务
		/// </summary>
		private void ExecuteOnTimerInterval()
		{
			try
			{
				// Runs the "csc" tasks that are due on the repeating interval. Errors are wrapped
				// with a prefix and then shown by timerInterval_Elapsed.
				ArrayList myAlOnInterval = new ArrayList();
				myAlOnInterval = myTaskManager.ScanTaskLisOnInterval("csc");
				if (myAlOnInterval.Count != 0)
				{
					RunTaskList(myAlOnInterval);
				}
				
			}
			catch (Exception e)
			{
				throw new Exception("循环执行任务的过程中出现异常->" + e.Message);
			}
		}

		/// <summary>
		/// 取得“Web Services地址”，以访问  Update.asmx 取得相应的数据和文件
		/// </summary>
		/// <returns></returns>
		private string GetUpdateClientURl()
		{
			// Builds the Update.asmx address from the config. It uses either the local css host or
			// the ussurl value, depending on the netsetting loadfrom attribute.
			try
			{
				string csshost = "";
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(ConfigFiles.SpusConfig);
				XmlElement subNode = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
				XmlElement netNode = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");
				// The comparison is exact and case-sensitive after trimming. Any other value,
				// including "Local", takes the ussurl branch.
				string loadfrom = netNode.Attributes.GetNamedItem("loadfrom").Value.Trim();
				if (loadfrom == "local")
				{
					XmlElement myNode = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
					csshost = myNode.Attributes.GetNamedItem("css").Value.Trim();//取得补丁接收服务器（即Web Services提供者）的IP或域名
					return "http://" + csshost + "/UfidaSpusInfo/Update.asmx";
				}
				else
				{
					XmlElement myNode = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/ussurl");
					csshost = myNode.Attributes.GetNamedItem("value").Value.Trim();
					// The ussurl value is expected to carry its own scheme and base path. A
					// trailing slash in it would produce a double slash.
					return csshost + "/Update.asmx";
				}
			}
			catch (Exception er)
			{
				throw new Exception("获取Web Services地址的过程中出现异常->" + er.Message);
			}
		}

		//如果补丁服务器的地址是老的地址http://203.0.113.25/spusinfocenter，改成http://updatecenter.example/spusinfocenter
		private void UpdateussURL(string filePath)
		{
			// Rewrites the ussurl value only when it exactly matches the old address. The file is
			// saved only in that case, and every error is swallowed.
			try
			{
				XmlDocument myDoc = new XmlDocument();
				string DDMDm = string.Empty;
				myDoc.Load(filePath);
				XmlElement myNode = (XmlElement)myDoc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/ussurl");
				DDMDm = (myNode.Attributes.GetNamedItem("value").Value).Trim();
				// CompareTo returns 0 only for equal text. The value is already trimmed, but a
				// trailing slash or different letter case makes it count as a different address.
				if (DDMDm.CompareTo("http://203.0.113.25/spusinfocenter") == 0)
				{
					myNode.Attributes.GetNamedItem("value").Value = "http://updatecenter.example/spusinfocenter";
					myDoc.Save(filePath);
					LogManager.WriteLogFile("补丁服务器域名更新成功！");
				}
			}
			catch { }
		}

        /// <summary>
        /// 安装.net framework；设置IIs使其支持32位脚本
        /// </summary>
        public static void MachineSetConfig()
        {
			
            // 安装.net framework【强制启用的方式：将IIS下所有应用程序池勾选“启用32位应用程序”；注册IIS，执行：“...\Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe -iru”】
            SetupInfoCollector.InstalldotNetFramework();

			// 设置IIs使其支持32位脚本
            SetIISConfig();
        }

        public static void SetIISConfig()
        {
            SetupInfoCollector.SetIISCompatibleenable32bitapponwin64();//设置IIS支持32位脚本
        }

		/// <summary>
		/// Only on 64-bit systems, and only when the upgrade marker key under Wow6432Node exists,
		/// removes the older product subkeys, creates the newer ones and bumps the Version default
		/// value. It logs completion in every case.
		/// </summary>
		public static void ModifyRegisMistakeIn64System()
		{
			// Calls SetupInfoCollector.Detect3264, not the private Detect3264 further down. The
			// two return different kinds of values.
			if (SetupInfoCollector.Detect3264() == "64")
			{
				LogManager.WriteLogFile("64位环境下安装升级包没有修改64位对应的注册表的对应的键值。");
				RegistryKey regedit = Registry.LocalMachine;//打开指定路径中的子项
				// Opened writable. When this marker key is missing, nothing in the registry
				// changes.
				RegistryKey regectChilof = regedit.OpenSubKey("SOFTWARE\\Wow6432Node\\Selsaro\\WF\\V8.700\\SPINFO\\KB-U8V10.0-To-U8V10.1", true);

				if (regectChilof != null)
				{
					//从没安装过补丁升级到U8V10.1，直接记为U8V10.1
					//Key "10.000"确认是否安装上一版本补丁升级包，如果安装过，修改注册表的键值信息
					RegistryKey regeditVeson = regedit.OpenSubKey("SOFTWARE\\Wow6432Node\\Selsaro\\WF\\V8.700\\Version", true);
					//10.100对应于U8V10/0
					//KB-U8V10.1 对应于U8V10/1
					RegistryKey regeditSelsaRo = regedit.OpenSubKey("SOFTWARE\\Wow6432Node\\用友软件\\用友U8V10.0", true);
					// Reads the Version key's unnamed default value, which is compared at the end.
					string regKeyValue = regeditVeson.GetValue("").ToString();
					if (regeditSelsaRo != null && regeditSelsaRo.SubKeyCount != 0)
					{
						regeditSelsaRo.DeleteSubKey("8.10.000");//删除 等于10.0的
					}

					//删除创建选项 用友U8V10.0 用友U8V10.1
					//只针对产品的大版本号进行变化
					RegistryKey regelocalSoft = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Wow6432Node\\\\用友软件", true);
					if (regelocalSoft != null && regelocalSoft.SubKeyCount != 0)
					{
						// Only an exact subkey-name match is deleted. Other version subkeys are
						// left in place.
						string[] stringVesonName = regelocalSoft.GetSubKeyNames();
						foreach (string vername in stringVesonName)
						{
							if (vername == "用友U8V10.0")
							{
								regelocalSoft.DeleteSubKey("用友U8V10.0");
							}
						}
					}
					
					//监控升级到U8v10.1从没有安装过补丁
					regelocalSoft.CreateSubKey("用友U8V10.1");
					// Reopened writable so that the child key can be added under the key just
					// created.
					RegistryKey regelocalSoftVerson = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Wow6432Node\\\\用友软件\\\\用友U8V10.1", true);
					regelocalSoftVerson.CreateSubKey("8.10.000");

					//本版更新后只安装过2个补丁
					if (regKeyValue == "10.000")
					{
						regeditVeson.SetValue("", "10.100");
					}
				}
			}

			// Also logged on 32-bit systems and when the marker key is absent, so the message does
			// not prove that anything changed.
			LogManager.WriteLogFile("修改注册表完成！。");
		}

		private void menuAbout_Click(object sender, EventArgs e)
		{
			try	
			{
				// Modal: this blocks the calling thread until the dialog closes.
				AboutDialog dlg = new AboutDialog();
				dlg.ShowDialog();
			}
			catch(Exception er)	
			{
				MessageBox.Show("显示about窗体出错！异常信息：" + er.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void menuSetting_Click(object sender, EventArgs e)
		{
			try	
			{

				// GloableVariables.isActive keeps a second settings window from opening. The form
				// is shown modeless, so this call returns at once.
				if (GloableVariables.isActive == true)
				{
					MessageBox.Show("配置页面已经打开！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					LogManager.WriteLogFile("启动   SettingForm（）");
					SettingForm setting = new SettingForm();
                    setting.Show();
				}
			}
			catch(Exception er)
			{
				MessageBox.Show("显示配置窗体出错！异常信息：" + er.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void menuUpdate_Click(object sender, EventArgs e)
		{
			UpdateNow();
		}

		/// <summary>
		/// 打开立即更新客户端页面
		/// </summary>
		public static void UpdateNow()
		{
			// Runs the validity check without install mode and with no grid. It then starts the
			// messenger executable with a code that tells it which outcome to show.
			try
			{
				// The executable is expected in the same folder as this assembly.
				string path = Path.GetDirectoryName(typeof(Start).Assembly.Location) + "\\SolroVanMessager.exe";

				// Each result code maps to a fixed argument. For example, 2 (passed) starts the
				// messenger with "3000" and 4 (expired) with "3040". Codes 0, 9 and 10, and any
				// unlisted code, start nothing.
				switch (IsOkValidPeriod(false,null))
				{
					case 0:
						break;
					case 1:
						Process.Start(path, "3010");
						break;
					case 2:
						Process.Start(path, "3000");
						break;
					case 3:
						Process.Start(path, "3030");
						break;
					case 4:
						Process.Start(path, "3040");
						break;
					case 5:
						Process.Start(path, "3050");
						break;
					case 6:
						Process.Start(path, "3060");
						break;
					case 7:
						Process.Start(path, "3070");
						break;
					case 8:
						Process.Start(path, "3080");
						break;
					case 11:
						Process.Start(path, "3110");
						break;
					case 22:
						Process.Start(path, "3220");
						break;
					case 9:
						break;
					case 10:
						break;
				}

			}
			catch (Exception er)
			{
				// This also catches Process.Start failures, such as a missing messenger
				// executable.
				MessageBox.Show("立即更新任务执行失败！异常信息：" + er.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		public static bool IsOkValidPeriodForCloudNoTips(bool install, FileGrid gridPackList)
		{
			// Silent check. It returns true for the three reserved server values and for registry
			// versions other than 12.0, 12.1 and 12.5. It returns false for an empty css, no
			// application server, unreadable product data, the excluded service code, any failed
			// state, or any exception.
			try
			{
				XmlDocument myDoc = new XmlDocument();
				myDoc.Load(ConfigFiles.SpusConfig);
				XmlElement myNode = (XmlElement)myDoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
				// XmlElement.GetAttribute returns an empty string when the attribute is missing.
				// That empty value ends at the empty check below, while a missing element throws
				// and is caught.
				string css = myNode.GetAttribute("css");
				// Reserved server names are checked before anything else and skip every license
				// check.
				if (css.ToLower().Equals("u8patchsrv")
					|| css.Equals("172.16.3.100")
					|| css.Equals("172.16.75.100"))
				{
					return true;
				}


				if (string.IsNullOrEmpty(css))
				{
					//本地的补丁服务器地址没有配置
					return false;
				}

				RegistryKey regedit = Registry.LocalMachine;
				RegistryKey regectChilof = regedit.OpenSubKey("SOFTWARE\\Selsaro\\WF\\V8.700\\Version", true);
				string regKeyValue = regectChilof.GetValue("").ToString();
				// The registry default value is parsed as a double, so "12.1" becomes 12.1. A
				// value that cannot be parsed throws and is caught as false.
				double u8version = Convert.ToDouble(regKeyValue);
				LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - U8版本" + u8version);
				// Only these three versions go through license validation. Any other parsed
				// version returns true at the end of the try block.
				if (u8version == 12.0 || u8version == 12.1 || u8version == 12.5)
				{
					if (!string.IsNullOrEmpty(ServiceDesktop.UserConfig.U8AppServer))
					{
						// Fresh services are assigned to the shared static objects on every call
						// before they are used.
						ServiceValidPeriodService.ServerDateService = new ServerDateService();
						_dogInfoService.WebServerService = new ReservedWebServerService();
						ReadDogError readDogErr = default(ReadDogError);
						// A null result means the license data could not be read from the
						// application server. readDogErr is not examined.
						ProductData productData = _dogInfoService.TryGetDogInfo(ServiceDesktop.UserConfig.U8AppServer, out readDogErr);
						if (productData != null)
						{
							LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 服务识别码：" +
													productData.ServiceCode);

							//企业产品线手机服务识别码的特殊性:暂定："0111125287"，当数据库为T_CONTROL_CORE_SQ的时候
							if (productData.ServiceCode.Trim().Equals("0111125287"))
								return false;

							//检查：服务是否联网
							if (SystemInfoHelper.IsInternetConnected("http://cloudapi.example"))
							{
								//云产品规则不需要检验磁盘信息
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 联网");
								// When the internet check succeeds, the state comes from
								// IsOkServiceValidPeriod. It is turned into a bool silently.
								if (ServiceValidPeriodService.IsConnectNet(productData))
									return ShowTipsByServiceValidPeriodStateForCloud(
										ServiceValidPeriodService.IsOkServiceValidPeriod(productData));
								return ShowTipsByServiceValidPeriodStateForCloud(
									ServiceValidPeriodService.IsOkServiceValidPeriod(productData));
							}

							// Offline update without install uses the locally stored validity
							// period for this service code, css and server.
							if (!install)
							{
								//更新
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 不联网，立即更新");
								return
									ShowTipsByServiceValidPeriodStateForCloud(
										ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																					css,
																					ServiceDesktop.UserConfig.U8AppServer));
							}

							//安装
							//如果网络不可用
							//判断本地有效期是否有效

							LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 不联网，在已下载补丁中点击安装安装");
							// Offline install requires the local period to be valid, and then
							// every checked package to be dated no later than one day past the
							// local date.
							if (ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																			css,
																			ServiceDesktop.UserConfig.U8AppServer) == ServiceValidPeriodState.Success)
							{
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期验证通过，比较补丁名称日期");
								//本地有效期验证通过
								DateTime localDate = ServiceValidPeriodService.GetLocalSpsDate(css);
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期时间：" + localDate);
								for (int i = 0; i < gridPackList.CheckedItems.Count; i++)
								{
									// The fourth '-'-separated part of the package name must start
									// with six digits in year-month-day order. Digits ab cd ef
									// become "20ab-cd-ef". A shorter name throws and is caught as
									// false.
									string pathName = gridPackList.CheckedItems[i].Name.Split('-')[3];
									DateTime packDate = DateTime.Parse("20" + pathName.Substring(0, 2) + "-" + pathName.Substring(2, 2) + "-"
																		+ pathName.Substring(4, 2));
									// One day of grace applies. A package dated exactly one day
									// after localDate passes, and a later one fails as out of
									// date.
									if (packDate > localDate.AddDays(1))
									{
										LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 异常补丁名称："+gridPackList.CheckedItems[i].Name);
										return ShowTipsByServiceValidPeriodStateForCloud(ServiceValidPeriodState.ServiceOutOfDate);
									}
								}
								// An empty selection also passes.
								return true;
							}
							LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期验证不通过");
							// GetLocalSpsPeriod is queried again here to obtain the failing state.
							return
								ShowTipsByServiceValidPeriodStateForCloud(
									ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																				css,
																				ServiceDesktop.UserConfig.U8AppServer));

						}
						// The product data could not be read.
						return false;
					}
					else
					{
						return false;
					}
				}
				return true;
			}
			catch (Exception e)
			{
				// Every failure path, from a missing config node to a bad package name, ends here
				// as false after logging.
				LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - catch exception " + e.Message);
				return false;
			}
		}
		

		public static bool IsOkValidPeriodForCloud(bool install, FileGrid gridPackList)
        {
            // Follows the same decisions as IsOkValidPeriodForCloudNoTips. It also shows a message
            // box for each false outcome: a missing server, the excluded code, unreadable license
            // data, or no application server. State failures are shown through
            // ShowTipsByServiceValidPeriodState.
            try
            {
				XmlDocument myDoc = new XmlDocument();
				myDoc.Load(ConfigFiles.SpusConfig);
				XmlElement myNode = (XmlElement)myDoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
                string css = myNode.GetAttribute("css");
                if (css.ToLower().Equals("u8patchsrv")
                    || css.Equals("172.16.3.100")
                    || css.Equals("172.16.75.100"))
                {
                    return true;
                }


                // Here an empty css prompts the user to configure the server before it returns
                // false.
                if (string.IsNullOrEmpty(css))
                {
                    //如果本地的补丁服务器地址没有配置，提示用户进行配置
                    System.Windows.Forms.MessageBox.Show("请输入补丁服务器的地址！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

				RegistryKey regedit = Registry.LocalMachine;
                RegistryKey regectChilof = regedit.OpenSubKey("SOFTWARE\\Selsaro\\WF\\V8.700\\Version", true);
				string regKeyValue = regectChilof.GetValue("").ToString();
                double u8version=Convert.ToDouble(regKeyValue);
                LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - U8版本"+u8version);
                if (u8version == 12.0 || u8version == 12.1 || u8version == 12.5)
                {
                    if (!string.IsNullOrEmpty(ServiceDesktop.UserConfig.U8AppServer))
                    {
                        ServiceValidPeriodService.ServerDateService = new ServerDateService();
                        _dogInfoService.WebServerService = new ReservedWebServerService();
                        ReadDogError readDogErr = default(ReadDogError);
						ProductData productData = _dogInfoService.TryGetDogInfo(ServiceDesktop.UserConfig.U8AppServer, out readDogErr);
                        if (productData != null)
                        {

							LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 服务识别码：" +
													productData.ServiceCode);

							//企业产品线手机服务识别码的特殊性:暂定："0111125287"，当数据库为T_CONTROL_CORE_SQ的时候
							if (productData.ServiceCode.Trim().Equals("0111125287"))
							{
								System.Windows.Forms.MessageBox.Show("提示：该服务识别码不支持安装补丁!");
								return false;
							}

                            //检查：服务是否联网
							if (SystemInfoHelper.IsInternetConnected("http://cloudapi.example"))
							{
								//云产品规则不需要检验磁盘信息
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 联网");
								// The online state is turned into a bool, and a message is shown
								// for any state other than Success.
								if (ServiceValidPeriodService.IsConnectNet(productData))
									return ShowTipsByServiceValidPeriodState(
										ServiceValidPeriodService.IsOkServiceValidPeriod(productData));
								return ShowTipsByServiceValidPeriodState(
									ServiceValidPeriodService.IsOkServiceValidPeriod(productData));
							}
							else
							{
								if (!install)
								{
									//更新
									LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 不联网，立即更新");
									return
										ShowTipsByServiceValidPeriodState(
											ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																						css,
																						ServiceDesktop.UserConfig.U8AppServer));
								}

								//安装
								//如果网络不可用
								//判断本地有效期是否有效

								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 不联网，在已下载补丁中点击安装安装");
								if (ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																				css,
																				ServiceDesktop.UserConfig.U8AppServer) == ServiceValidPeriodState.Success)
								{
									LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期验证通过，比较补丁名称日期");
									//本地有效期验证通过
									DateTime localDate =
										ServiceValidPeriodService.GetLocalSpsDate(css);
									LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期时间：" + localDate);
									// gridPackList is used only on the offline install path, so
									// callers that pass true for install must pass a non-null
									// grid.
									for (int i = 0; i < gridPackList.CheckedItems.Count; i++)
									{
										string pathName = gridPackList.CheckedItems[i].Name.Split('-')[3];
										DateTime packDate =
											DateTime.Parse("20" + pathName.Substring(0, 2) + "-" + pathName.Substring(2, 2) + "-"
														   + pathName.Substring(4, 2));
										if (packDate > localDate.AddDays(1))
										{
											LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 异常补丁名称："+gridPackList.CheckedItems[i].Name);
											return ShowTipsByServiceValidPeriodState(ServiceValidPeriodState.ServiceOutOfDate);
										}
									}
									return true;
								}
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期验证不通过");
								return
									ShowTipsByServiceValidPeriodState(
										ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																					css,
																					ServiceDesktop.UserConfig.U8AppServer));
							}
                        }
                        else
                        {
                            // Reached when TryGetDogInfo returns null.
                            MessageBox.Show("未能获取U8服务授权信息，不能更新补丁，请检查加密服务器是否正常、加密狗是否正确!", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    else
                    {
                        // Reached when no application server is configured.
                        MessageBox.Show("您需要配置U8应用服务器才能更新补丁!", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - catch exception " + e.Message);
                return false;
            }
        }

		/// <summary>
		/// 0 无法更新
		/// 1 无法获取服务有效期
		/// 2 一切正常
		/// 3 补丁名称异常
		/// 4 产品过SPS期限，或已下载的补丁名称日期在SPS之外
		/// 5 U8应用服务器STS太低
		/// 6 授权文件与服务识别码不一致
		/// 7、8 有效期类型不支持
		/// 11 未能获取U8服务授权信息
		/// 22 没有配置U8应用服务器
		/// </summary>
		/// <param name="install"></param>
		/// <param name="gridPackList"></param>
		/// <returns></returns>
		public static int IsOkValidPeriod(bool install, FileGrid gridPackList)
		{
			// Returns the numeric codes listed in the summary. It returns 2 for the reserved
			// servers and for versions outside 12.0, 12.1 and 12.5, 0 for an empty css, the
			// excluded code or any exception, 11 for unreadable license data and 22 for no
			// application server. Codes from states come from
			// ShowTipsByServiceValidPeriodStateForCloudAndData.
			try
			{
				XmlDocument myDoc = new XmlDocument();
				myDoc.Load(ConfigFiles.SpusConfig);
				XmlElement myNode =
					(XmlElement)
					myDoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
				string css = myNode.GetAttribute("css");
				if (css.ToLower().Equals("u8patchsrv")
					|| css.Equals("172.16.3.100")
					|| css.Equals("172.16.75.100"))
				{
					// 2 is the same code that the state mapping gives for Success, so UpdateNow
					// treats reserved servers as passed.
					return 2;
				}

				// Only this early exit and the excluded service code show a message box. The other
				// outcomes are reported through the returned code.
				if (string.IsNullOrEmpty(css))
				{
					//如果本地的补丁服务器地址没有配置，提示用户进行配置
					System.Windows.Forms.MessageBox.Show("请输入补丁服务器的地址！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return 0;
				}

				RegistryKey regedit = Registry.LocalMachine;
				RegistryKey regectChilof =
					regedit.OpenSubKey("SOFTWARE\\Selsaro\\WF\\V8.700\\Version", true);
				string regKeyValue = regectChilof.GetValue("").ToString();
				double u8version = Convert.ToDouble(regKeyValue);
				LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - U8版本" + u8version);
				if (u8version == 12.0 || u8version == 12.1 || u8version == 12.5)
				{
					if (!string.IsNullOrEmpty(ServiceDesktop.UserConfig.U8AppServer))
					{
						ServiceValidPeriodService.ServerDateService = new ServerDateService();
						_dogInfoService.WebServerService = new ReservedWebServerService();
						ReadDogError readDogErr = default(ReadDogError);
						ProductData productData = _dogInfoService.TryGetDogInfo(ServiceDesktop.UserConfig.U8AppServer,
																				out readDogErr);
						if (productData != null)
						{

							LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 服务识别码：" +
													productData.ServiceCode);

							//企业产品线手机服务识别码的特殊性:暂定："0111125287"，当数据库为T_CONTROL_CORE_SQ的时候
							if (productData.ServiceCode.Trim().Equals("0111125287"))
							{
								System.Windows.Forms.MessageBox.Show("提示：该服务识别码不支持安装补丁!");
								return 0;
							}

							//检查：服务是否联网
							if (
								SystemInfoHelper.IsInternetConnected(
									"http://cloudapi.example"))
							{
								//云产品规则不需要检验磁盘信息
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 联网");
								if (ServiceValidPeriodService.IsConnectNet(productData))
									return ShowTipsByServiceValidPeriodStateForCloudAndData(
										ServiceValidPeriodService.IsOkServiceValidPeriod(productData));
								return ShowTipsByServiceValidPeriodStateForCloudAndData(
									ServiceValidPeriodService.IsOkServiceValidPeriod(productData));
							}
							else
							{
								//不用网进行判断
								if (ServiceValidPeriodService.IsConnectNet(productData))
									return ShowTipsByServiceValidPeriodStateForCloudAndData(
										ServiceValidPeriodService.IsOkServiceValidPeriod(productData));
								if (!install)
								{
									//更新
									LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 不联网，立即更新");
									return
										ShowTipsByServiceValidPeriodStateForCloudAndData(
											ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																						css,
																						ServiceDesktop.UserConfig.U8AppServer));
								}

								//安装
								//如果网络不可用
								//判断本地有效期是否有效

								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 不联网，在已下载补丁中点击安装安装");
								if (ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																				css,
																				ServiceDesktop.UserConfig.U8AppServer) ==
									ServiceValidPeriodState.Success)
								{
									LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期验证通过，比较补丁名称日期");
									//本地有效期验证通过
									DateTime localDate =
										ServiceValidPeriodService.GetLocalSpsDate(css);
									LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期时间：" + localDate);
									// gridPackList is used only on the offline install path.
									// UpdateNow passes null with install false, so it never
									// reaches this loop.
									for (int i = 0; i < gridPackList.CheckedItems.Count; i++)
									{
										string pathName = gridPackList.CheckedItems[i].Name.Split('-')[3];
										DateTime packDate =
											DateTime.Parse("20" + pathName.Substring(0, 2) + "-" + pathName.Substring(2, 2) + "-"
														   + pathName.Substring(4, 2));
										if (packDate > localDate.AddDays(1))
										{
											LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 异常补丁名称：" + gridPackList.CheckedItems[i].Name);
											return ShowTipsByServiceValidPeriodStateForCloudAndData(ServiceValidPeriodState.ServiceOutOfDate);
										}
									}
									// All checked packages fall within the local period plus one
									// day.
									return 2;
								}
								LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - 本地有效期验证不通过");
								return
									ShowTipsByServiceValidPeriodStateForCloudAndData(
										ServiceValidPeriodService.GetLocalSpsPeriod(productData.ServiceCode,
																					css,
																					ServiceDesktop.UserConfig.U8AppServer));
							}
						}
						//不能更新补丁，请检查加密服务器是否正常、加密狗是否正确!
						return 11;
					}
					else
					{
						//您需要配置U8应用服务器才能更新补丁
						return 22;
					}
				}
				// Versions other than the three listed are not license-checked.
				return 2;
			}
			catch (Exception e)
			{
				LogManager.WriteLogFile("[Start] - IsOkValidPeriod() - catch exception " + e.Message);
				// 0 makes UpdateNow start nothing, so failures here show nothing beyond the log
				// entry.
				return 0;
			}
		}

		/// <summary>
		/// Shows the matching message for each non-valid state. Only Success returns true; unknown
		/// states return false without a message.
		/// </summary>
		static bool ShowTipsByServiceValidPeriodState(ServiceValidPeriodState state)
		{
			switch (state)
			{
				case ServiceValidPeriodState.None://无法获取U8服务授权信息，不能更新补丁，请检查加密服务器是否正常、加密狗是否正确!
					MessageBox.Show("未能获取您的服务有效期不能更新补丁!请确认服务识别码是否有效!", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				case ServiceValidPeriodState.Success:
					return true;
				case ServiceValidPeriodState.ServiceOutOfDate:
					// Builds the expiry text from the provider name, phone and period held in the
					// shared _serviceProviderInfo object.
					string SPinTel = _serviceProviderInfo.ServiceProviderName;
					string spTel = _serviceProviderInfo.ServiceProviderTel;
					string SPValidPeriod = _serviceProviderInfo.ServiceValidPeriod;
					//影响使用盘
					string tipMessage = "您的用友标准产品支持服务(SPS)已到期" + SPValidPeriod + "，不能更新补丁。\r\n为了不影响您对U8产品的使用，请选择下列任一方式购买SPS产品：\r\n1.请联系您的服务提供商" + SPinTel + ",联系电话" + spTel + ",进行SPS服务产品购买。\r\n2.请登录用友服务商城http://servicemall.example购买SPS服务产品。";
					// Shown as a modal dialog, so this call blocks until the user closes it.
					new ServiceDesktop.Controls.TipMessageFrom(tipMessage) { Text = "提示" }.ShowDialog();
					return false;
				case ServiceValidPeriodState.U8ServiceUpdate://U8应用服务器STS太低
					MessageBox.Show("请更新U8应用服务器上的ISD到最新版本!", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				case ServiceValidPeriodState.NotMatching:
					MessageBox.Show("导入的授权文件与当前使用的服务识别码不一致，不能更新补丁!", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				case ServiceValidPeriodState.AuthorizeFileNotExist://当前有效期类型不支持
					MessageBox.Show("无法更新补丁,请按以下步骤操作:\r\n1.升级补丁更新服务端到最新版本\r\n2.访问http://servicemall.example/up_service/进入服务入口,下载授权文件\r\n3.进入补丁更新服务端导入授权文件", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				case ServiceValidPeriodState.WhiteListServiceOutOfDate://当前有效期类型不支持
					MessageBox.Show("无法更新补丁,请按以下步骤操作:\r\n1.访问http://servicemall.example/up_service/进入服务入口,下载授权文件\r\n2.进入补丁更新服务端导入授权文件", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				default:
					return false;
			}
		}

		/// <summary>
		/// Turns a state into the numeric code used by UpdateNow and shows nothing. The expiry text
		/// built for ServiceOutOfDate is not shown or returned here.
		/// </summary>
		static int ShowTipsByServiceValidPeriodStateForCloudAndData(ServiceValidPeriodState state)
		{
			// The mapping matches UpdateNow's switch. None gives 1, Success 2, ServiceOutOfDate 4,
			// U8ServiceUpdate 5, NotMatching 6, AuthorizeFileNotExist 7, WhiteListServiceOutOfDate
			// 8 and any other state 0. For example, NotMatching returns 6, and UpdateNow then
			// passes "3060".
			switch (state)
			{
				case ServiceValidPeriodState.None://无法获取U8服务授权信息，不能更新补丁，请检查加密服务器是否正常、加密狗是否正确!
					return 1;
				case ServiceValidPeriodState.Success:
					return 2;
				case ServiceValidPeriodState.ServiceOutOfDate:
					string SPinTel = _serviceProviderInfo.ServiceProviderName;
					string spTel = _serviceProviderInfo.ServiceProviderTel;
					string SPValidPeriod = _serviceProviderInfo.ServiceValidPeriod;
					//影响使用盘
					string tipMessage = "您的用友标准产品支持服务(SPS)已到期" + SPValidPeriod + "，不能更新补丁。\r\n为了不影响您对U8产品的使用，请选择下列任一方式购买SPS产品：\r\n1.请联系您的服务提供商" + SPinTel + ",联系电话" + spTel + ",进行SPS服务产品购买。\r\n2.请登录用友服务商城http://servicemall.example购买SPS服务产品。";
					return 4;
				case ServiceValidPeriodState.U8ServiceUpdate://U8应用服务器STS太低
					return 5;
				case ServiceValidPeriodState.NotMatching:
					return 6;
				case ServiceValidPeriodState.AuthorizeFileNotExist://当前有效期类型不支持
					return 7;
				case ServiceValidPeriodState.WhiteListServiceOutOfDate://当前有效期类型不支持
					return 8;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Silent variant: only Success gives true.
		/// </summary>
		static bool ShowTipsByServiceValidPeriodStateForCloud(ServiceValidPeriodState state)
		{
			// The ServiceOutOfDate branch builds its text but discards it, so every state other
			// than Success gives false without any user feedback.
			switch (state)
			{
				case ServiceValidPeriodState.None://无法获取U8服务授权信息，不能更新补丁，请检查加密服务器是否正常、加密狗是否正确!
					return false;
				case ServiceValidPeriodState.Success:
					return true;
				case ServiceValidPeriodState.ServiceOutOfDate:
					string SPinTel = _serviceProviderInfo.ServiceProviderName;
					string spTel = _serviceProviderInfo.ServiceProviderTel;
					string SPValidPeriod = _serviceProviderInfo.ServiceValidPeriod;
					//影响使用盘
					string tipMessage = "您的用友标准产品支持服务(SPS)已到期" + SPValidPeriod + "，不能更新补丁。\r\n为了不影响您对U8产品的使用，请选择下列任一方式购买SPS产品：\r\n1.请联系您的服务提供商" + SPinTel + ",联系电话" + spTel + ",进行SPS服务产品购买。\r\n2.请登录用友服务商城http://servicemall.example购买SPS服务产品。";
					return false;
				case ServiceValidPeriodState.U8ServiceUpdate://U8应用服务器STS太低
					return false;
				case ServiceValidPeriodState.NotMatching:
					return false;
				case ServiceValidPeriodState.AuthorizeFileNotExist://当前有效期类型不支持
					return false;
				case ServiceValidPeriodState.WhiteListServiceOutOfDate://当前有效期类型不支持
					return false;
				default:
					return false;
			}
		}

		/// <summary>
		/// Returns the registry base path to use. It returns the Wow6432Node form when cmd.exe
		/// exists in the system folder and both cmd.exe and msiexec.exe exist in the sibling
		/// SysWOW64 folder, and the plain form otherwise.
		/// </summary>
		private static string Detect3264()
		{
			// 32位脚本支持
			// HKLM\SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\SPINFO\KB-U8V10.0-To-U8V10.1\InstallLocation

			string bulidstring = null;

			string systemPath = Environment.GetFolderPath(System.Environment.SpecialFolder.System);

			// The last path segment is replaced, so "C:\Windows\system32" becomes
			// "C:\Windows\SysWOW64".
			string syswow32Path = systemPath.Substring(0, systemPath.LastIndexOf("\\")) + "\\SysWOW64";

			if (File.Exists(systemPath + "\\cmd.exe") && File.Exists(syswow32Path + "\\cmd.exe") && File.Exists(syswow32Path + "\\msiexec.exe"))
			{
				// 兼容文件夹是否存在
				bulidstring = @"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700";

			}
			else
			{
				bulidstring = @"SOFTWARE\Selsaro\WF\V8.700";
			}

			return bulidstring;
		}

		/// <summary>
		/// 用于监控升级到U8v10.1从没有安装过补丁
		/// 修改上次没有修改到最新补丁安装的补丁管理器的注册表键值
		/// </summary>
		/// <param name="path">"SOFTWARE\\Wow6432Node\\用友软件\\用友U8V10.1</param>
		/// <param name="key">8.10.000</param>
		private static void IsRegeditKeyExit(string path, string key)//监控升级到U8v10.1从没有安装过补丁
		{
			//判断key是否存在路径path中

			string[] arrs = null;

			// Looks for a value named key under path and returns when it finds one. Otherwise it
			// creates a subkey path\key and writes a value with that same name set to "1".
			Microsoft.Win32.RegistryKey regVersion = Microsoft.Win32.Registry.LocalMachine;

			Microsoft.Win32.RegistryKey regLoc = regVersion.OpenSubKey(path);

			// Value names are searched here, while the fallback below creates a subkey. A subkey
			// named key alone does not end the search early.
			arrs = regLoc.GetValueNames();

			foreach (string a in arrs)
			{
				if (a == key)
				{
					// This closes the LocalMachine root handle, not the opened subkey.
					regVersion.Close();
					return;
				}
			}

			//如果存在用友U8V10.1从没有安装过补丁,从没有设置补丁管理器的最新状态，需要在path路径创建一个与key相同的名称便于修改到最新的安装补丁状态
			regLoc = regVersion.CreateSubKey(path + "\\" + key);
			regLoc.SetValue(key, "1");
			regVersion.Close();
		}

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread each minute. Any scan or task error is shown in a
            // message box from that thread, and the timer keeps running.
            try
            {
                ExecuteOnTimer();
            }
            catch (Exception er)
            {
                MessageBox.Show("lorvifen U8自动更新扫描是否有任务要执行过程中出现异常！异常信息：" + er.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Disabled before the startup work. The one-minute timer is enabled only if
                // ExecuteOnTimer1 returns without throwing.
                timer1.Enabled = false;
                ExecuteOnTimer1();
                timer.Enabled = true;
            }
            catch (Exception er)
            {
                MessageBox.Show("开机执行任务出错！异常信息：" + er.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void timerInterval_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Each interval tick runs the due interval tasks. A failure is reported but does
                // not stop later ticks.
                LogManager.WriteLogFile("创建新线程执行任务");
                ExecuteOnTimerInterval();
            }
            catch (Exception er)
            {
                MessageBox.Show("循环执行任务出错！异常信息：" + er.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        
	}
}
