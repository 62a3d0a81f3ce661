/*
 * Fills in the default subscription entry of the subscription config from the setup info file. The
 * constructor loads both files into memory. SetDefaultSubInfo copies the product, version, install
 * site and module codes into the sub element marked isdefault='y', and then sets hassetdefault to
 * "y". SetDefaultSubInfoInTask does this and saves only when subscribing is allowed and the flag
 * still reads "N". SetDefaultSubInfoInMenu always refills the entry in memory and hands back the
 * updated element without saving. GetUpdateClientURl builds the update service URL from the net
 * settings.
 */
using System;
using System.Xml;

namespace UFIDA.SolroVan.InfoCollectorLib
{
	/// <summary>
	/// 在Setup过程中设置默认订阅
	/// </summary>
	public class SetDefaultSub
	{
		/// <summary>
		/// setupDom is only read; subDom is the document that gets changed and, on the task path,
		/// written back to SpusConfig.
		/// </summary>
		private System.Xml.XmlDocument setupDom=null;
		private System.Xml.XmlDocument subDom=null;
		public SetDefaultSub()
		{
			try
			{
				setupDom = new System.Xml.XmlDocument();
				subDom = new System.Xml.XmlDocument();
				setupDom.Load(CommonLib.ConfigFiles.SolroVanInfo);
				subDom.Load(CommonLib.ConfigFiles.SpusConfig);
			}
			catch(Exception ex)
			{
				// Rewraps any load failure as a plain Exception that carries only the message.
				throw new Exception(ex.Message);
			}
		}
		public void SetDefaultSubInfoInTask()
		{
			CommonLib.LogManager.WriteLogFile("从任务表生成默认订阅，要判断是否已经设置  SetDefaultSubInfoInTask()");
			try
			{
				// When subscribing is not allowed, neither file is touched.
				if(!RegHelper.AllowSubscribe)
					return;
				XmlElement csclElement = (XmlElement)subDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
				// The flag is trimmed and upper-cased, so "n" or " N " also trigger the fill,
				// while the "y" written by SetDefaultSubInfo skips it on later runs.
				if(csclElement.Attributes.GetNamedItem("hassetdefault").Value.Trim().ToUpper()=="N")
				{
					this.SetDefaultSubInfo();
					//保存到文件中
					subDom.Save(CommonLib.ConfigFiles.SpusConfig);
				}
			}
			catch(Exception ex)
			{
				throw new Exception("生成默认订阅的过程中出现异常->"+ex.Message);
			}
		}
		/// <summary>
		/// The changes stay only in this instance's subDom; nothing is saved here.
		/// </summary>
		public void SetDefaultSubInfoInMenu(out XmlElement defaultNode)
		{
			try
			{
				this.SetDefaultSubInfo();
				// If no default sub exists, SetDefaultSubInfo has already thrown, so this returns
				// the element it just updated.
				defaultNode = (XmlElement)subDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo/sub[@isdefault='y']");
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		private void SetDefaultSubInfo()
		{
			try
			{
				//获取节点
				XmlElement csclElement = (XmlElement)subDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");
				XmlElement subElement = (XmlElement)subDom.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo/sub[@isdefault='y']");
				XmlElement destElement = (XmlElement)setupDom.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
				//获取信息
				subElement.SetAttribute("product",destElement.Attributes.GetNamedItem("product").Value.Trim());
				subElement.SetAttribute("version",destElement.Attributes.GetNamedItem("version").Value.Trim());
				subElement.SetAttribute("installsite",destElement.Attributes.GetNamedItem("installsite").Value.Trim());
				string standardcode="";
				// Joins the standardcode of each element child with "|". For children GL and FA
				// the result is "GL|FA"; text and comment nodes are skipped.
				int len = destElement.ChildNodes.Count;
				for(int i=0;i<len;i++)
				{
					if(destElement.ChildNodes[i].NodeType == XmlNodeType.Element)
					{
						// The check is on the text built so far, so an empty first code adds no
						// leading separator: "" then "FA" gives "FA".
						if(standardcode.Trim().Length==0)
						{
							standardcode=destElement.ChildNodes[i].Attributes.GetNamedItem("standardcode").Value.Trim();
						}
						else
						{
							standardcode=standardcode+"|"+destElement.ChildNodes[i].Attributes.GetNamedItem("standardcode").Value.Trim();
						}
					}
				}
				subElement.SetAttribute("module",standardcode);			
				//设置系统中并且记录
				csclElement.SetAttribute("hassetdefault","y");
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}		
		public void ExecUpdateClient()
		{
		}
		/// <summary>
		/// 获取Web Services地址
		/// </summary>
		private string GetUpdateClientURl()//不会返回Null
		{
			try
			{
				//获取本机局域网IP
				string strIPAddress="";
				//读取路代服务器配置文件，默认采用用户在客户端配置的订阅内容
				//获取配置文件
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.Load(UFIDA.SolroVan.CommonLib.ConfigFiles.SpusConfig);
				//获取节点
				XmlElement csclElement = (XmlElement)doc.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");				
				XmlElement netElement = (XmlElement)doc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");	
				//判断连接模式-根据存储方式的不同，采用不同的方式获取本地IP
				string loadfrom =netElement.Attributes.GetNamedItem("loadfrom").Value.Trim();
				XmlElement localElement=null;
				if(loadfrom=="local")//本地中取
				{
					localElement = (XmlElement)doc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");	
					//只使用css中的ip和端口，其他信息暂时都去掉
					strIPAddress = localElement.Attributes.GetNamedItem("css").Value.Trim();
					return "http://"+strIPAddress+"/UfidaSpusInfo/Update.asmx";
				}
				XmlElement othersettingElement =(XmlElement)doc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/ussurl");	
				strIPAddress = othersettingElement.Attributes.GetNamedItem("value").Value.Trim();
				// The ussurl value is used as given, so it must already carry the scheme and path
				// base.
				return strIPAddress+"/Update.asmx";
			}
			catch(Exception ex)
			{
				throw new Exception("获取Web Services地址的过程中出现异常->"+ex.Message);
			}
		}
	}
}
