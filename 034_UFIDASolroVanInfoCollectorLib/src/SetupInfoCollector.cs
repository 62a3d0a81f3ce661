/*
 * Collects the installation state of the product tree under HKLM SOFTWARE\Selsaro\WF into an XML
 * info document, and manages the related Windows services, processes and prerequisites.
 * GetSetupInfo loads a product catalog and the info document and records the OS version and UI
 * language. It then calls AddPlugInModule, so the registry entries that method writes are seen by
 * the same scan. Next it walks the registry subkeys, turns installed module keys into standard
 * codes through the catalog, and saves the info document back to the path it came from. The
 * registry helpers write the V8.700 Version value and Installed module keys only when these are
 * absent or empty, so repeated runs leave existing values alone. The service methods start or stop
 * a fixed list of service names only after U8ServerMust finds a server module key; the remaining
 * static helpers run shell commands, detect 32/64-bit, adjust IIS app pools and launch a bundled
 * framework installer.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using UFIDA.SolroVan.CommonLib;
using Microsoft.Win32;
using System.Management;
using System.ServiceProcess;


namespace UFIDA.SolroVan.InfoCollectorLib
{
	/// <summary>
	/// 搜集安装信息并管理相关服务。
	/// </summary>
	public class SetupInfoCollector
	{
		/// <summary>
		/// Values of dwPlatformId as filled in by GetVersionEx; the switch in GetSetupInfo names
		/// only platforms 1 and 2, so platform 0 and any other value keep the name Unknown.
		/// </summary>
		public const int VER_PLATFORM_WIN32s = 0;
		public const int VER_PLATFORM_WIN32_WINDOWS = 1;
		public const int VER_PLATFORM_WIN32_NT = 2;

        /// <summary>
        /// Declared without a CharSet, so the Ansi default applies to both the entry point and the
        /// struct, whose size field must be preset before each call.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool GetVersionEx(ref OSVERSIONINFO lpVersionInformation); 
        /// <summary>
        /// Sequential layout mirrors the native version-info structure field by field; with the
        /// Ansi default the 128-char buffer marshals as 128 bytes, so Marshal.SizeOf gives 5 * 4 +
        /// 128 = 148.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct OSVERSIONINFO
        {
            /// <summary>
            /// Must hold the marshalled size of this struct before the call, or the native function
            /// rejects the buffer and returns false.
            /// </summary>
            public int dwOSVersionInfoSize; 
            public int dwMajorVersion; //操作系统主版本号
            public int dwMinorVersion; //操作系统次版本号 
            public int dwBuildNumber; //操作系统的生成号 
            public int dwPlatformId; //标识操作系统平台
            /// <summary>
            /// Inline fixed-size character buffer rather than a pointer, matching the native
            /// layout; the managed string ends at the first null character.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public  string szCSDVersion;//一些附加信息，由系统确定与具体信息无关
        }   

		/// <summary>
		/// 获取安装系统信息
		/// </summary>
		/// <returns>需要校验的模块列表，当为true时表示搜集到有效的安装信息，
		/// false时则表示未搜集到有效的安装信息或者搜集过程有异常,需要对比更新文档</returns>
		public bool GetSetupInfo()
		{
			// Stays false unless the registry walk below finds an install with a catalog-matched
			// module, a dbserver or a u8appserver module; it is the method's return value.
			bool bIsScanSetupInfo = false; //判断是否扫描到安装信息
			//打开物理清单和安装信息的XOM文档
			XmlDocument doclist = new XmlDocument();
			// Both documents live for the whole scan: doclist is only read as a lookup catalog,
			// while uftoken is edited and finally saved back to the file it was loaded from.
			XmlDocument uftoken = new XmlDocument();
			try
			{
				//应用策略清单
				doclist.Load(ConfigFiles.UfProductInfo);
				//安装信息清单
				uftoken.Load(ConfigFiles.SolroVanInfo);
			}
			catch(System.Exception e1)
			{
				// A load failure is logged and rethrown with only its message, so nothing is
				// scanned or saved when either file is missing or malformed.
				LogManager.WriteLogFile(e1, true);
				throw(new Exception(e1.Message));
			}

			// Everything from OS detection to the save runs inside this one try; any failure, such
			// as a missing XML node or a too-short registry key name, is logged and rethrown, and
			// the file is then not saved.
			try
			{
				//获取装有用友X的主机的OS信息
				OSVERSIONINFO OsVerInfo;
				OsVerInfo =new OSVERSIONINFO();
				// The size field has to be set before the call; Marshal.SizeOf uses the Ansi
				// marshalled layout, 148 bytes here.
				OsVerInfo.dwOSVersionInfoSize = Marshal.SizeOf(OsVerInfo);
				// When the call fails the struct stays zeroed, so strOS stays Unknown and the
				// major and minor version attributes below are written as 0.
				bool flag = GetVersionEx(ref OsVerInfo);

				string strOS = "Unknown";
				if (flag==true)
				{
					// Mapping examples: platform 2, major 5, minor 1 gives Windows XP; platform 1,
					// minor 10 gives Windows 98; platform 2 with a major above 6 matches no case
					// and keeps Unknown.
					switch (OsVerInfo.dwPlatformId)
					{
						case VER_PLATFORM_WIN32_WINDOWS:
							switch (OsVerInfo.dwMinorVersion)
							{
								case 0:
									strOS="Windows 95";
									break;
								case 10:
									strOS="Windows 98";
									break;
								case 90:
									strOS="Windows ME";
									break;
							}
							break;
						case VER_PLATFORM_WIN32_NT:
							switch (OsVerInfo.dwMajorVersion)
							{
								case 3:
									strOS="Windws NT 3.51";
									break;
								case 4:
									strOS="Windows NT 4";
									break;
								// Major 5 is split by minor version; a minor other than 0, 1 or 2
								// leaves Unknown.
								case 5:
									if  (OsVerInfo.dwMinorVersion ==0)
										strOS="Windows 2000";
									else if (OsVerInfo.dwMinorVersion==1)
										strOS="Windows XP";
									else if (OsVerInfo.dwMinorVersion==2)
										strOS="Windows Server 2003";
									break;
								// Every major 6 result gets this single name, whatever its minor
								// version.
								case 6:
									strOS="Longhorn";
									break;

							}
							break;
					}
				}

				// LCID of the UI culture the OS was installed with, written as a decimal number,
				// e.g. 1033 for en-US; it does not follow the current user's UI language setting.
				int iInstalledLang = CultureInfo.InstalledUICulture.LCID;

				//将操作系统信息写入安装信息文档对象中
				XmlElement osplatform =(XmlElement) uftoken.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/sysinfo/osplatform");
				// The XPath is absolute, so starting from DocumentElement makes no difference; if
				// the node is missing the cast yields null and SetAttribute throws into the outer
				// catch. The name is lowercased, so Unknown is stored as unknown.
				osplatform.SetAttribute("name",strOS.ToLower());
				osplatform.SetAttribute("marjorversion",OsVerInfo.dwMajorVersion.ToString().ToLower());
				osplatform.SetAttribute("minorversion",OsVerInfo.dwMinorVersion.ToString().ToLower());
				osplatform.SetAttribute("language",iInstalledLang.ToString().ToLower());

				//打开X的注册表key。
				RegistryKey regLocalMachine = Microsoft.Win32.Registry.LocalMachine;
				RegistryKey regLocalUser = Microsoft.Win32.Registry.LocalMachine;

                //添加插件模块
                AddPlugInModule();

                // Runs after AddPlugInModule, so a Version value or Installed\WYSPQ and u8allinone
                // keys it just created under V8.700 are part of this scan. Without the WF key
                // nothing is scanned and false is returned, but the OS details are still saved.
                RegistryKey regU8 = regLocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF");
                if (regU8 != null)
                {
                    // Each subkey name is treated as an install id such as V8.700; they are
                    // visited in the order the registry returns them, and the first install that
                    // qualifies ends the loop.
                    string[] strIDList = regU8.GetSubKeyNames();
                    bool bIsScaned = false;
                    foreach (string siID in strIDList)
                    {
                        //检查是否是有效的X安装配置信息
                        RegistryKey regInstalled = regU8.OpenSubKey(siID + @"\Install");
                        // Subkeys without an Install child are skipped entirely and leave the
                        // document untouched.
                        if (regInstalled == null) continue;


                        bool bIsNA = false;
                        bool bIsDB = false;
                        bool bIsA8 = false;
                        bool bIsWeb = false;
                        bool bIsYYCA = false;
                        bool bIsNetAccess = false;
                        // For siID V8.700, strU8Version is 8.700 (everything after the first
                        // character) and strPCode is V8 (the first two characters); a name shorter
                        // than two characters throws and aborts the scan through the outer catch.
                        string strU8Version = siID.Substring(1);
                        string strPCode = siID.Substring(0, 2);
                        if (regInstalled != null)
                        {
                            // The default value of CurrentInstPath becomes setuppath in lowercase;
                            // without that key setuppath is written as an empty string.
                            RegistryKey regPath = regInstalled.OpenSubKey(("CurrentInstPath"));
                            string ps = "";
                            string ss = "";
                            if (regPath != null)
                            {
                                ps = regPath.GetValue("").ToString().ToLower();
                            }
                            //read insatllTime
                            RegistryKey regInstalledTime = regInstalled.OpenSubKey(("InstallTime"));
                            if (regInstalledTime != null)
                            {
                                // Reading the install-time value is best effort: a missing value
                                // makes ToString throw, which is swallowed, leaving ss empty.
                                try
                                {
                                    ss = regInstalledTime.GetValue("安装时间").ToString().ToLower();
                                }
                                catch
                                {
                                }
                            }


                            //将X安装配置信息写入安装信息文档
                            XmlElement uf = (XmlElement)uftoken.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                            // Every Install key writes into the same setupinfo element, so
                            // attributes from an earlier key that did not end the loop are
                            // overwritten by the next one.
                            uf.SetAttribute("name", "SELSARO".ToLower());
                            // The two-character prefix, e.g. V8 lowercased to v8, is both the
                            // marjorversion attribute and the product value searched for in the
                            // catalog below.
                            uf.SetAttribute("marjorversion", strPCode.ToLower());


                            // Two fixed Uninstall GUID keys take priority: if either exists, the
                            // minor version is a fixed label rather than the value derived from
                            // siID.
                            RegistryKey regUninstall = regLocalUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{E2331C5D-E81D-4EDC-9A8D-8067CC6027E0}");
                            if (regUninstall != null)
                            {
                                uf.SetAttribute("minorversion", "8.60 sp1");
                            }
                            else
                            {
                                regUninstall = regLocalUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{AC576ECD-146A-41D6-A064-D8E99C812AF2}");
                                if (regUninstall != null)
                                {
                                    uf.SetAttribute("minorversion", "普及版2");
                                }
                                else
                                {
                                    // Only for 8.700 is the version replaced by the trimmed
                                    // default value of that install's Version key.
                                    // SetU8VersionSystem32 writes that value when it is empty, so
                                    // after AddPlugInModule on such a machine the minor version
                                    // can be u8插件.
                                    if (strU8Version.ToLower() == "8.700")
                                    {
                                        //读取注册表中的"5.1SP1.2_20131112"的结果，发现要额外注意。
                                        RegistryKey regVersion = regU8.OpenSubKey(siID + @"\Version");
                                        if (regVersion != null)
                                        {
                                            strU8Version = regVersion.GetValue("").ToString().Trim();
                                        }
                                    }

                                    // Stored lowercased; the catalog lookups below read it back
                                    // from this attribute, so version values in the catalog have
                                    // to be lowercase to match.
                                    uf.SetAttribute("minorversion", strU8Version.ToLower());
                                }
                            }

                            uf.SetAttribute("setuppath", ps);
                            uf.SetAttribute("updatetime", ss);
                            // Both setuptime and updatetime receive the same install-time string,
                            // or an empty string when none was read.
                            uf.SetAttribute("setuptime", ss);

                            // Catalog lookup by product prefix; when no product matches, the
                            // product attribute is neither set nor cleared and keeps any earlier
                            // value.
                            XmlElement ufElement =
                                (XmlElement)doclist.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" + strPCode.ToLower() + "']");

                            if (ufElement != null)
                            {
                                uf.SetAttribute("product", ufElement.GetAttribute("standardcode").ToLower());
                            }
                            ufElement = null;

                            // Second lookup nests under the product and matches the trimmed
                            // minorversion, e.g. product v8 and version 8.700; the version's
                            // standardcode is written only when found.
                            ufElement = (XmlElement)doclist.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" +
                                strPCode.ToLower() + "']/version[@value='" + uf.Attributes.GetNamedItem("minorversion").Value.Trim() + "']");

                            if (ufElement != null)
                            {
                                uf.SetAttribute("version", ufElement.GetAttribute("standardcode").ToLower());
                            }
                            ufElement = null;

                            // Module detection only happens when Install\Installed exists;
                            // otherwise the children, installsite and the stop check below are
                            // skipped for this key and the walk moves on.
                            RegistryKey regInstalledins = regInstalled.OpenSubKey("Installed");
                            if (regInstalledins != null)
                            {
                                string[] strInsIDList = regInstalledins.GetSubKeyNames();
                                // With no module subkeys, the existing module children and
                                // installsite are left as they were.
                                if (strInsIDList.Length > 0)
                                {
                                    //先清除其可能已经有的子节点
                                    int iCount = uf.ChildNodes.Count;
                                    if (iCount > 0)
                                    {
                                        // ChildNodes is a live list, so the first child is removed
                                        // iCount times; removing by index i would skip every other
                                        // node as the list shrinks.
                                        for (int i = 0; i < iCount; i++)
                                        {
                                            uf.RemoveChild(uf.ChildNodes[0]);
                                        }
                                    }
                                    // Cleared before the modules are examined; the final value is
                                    // written after the loop.
                                    uf.SetAttribute("installsite", "");
                                    string siteInstall = "";
                                    // Set when a module key named ca, in any case, is found; used
                                    // later together with version 8.720 to add the ed module.
                                    bool bAppiontCA = false;
                                    String value = "";
                                    XmlElement insElement = null;
                                    //检查其安装的模块
                                    foreach (string strInsID in strInsIDList)
                                    {
                                        if (strInsID.ToLower() == "ca")
                                        {
                                            bAppiontCA = true;
                                        }
                                        RegistryKey regIns = regInstalledins.OpenSubKey(strInsID);
                                        // The u8allinone key is looked up in the catalog as
                                        // allinone, and its display name is read from a value
                                        // named u8allinone instead of the key's default value.
                                        if (strInsID.ToLower() == "u8allinone")
                                        {
                                            value = "allinone";
                                        }
                                        else
                                        {
                                            value = strInsID;
                                        }
                                        // A module element is created for every key but appended
                                        // only when the catalog has a matching coderef; unmatched
                                        // elements are dropped.
                                        insElement = (XmlElement)uftoken.CreateNode(XmlNodeType.Element, "module", null);
                                        insElement.SetAttribute("moduleid", strInsID.ToLower());
                                        object objName = null;
                                        if (value == "allinone")
                                        {
                                            objName = regIns.GetValue("u8allinone");
                                        }
                                        else
                                        {
                                            objName = regIns.GetValue("");
                                        }

                                        string strInsName = "";
                                        // Name fallback: no value gives 未能识别, a value equal to
                                        // u8allinone is shown as allinone, anything else is kept
                                        // as read without lowercasing.
                                        if (objName == null)
                                        {
                                            strInsName = "未能识别";
                                        }
                                        else
                                        {
                                            if (objName.ToString() == "u8allinone")
                                            {
                                                strInsName = "allinone";
                                            }
                                            else
                                            {
                                                strInsName = objName.ToString();
                                            }
                                        }
                                        insElement.SetAttribute("name", strInsName);
                                        // value is reused to build the coderef XPath, e.g. product
                                        // v8, version 8.700, setupcode allinone; the setupcode is
                                        // matched lowercased.
                                        value = "/ufproductinfo/product[@value='" +
                                            strPCode.ToLower() + "']/version[@value='" + uf.Attributes.GetNamedItem("minorversion").Value.Trim() +
                                            "']/reference/coderef[@setupcode='" + value.ToLower() + "']";
                                        ufElement = (XmlElement)doclist.DocumentElement.SelectSingleNode(value);
                                        // A catalog match sets bIsNA, which puts 1 in installsite
                                        // and counts as a qualifying install, and also turns on
                                        // the dp and as extra modules added after the loop.
                                        if (ufElement != null)
                                        {
                                            insElement.SetAttribute("standardcode", ufElement.GetAttribute("standardcode").ToLower());
                                            uf.AppendChild(insElement);
                                            bIsNA = true;
                                            bIsA8 = true;
                                            bIsWeb = true;
                                        }
                                        else
                                        {
                                            // dbserver and u8appserver count here only when the
                                            // catalog has no coderef for them; each also turns on
                                            // the aa module.
                                            if (strInsID.ToLower() == "dbserver")   //专门检查配置服务器//for Dbserver
                                            {
                                                bIsDB = true;
                                                bIsNetAccess = true;
                                            }
                                            if (strInsID.ToLower() == "u8appserver") //专门检查应用服务器
                                            {
                                                bIsYYCA = true;
                                                bIsNetAccess = true;
                                            }
                                        }
                                        ufElement = null;
                                    } //end foreach
                                    // installsite joins flags with |: NA gives 1, DB or siID
                                    // V8.520 gives 2, YYCA gives 3. Examples: NA and YYCA give
                                    // 1|3; DB alone gives 2; none gives an empty string.
                                    if (bIsNA) //设置安装位置
                                    {
                                        siteInstall = "1";
                                    }
                                    else
                                    {
                                        siteInstall = "";
                                    }

                                    if (bIsDB || siID == "V8.520")
                                    {
                                        if (siteInstall.Length > 0)
                                            siteInstall += "|2";
                                        else
                                            siteInstall = "2";
                                    }
                                    if (bIsYYCA)
                                    {
                                        if (siteInstall.Length > 0)
                                            siteInstall += "|3";
                                        else
                                            siteInstall = "3";
                                    }

                                    uf.SetAttribute("installsite", siteInstall);

                                    // Extra modules are appended after the scanned ones in the
                                    // fixed order ed, aa, dp, as; ed needs both a ca key and
                                    // strU8Version exactly 8.720, which is never remapped since
                                    // only 8.700 is replaced above.
                                    if (bAppiontCA && strU8Version == "8.720")
                                    {
                                        insElement = (XmlElement)uftoken.CreateNode(XmlNodeType.Element, "module", null);
                                        insElement.SetAttribute("moduleid", "ed");
                                        insElement.SetAttribute("name", "标准成本");
                                        insElement.SetAttribute("standardcode", "ed");
                                        uf.AppendChild(insElement);
                                    }
                                    if (bIsNetAccess)
                                    {
                                        insElement = (XmlElement)uftoken.CreateNode(XmlNodeType.Element, "module", null);
                                        insElement.SetAttribute("moduleid", "aa");
                                        insElement.SetAttribute("name", "系统管理");
                                        insElement.SetAttribute("standardcode", "aa");
                                        uf.AppendChild(insElement);
                                    }
                                    if (bIsA8)
                                    {
                                        insElement = (XmlElement)uftoken.CreateNode(XmlNodeType.Element, "module", null);
                                        insElement.SetAttribute("moduleid", "dp");
                                        insElement.SetAttribute("name", "企业门户");
                                        insElement.SetAttribute("standardcode", "dp");
                                        uf.AppendChild(insElement);
                                    }
                                    if (bIsWeb)
                                    {
                                        insElement = (XmlElement)uftoken.CreateNode(XmlNodeType.Element, "module", null);
                                        insElement.SetAttribute("moduleid", "as");
                                        insElement.SetAttribute("name", "公共目录设置");
                                        insElement.SetAttribute("standardcode", "as");
                                        uf.AppendChild(insElement);
                                    }

                                }//end if instasa

                                //只要存在1个U8的模块，就设置
                                if (bIsNA || bIsYYCA || bIsDB)
                                {
                                    // An install with any catalog-matched module, a dbserver or a
                                    // u8appserver stops the walk, so setupinfo describes that
                                    // install and the result becomes true; V8.520 by itself does
                                    // not qualify.
                                    bIsScaned = true;
                                    break;
                                }

                            }//end if insatll


                        }   //end if regInstalled


                    }//end foreach
                    // Without a qualifying install the result stays false, yet setupinfo may still
                    // hold data from the last Install key visited.
                    bIsScanSetupInfo = bIsScaned;
                }

                regLocalMachine.Close();
                regLocalUser.Close();


                //保存扫描到的安装信息
                uftoken.PreserveWhitespace = true;
                // Saved to the same path it was loaded from, whether or not an install was found;
                // PreserveWhitespace set just before keeps Save from re-indenting the output.
                LogManager.WriteLogFile("保存U8安装信息！");
                uftoken.Save(ConfigFiles.SolroVanInfo);
			}
			catch(System.Exception e1)
			{
				// Any failure in detection, registry reading, XPath lookup or saving ends here; it
				// is logged and rethrown with the prefix, so callers never receive false for an
				// error.
				LogManager.WriteLogFile(e1 ,true);
				throw(new Exception("搜集安装信息出现异常->"+e1.Message));
			}

            return bIsScanSetupInfo;
        }


        /// <summary>
        /// 添加插件模块
        /// </summary>
        public static void AddPlugInModule()
        {
            // A fresh instance is enough because the class has no instance fields; both called
            // methods are instance methods that only touch the registry.
            SetupInfoCollector sic = new SetupInfoCollector();
            // Both calls write the same Version text u8插件, and only when it is empty, so whichever
            // runs first decides it and the second just adds its module key.
            sic.SetAllinOneModule();
            sic.SetRegistryRelationModule("WYSPQ", "网银适配器", "u8插件");
            
        }

        /// <summary>
        /// 检查操作系统是64位还是32位
        /// </summary>
        /// <returns></returns>
        public static string Detect3264()
        {
            LogManager.WriteLogFile("判断64位还是32位操作系统！");
            // Defaults to 32, which is kept when WMI returns no processors and forced on any
            // exception, after logging it.
            string iSystemIs3264="32";
            try
            {
                
                // Queries WMI on the local machine for each processor's AddressWidth, which
                // reflects the OS width: 32 on a 32-bit OS even when the CPU is 64-bit.
                ConnectionOptions options = new ConnectionOptions();
                ManagementScope scope = new ManagementScope("\\\\localhost", options);
                ObjectQuery objectQuery =
                    new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher objectSearcher = new ManagementObjectSearcher(scope, objectQuery);
                ManagementObjectCollection objectCollection = objectSearcher.Get();
                foreach (ManagementObject mo in objectCollection)
                {
                    // With several processors the last one read wins; the value is returned as
                    // text such as 64, and callers compare it as a string.
                    iSystemIs3264=mo["AddressWidth"].ToString();
                }
                return iSystemIs3264;
            }
            catch(Exception e)
            {
                LogManager.WriteLogFile(e.Message.ToString());
                iSystemIs3264 = "32";
                return iSystemIs3264;
            }

        }
        /// <summary>
        /// 往注册表里面，存入版本号和模块号
        /// </summary>
        /// <param name="module"></param>
        /// <param name="description"></param>
        /// <param name="version"></param>
        public void SetRegistryRelationModule(string module, string description, string version)
        {
            // Version first, then the module key; the version is written only when empty and the
            // module key only when missing, so repeated calls change nothing.
            SetU8VersionSystem32(version);//设置X版本
            SetModuleWhileNoInstallU8System32(module, description);            
        }




        /// <summary>
        /// //设置该模块已经安装到了系统32
        /// </summary>
        /// <param name="module"></param>
        /// <param name="description"></param>
        private void SetModuleWhileNoInstallU8System32(string module, string description)
        {
            // Both branches below do the same thing, so the presence of V8.700\Version doesn't
            // change the outcome: the module key is created with description as its default value
            // only when it does not yet exist, and an existing description is left untouched.
            RegistryKey regLocalMachine = Microsoft.Win32.Registry.LocalMachine;
            RegistryKey regU8 = null;
            regU8 = regLocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version");
            if (regU8 == null)//没有安装过U8
            {
                RegistryKey regU8Net = regLocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\" + module); ;

                if (regU8Net == null)//没有Rp更新组件
                {

                    // CreateSubKey also creates any missing parent keys; the path is then reopened
                    // writable, since OpenSubKey without the flag is read-only and SetValue would
                    // throw.
                    RegistryKey keycreate = regLocalMachine.CreateSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\" + module);

                    RegistryKey keyoper = regLocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\" + module, true);

                    keyoper.SetValue("", description);
                }

            }
            else//安装过Rp更新组件
            {
                RegistryKey regU8Net = regLocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\" + module);

                if (regU8Net == null)
                {

                    RegistryKey keycreate = regLocalMachine.CreateSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\" + module);
                    RegistryKey keyoper = regLocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\" + module, true);
                    keyoper.SetValue("", description);
                }

            }
        }
        /// <summary>
        /// //设置该模块已经安装到了系统64
        /// </summary>
        /// <param name="module"></param>
        /// <param name="description"></param>
        private void SetModuleWhileNoInstallU8System64(string module, string description)
        {
            // Same logic as the 32-bit variant, but under Wow6432Node, the HKLM\SOFTWARE view used
            // by 32-bit software on a 64-bit OS.
            RegistryKey regLocalMachine = Microsoft.Win32.Registry.LocalMachine;
            RegistryKey regU8 = null;
            regU8 = regLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Version");
            if (regU8 == null)//没有安装过U8
            {
                RegistryKey regU8Net = regLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Install\Installed\" + module);

                if (regU8Net == null)//没有模块
                {

                    RegistryKey keycreate = regLocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Install\Installed\" + module);

                    RegistryKey keyoper = regLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Install\Installed\" + module, true);

                    keyoper.SetValue("", description);
                }

            }
            else//安装过
            {
                RegistryKey regU8Net = regLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Install\Installed\" + module);

                if (regU8Net == null)
                {

                    RegistryKey keycreate = regLocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Install\Installed\" + module);
                    RegistryKey keyoper = regLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Install\Installed\" + module, true);
                    keyoper.SetValue("", description);
                }

            }
        }

        /// <summary>
        /// 设置X版本SYSTEM32
        /// </summary>
        /// <param name="u8version"></param>
        /// <returns></returns>
        private void SetU8VersionSystem32(string u8version)
        {
            // Writes only when the value is missing: a new Version key gets u8version as its
            // default value, and an existing key gets it only when its default value is empty.
            // Needs write access to HKLM.
            RegistryKey reg = Microsoft.Win32.Registry.LocalMachine;
            RegistryKey regopen = null;
            regopen = reg.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version");
            if (regopen == null)
            {
                // The key returned here is discarded, and the path is reopened with write access
                // for the SetValue that follows.
                reg.CreateSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version");
                RegistryKey regreadwrite = reg.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version", true);
                regreadwrite.SetValue("", u8version);
            }
            else
            {
                RegistryKey regreadwrite = reg.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version", true);
                string regu8version = regreadwrite.GetValue("").ToString();
                if (regu8version == "" || regu8version == null)
                {
                    regreadwrite.SetValue("", u8version);
                }
            }
        }



        /// <summary>
        /// 设置X版本System64
        /// </summary>
        /// <param name="u8version"></param>
        /// <returns></returns>
        private void SetU8VersionSystem64(string u8version)
        {
            // Same rule as SetU8VersionSystem32 but under Wow6432Node; here the key returned by
            // CreateSubKey is used directly, since it is already writable.
            string STR_SYSTEMCHANGE = @"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Version";

            RegistryKey reg = Microsoft.Win32.Registry.LocalMachine;
            RegistryKey regopen = null;
            regopen = reg.OpenSubKey(STR_SYSTEMCHANGE);
            if (regopen == null)
            {
                RegistryKey regV620 = reg.CreateSubKey(STR_SYSTEMCHANGE);
                if (regV620 != null)
                {
                    regV620.SetValue("", u8version);
                }



            }
            else
            {
                //Read Last Value
                RegistryKey regV620 = reg.OpenSubKey(STR_SYSTEMCHANGE, true);
                if (regV620 != null)
                {
                    string regu8version=regV620.GetValue("").ToString();
                    if (regu8version == "" || regu8version == null)
                    {
                        regV620.SetValue("", u8version);
                    }
                }
            }
        }




        /// <summary>
        /// 设置AllInOne模块,已经默认设置u8插件的版本
        /// </summary>
        public void SetAllinOneModule()
        {
            //往regselect里面插入U8 AllinOne
            if(IsSetUpModulAllInOne())
            {
                SetU8VersionSystem32("u8插件");//设置X版本

                SetModuleWhileNoInstallU8System32("u8allinone", "u8allinone");
            }
            
        }


        /// <summary>
        /// Decides whether the allinone module should be registered, using only the check against
        /// the non-Wow6432Node registry view.
        /// </summary>
        public bool IsSetUpModulAllInOne()
        {
            bool bexist = false;
            bexist = IsNeedAllInOneModuSystem32();

            return bexist;
            

        }


        /// <summary>
        /// True only when the first key under SOFTWARE is absent and the second exists; if the
        /// first is present a blocking message box is shown and false is returned, and if neither
        /// exists the result is false without a message.
        /// </summary>
        private bool IsNeedAllInOneModuSystem32()
        {
            bool bexist = false;

            RegistryKey reg = Microsoft.Win32.Registry.LocalMachine;

            RegistryKey regopen = reg.OpenSubKey(@"SOFTWARE\用友软件\用友U8 ALL IN ONE");
            if (regopen == null)
            {
                RegistryKey regAllInOne = reg.OpenSubKey(@"SOFTWARE\用友软件\lorvifen U8 All-in-One 2.0");
                if (regAllInOne != null)//存在U82.0的all-in-one，这才往下设置
                {
                    bexist = true;
                }
            }
            else
            {
                MessageBox.Show("补丁更新工具不支持用友U8 All-in-One 1.0版本,请安装 U8 All-in-One 2.0及以上版本,程序将退出！", "自动更新客户端");
            }

            return bexist;
        }


        /// <summary>
        /// Same test as the 32-bit check but against the Wow6432Node view of both keys, with the
        /// same message box when the first key exists.
        /// </summary>
        private bool IsNeedAllInOneModuSystem64()
        {
            bool bexist = false;

            RegistryKey reg = Microsoft.Win32.Registry.LocalMachine;

            RegistryKey regopen = reg.OpenSubKey(@"SOFTWARE\Wow6432Node\用友软件\用友U8 ALL IN ONE");
            if (regopen == null)
            {
                RegistryKey regAllInOne = reg.OpenSubKey(@"SOFTWARE\Wow6432Node\用友软件\lorvifen U8 All-in-One 2.0");
                if (regAllInOne != null)//存在U82.0的all-in-one，这才往下设置
                {
                    bexist = true;
                }
            }
            else
            {
                MessageBox.Show("补丁更新工具不支持用友U8 All-in-One 1.0版本,请安装 U8 All-in-One 2.0及以上版本,程序将退出！", "自动更新客户端");
            }

            return bexist;
        }
        /// <summary>
        /// 使用cmd的command
        /// </summary>
        /// <param name="argm"></param>
        /// <returns></returns>
        public static bool cmd(string argm)
        {
            // Runs a command by typing it into a hidden cmd.exe through redirected standard input,
            // followed by exit so the shell ends after that one command.
            Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;

            try
            {
                p.Start();
                p.StandardInput.WriteLine(argm);
                p.StandardInput.WriteLine("exit");
                // Output is read to the end before WaitForExit so the child cannot stall on a full
                // output pipe; the text is discarded, and true means only that the shell ran, not
                // that the command succeeded.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                LogManager.WriteLogFile("执行cmd:" + argm);
                p.Close();
                return true;
            }
            catch (Exception)
            {                
                // Any failure to start cmd.exe or to write to it gives false, without logging.
                return false;
            }
            
        }


        /// <summary>
        /// 当系统为X64的时候。并且安装了Network模块的时候。
        /// 修改IIS的属性
        /// </summary>
        public static void SetIISCompatibleenable32bitapponwin64()
        {
            try
            {
                LogManager.WriteLogFile("为64位操作系统设置兼容32位应用程序IIS 属性的设置");

                string strSystemDrive = System.Environment.GetEnvironmentVariable("systemdrive");
                // Continues only on a 64 result from Detect3264; on 32, or on a WMI failure,
                // nothing is changed.
                bool b64bit = SetupInfoCollector.Detect3264() == "64";
                if (b64bit)
                {
                    LogManager.WriteLogFile("操作系统是：64位");
                    // The IIS admin script is looked for under the system drive, e.g. C: gives
                    // C:\inetpub\adminscripts\adsutil.vbs; without it the method does nothing.
                    if (System.IO.File.Exists(strSystemDrive + "\\inetpub\\adminscripts\\adsutil.vbs"))
                    {
                        try
                        {
                            // Sets enable32bitapponwin64 to 1 on two application pools through the
                            // script; the first path is quoted because the pool name contains
                            // spaces. The results of cmd are not checked.
                            string s1 = strSystemDrive + "\\inetpub\\adminscripts\\adsutil.vbs set \"/w3svc/apppools/Classic .NET AppPool/enable32bitapponwin64\" 1";
                            LogManager.WriteLogFile(s1);
                            SetupInfoCollector.cmd(s1);
                            string s2 = strSystemDrive + @"\inetpub\adminscripts\adsutil.vbs set /w3svc/apppools/defaultapppool/enable32bitapponwin64 1";
                            LogManager.WriteLogFile(s2);
                            SetupInfoCollector.cmd(s2);
                        }
                        catch (Exception e1)
                        {
                            LogManager.WriteLogFile(e1.Message.ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any error, including one from Detect3264 or the environment lookup, is only
                // logged; the method never throws.
                LogManager.WriteLogFile(e.Message.ToString());
            }
        }
        /// <summary>
        /// 安装dotNetFramework1.1
        /// </summary>
        public static void InstalldotNetFramework()
        {
            // Only logs, then delegates the check and install to InstalldotNetFramework11.
            LogManager.WriteLogFile("判断要不要安装dotNetFramework");
            //安装发布工具
            InstalldotNetFramework11();
        }

        /// <summary>
        /// 判断是否已安装dotNetFramework1.1，未安装则进行安装
        /// </summary>
        public static void InstalldotNetFramework11()
        {
            LogManager.WriteLogFile("判断要不要安装dotNetFramework1.1");

            // Builds the framework folder from the parent of the System folder, e.g.
            // C:\Windows\system32 gives C:\Windows followed by the
            // Microsoft.NET\Framework\v1.1.4322 subpath.
            string netDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System).Substring(0,
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.System).LastIndexOf("\\")) + "\\" +
                "\\Microsoft.NET\\Framework\\v1.1.4322";
            if (Directory.Exists(netDir))
            {
                if (System.IO.File.Exists(netDir + @"\System.Windows.Forms.dll"))
                {
                    FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo
                        (netDir + @"\System.Windows.Forms.dll");
                    string ss = fvInfo.FileVersion.ToLower().ToString();
                    // Compares the DLL's file version without its last part, e.g. 1.1.4322.N gives
                    // 1.1.4322; a different version, a missing DLL or a missing folder all lead to
                    // InstalldotNet.
                    if (ss.Substring(0, ss.LastIndexOf(".")) != "1.1.4322".ToLower().ToString())
                    {
                        InstalldotNet();
                    }
                }
                else
                    InstalldotNet();
            }
            else
            {
                InstalldotNet();
            }
        }
        /// <summary>
        /// 安装dotnet1.1
        /// </summary>
        public static void InstalldotNet()
        {
            LogManager.WriteLogFile("安装dotNetFramework1.1");
            // The installer is expected in the same folder as this assembly; if dotnetfx.exe is
            // not there, the method returns without asking.
            string filepath = Path.GetDirectoryName(typeof(SetupInfoCollector).Assembly.Location);
            if (File.Exists(filepath + "\\dotnetfx.exe"))
            {
                // The user is asked first; on Yes the installer runs with a hidden window and this
                // thread blocks until it exits. Its exit code is not checked.
                DialogResult diresult = MessageBox.Show("检测到环境需要安装NetFramework1.1", "自动更新客户端", MessageBoxButtons.YesNo);
                if (diresult == DialogResult.Yes)
                {
                    //定义新进程
                    Process execute = new Process();
                    //创建ProcessStartInfo实例，将程序成员变量初始化
                    ProcessStartInfo psi = new ProcessStartInfo(filepath + "\\dotnetfx.exe");
                    //是否显示黑窗体；ProcessWindowStyle为枚举类型
                    psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    //将初始化的成员变量赋值给定义的Process进程启动信息属性
                    execute.StartInfo = psi;
                    //开启新进程
                    execute.Start();
                    //挂起，等待子进程结束.
                    execute.WaitForExit();
                }
            }
        }
        /// <summary>
        /// 开启所有基本U8服务,对于基本的88类型的服务来说是必要的
        /// </summary>
        public void StartServiceALL()
        {
            LogManager.WriteLogFile("启动所有的U8的服务。");
            try
            {
                // Nothing starts unless U8ServerMust finds a server module key; each name is
                // started on its own, and StartServiceuseController swallows its own errors, so a
                // missing service does not stop the rest.
                if (U8ServerMust())
                {
                    StartServiceuseController("UFNet");
                    StartServiceuseController("U8TaskService");
                    StartServiceuseController("U8DispatchService");
                    StartServiceuseController("U8KeyManagePool");
                    StartServiceuseController("U8MPool");
                    StartServiceuseController("U8SCMPool");
                    StartServiceuseController("U8WebPool");
                    StartServiceuseController("UFReportService");
                    StartServiceuseController("UTUService");
                    StartServiceuseController("TurboCRM70");
                    StartServiceuseController("U8SLReportService");
                    StartServiceuseController("U8LoginPool");
                    StartServiceuseController("Apache4TurboCRM70");
                    StartServiceuseController("UFMessageDispatchServices");
                    StartServiceuseController("EngineController");
                    StartServiceuseController("U8WorkFlowEngineService");
                    StartServiceuseController("UfAutoLoadService");
                    StartServiceuseController("UFTASKSCHEDULESERVICE");
                    StartServiceuseController("U8BackupService");
                    StartServiceuseController("UfMsgGhost");
                    StartServiceuseController("UFALERTSERVICE");
                    StartServiceuseController("U8SmsSrv");
                    StartServiceuseController("U8WorkerService1");
                    StartServiceuseController("U8WorkerService2");

                    StartServiceuseController("Ras Database Service");
                    StartServiceuseController("RasBasicManage");
                    StartServiceuseController("RasMonitor");
                    StartServiceuseController("RasWebService");
                    StartServiceuseController("U8MAService");
                    StartServiceuseController("U8EISService");

                }
            }
            catch { }
        }
        /// <summary>
        /// 必须是U8服务器，否则不会自动重启U8服务，因为不能假设非U8服务器上也装了这些服务。
        /// </summary>
        /// <returns></returns>
        public bool U8ServerMust()
        {
            LogManager.WriteLogFile("判断U8必须是服务端");
            bool bMust = false;
            // Only the non-Wow6432Node V8.700\Install\Installed keys are checked; any one of the
            // four module keys is enough, and the result is logged as True or False.
            RegistryKey uf_applica = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\AppServer");
            RegistryKey uf_db = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\DBServer");
            RegistryKey uf_A8 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\U8AppServer");
            RegistryKey uf_Web = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\WebServer");
            if (uf_Web != null || uf_applica != null || uf_db != null || uf_A8 != null)
            {
                bMust = true;
            }
            else
            {
                bMust = false;
            }
            LogManager.WriteLogFile(bMust.ToString());
            return bMust;
        }

      
        /// <summary>
        /// 开启指定名称的服务
        /// </summary>
        /// <param name="ServiceName"></param>
        public void StartService(string ServiceName)
        {
            try
            {
                LogManager.WriteLogFile("启动" + ServiceName);
                System.Diagnostics.Process startpro = new System.Diagnostics.Process();
                startpro.StartInfo.FileName = "sc.exe";
                // The name is wrapped in quotes after any quotes are removed, so names with spaces
                // such as Ras Database Service stay one argument; null becomes an empty name.
                startpro.StartInfo.Arguments = " start \"" + (ServiceName ?? "").Replace("\"", "") + "\"";
                startpro.StartInfo.RedirectStandardInput = true;
                startpro.StartInfo.RedirectStandardOutput = true;
                startpro.StartInfo.RedirectStandardError = true;
                startpro.StartInfo.UseShellExecute = false;
                startpro.StartInfo.CreateNoWindow = true;
                startpro.Start();
                // Waits for sc.exe to return; sc only requests the start, its output and exit code
                // are discarded, and errors are swallowed without logging.
                startpro.WaitForExit();
            }
            catch (Exception)
            { 
          
            }
        }
        /// <summary>
        /// 开启指定名称的服务
        /// </summary>
        /// <param name="ServiceName"></param>
        public void StartServiceuseController(string ServiceName)
        {
            try
            {
                ServiceController Ser = new ServiceController(ServiceName);
                // Start is requested only from Stopped or StopPending, so running, paused or
                // start-pending services are left alone; reading Status of a service that isn't
                // installed throws, which the empty catch turns into a silent no-op.
                if (Ser.Status.Equals(ServiceControllerStatus.Stopped) || Ser.Status.Equals(ServiceControllerStatus.StopPending))
                {
                    Ser.Start();
                }
                // Start does not wait for the Running state; Refresh only reloads the cached
                // status, which is not used afterwards.
                Ser.Refresh();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 关闭指定名称的服务
        /// </summary>
        /// <param name="ServiceName"></param>
        public void StopService(string ServiceName)
        {
            try
            {
                LogManager.WriteLogFile("关闭" + ServiceName);
                System.Diagnostics.Process startpro = new System.Diagnostics.Process();
                startpro.StartInfo.FileName = "sc.exe";
                // Same quoting as StartService, with the stop verb instead of start.
                startpro.StartInfo.Arguments = " stop \"" + (ServiceName ?? "").Replace("\"", "") + "\"";
                startpro.StartInfo.RedirectStandardInput = true;
                startpro.StartInfo.RedirectStandardOutput = true;
                startpro.StartInfo.RedirectStandardError = true;
                startpro.StartInfo.UseShellExecute = false;
                startpro.StartInfo.CreateNoWindow = true;
                startpro.Start();
                startpro.WaitForExit();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 关闭指定名称的服务
        /// </summary>
        /// <param name="ServiceName"></param>
        public void StopServiceuseController(string ServiceName)
        {
            try
            {
                ServiceController Ser = new ServiceController(ServiceName);
                // Stop is requested without a status check; a service that is already stopped or
                // not installed throws, and the error is silently ignored.
                Ser.Stop();
                Ser.Refresh();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 停止U8所有的服务,对于基本的88类型的服务来说是必要的
        /// </summary>
        public void StopServiceALL()
        {
            LogManager.WriteLogFile("停止U8的所有的服务");
            try
            {
                // Only on a server: requests each service stop, then kills the processes named
                // websocket and U8TaskWorker; the stop requests are not awaited, so processes may
                // be killed while services are still stopping.
                if (U8ServerMust())
                {
                    StopServiceuseController("UFNet");
                    StopServiceuseController("U8TaskService");
                    StopServiceuseController("U8DispatchService");
                    StopServiceuseController("U8KeyManagePool");
                    StopServiceuseController("U8MPool");
                    StopServiceuseController("U8SCMPool");
                    StopServiceuseController("U8WebPool");
                    StopServiceuseController("UFReportService");
                    StopServiceuseController("Apache4TurboCRM70");
                    StopServiceuseController("UTUService");
                    StopServiceuseController("TurboCRM70");
                    StopServiceuseController("U8SLFileVersionService");
                    StopServiceuseController("U8LoginPool");
                    StopServiceuseController("U8SLReportService");
                    StopServiceuseController("UFMessageDispatchServices");
                    StopServiceuseController("EngineController");
                    StopServiceuseController("U8WorkFlowEngineService");
                    StopServiceuseController("UfAutoLoadService");
                    StopServiceuseController("UFTASKSCHEDULESERVICE");
                    StopServiceuseController("U8BackupService");
                    StopServiceuseController("UfMsgGhost");
                    StopServiceuseController("UFALERTSERVICE");
                    StopServiceuseController("U8SmsSrv");
                    StopServiceuseController("U8WorkerService1");
                    StopServiceuseController("U8WorkerService2");
                    StopServiceuseController("Ras Database Service");
                    StopServiceuseController("RasBasicManage");
                    StopServiceuseController("RasMonitor");
                    StopServiceuseController("RasWebService");
                    StopServiceuseController("U8MAService");
                    StopServiceuseController("U8EISService");
                    Process[] p = Process.GetProcesses();
                    foreach (Process pp in p)
                    {
                        // ProcessName carries no .exe suffix and the comparison is case-sensitive;
                        // a failing Kill jumps to the outer catch and ends the loop, so later
                        // processes are not checked.
                        if (pp.ProcessName == "websocket")
                        {
                            pp.Kill();
                        }
                        if (pp.ProcessName == "U8TaskWorker")
                        {
                            pp.Kill();
                        }
                    }
                }
            }
            catch (Exception)
            { 
            
            }
        }

        /// <summary>
        /// 强制关闭任务管理器中的安装进程
        /// </summary>
        public void KillMsiexecServiceinTaskList()
        {
            // taskkill.exe is taken from the System folder; /F /IM msiexec.exe forcibly ends every
            // process with that image name.
            string st = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\taskkill.exe";

            try
            {
                Process startpro = new Process();
                ProcessStartInfo psi = new ProcessStartInfo(st);
                //是否显示黑窗体；ProcessWindowStyle为枚举类型
                psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                //将初始化的成员变量赋值给定义的Process进程启动信息属性
                startpro.StartInfo = psi;
                // The arguments land in psi, because StartInfo was assigned that same object just
                // above.
                startpro.StartInfo.Arguments = " /F /IM msiexec.exe";
                startpro.Start();
                // Logged after Start and before the wait; the taskkill exit code is ignored, and
                // any failure is swallowed.
                LogManager.WriteLogFile(st + startpro.StartInfo.Arguments);
                startpro.WaitForExit();
                
            }
            catch (Exception)
            { 
            
            }
        }
	}//end class
}//end namespace
