/*
 * Finds the local folder for stored SP files. It uses the localpath value in SpusConfig.xml under
 * Common Files when that names an existing directory, and otherwise css\warehouse under the
 * install path read from the registry.
 */
using System;
using System.Xml;
using System.IO;
using Microsoft.Win32;

namespace UFIDA.SolroVan.CommonLib
{
	public static class LocalCssInfo
	{
		/// <summary>
		/// 获取SP存放的本地路径
		/// </summary>
		public static string GetSpStoragePath()
		{
			try
			{
				string spStorgePath = "";
				XmlDocument xmlDocument = new XmlDocument( );
				xmlDocument.Load( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonProgramFiles ), "ufidaspus", "css", "SpusConfig.xml" ) );
				XmlNode node = xmlDocument.SelectSingleNode( "/configuration/css/othersetting/localpath" );
				spStorgePath = node.Attributes["value"].Value.Trim( );
				// An empty or nonexistent path falls back to the install path.
				if( spStorgePath != "" && Directory.Exists( spStorgePath ) )
				{
					return spStorgePath;
				}
				else
				{
					spStorgePath = GetInstallPath( );
					return Path.Combine( spStorgePath, "css", "warehouse" );
				}
			}
			catch
			{
				// Any failure yields null, including a missing file, node or attribute, or the
				// exception from GetInstallPath.
				return null;
			}
				
		}

		/// <summary>
		/// 获取补丁产品服务端的安装路径
		/// </summary>
		public static string GetInstallPath()
		{
			//从注册表取得数据
			RegistryKey root=Registry.LocalMachine;
			RegistryKey key=root.OpenSubKey(@"SOFTWARE\UFIDA\Spus\install");
			if(key!=null)
			{
				// Reads the key's default value; if none is set, ToString throws a
				// NullReferenceException to the caller.
				return key.GetValue("").ToString();
			}
			else
				throw new Exception("没有找到补丁服务端安装信息");
		}
	}
}
