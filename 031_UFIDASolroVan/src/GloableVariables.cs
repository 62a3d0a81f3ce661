/*
 * Holds process-wide static state and a numeric-string check built from regular expressions.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;

namespace UFIDA.SolroVan
{
	/// <summary>
	/// GloableVariables 的摘要说明。
	/// </summary>
	public class GloableVariables
	{
		public GloableVariables()
		{
		}

		/// <summary>
		/// 是否数值
		/// </summary>
		/// <param name="strNumber">字符串</param>
		/// <returns>true表示是数值字符串，false表示不是数值字符串</returns>
		public static bool IsNumber(string strNumber)
		{
			// An empty string counts as a number. Otherwise only digits, '.' and '-' are allowed,
			// repeats of either separated only by digits are rejected, and the real or integer
			// pattern must match: "-1.5" and ".5" pass, while "5." and "1.2.3" fail. A null
			// argument fails at Length and is rethrown wrapped.
			try
			{
				if (strNumber.Length > 0)
				{
					Regex notNumberRegEx = new Regex(@"[^0-9.-]");
					Regex twoDotRegEx = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
					Regex twoMinusRegEx = new Regex(@"[0-9]*[-][0-9]*[-][0-9]*");
					String realNumberString = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
					String intNumberString = @"^([-]|[0-9])[0-9]*$";
					Regex numberRegEx = new Regex("(" + realNumberString + ")|(" + intNumberString + ")");
					return (!notNumberRegEx.IsMatch(strNumber)) && (!twoDotRegEx.IsMatch(strNumber))
						  && (!twoMinusRegEx.IsMatch(strNumber)) && numberRegEx.IsMatch(strNumber);
				}
				else
					return true;
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("判断字符串是否为数值型的过程中出现异常->" + ex.Message);
			}
		}

		public static XmlDocument ConfigDom = new XmlDocument();

		public static bool isActive = false;

		public static bool isFirst = true;

	}
}
