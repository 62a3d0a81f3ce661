/*
 * Routes SP server calls through one of two web-server strategies, starting with the Apache one.
 * Each call tries the current strategy and, on failure, a fresh instance of the other one. If that
 * succeeds, it becomes the current strategy for later calls, shared process-wide through a static
 * field.
 */
using System;
using System.Xml;

namespace UFIDA.SolroVan.CommonLib.Stategies
{
	public class WebServerContext
	{
		private static WebServerStategy _stategy = null;

		public static WebServerStategy Stategy
		{
			get
			{
				if (_stategy == null)
					_stategy = new ApacheWebServerStategy();
				return _stategy;
			}
		}

		public static bool TestSpServerConnect(string spServer)
		{
			bool res;
			try
			{
				res = Stategy.TestSpServerConnect(spServer);
			}
			catch
			{
				res = false;
			}
			if (!res)
			{
				WebServerStategy next = GetNextStategy(Stategy);
				// An exception from the fallback is not caught and reaches the caller.
				res = next.TestSpServerConnect(spServer);
				if (res)
					_stategy = next;
			}

			return res;
		}

		public static bool IsConnectedEx(out string url, out string loadfrom,out bool IsShowList)
		{
			bool res;
			try
			{
				res = Stategy.IsConnectedEx(out url, out loadfrom,out  IsShowList);
			}
			catch
			{
				url = null;
				loadfrom = null;
				IsShowList = false;
				res = false;
			}
			if (!res)
			{
				WebServerStategy next = GetNextStategy(Stategy);
				res = next.IsConnectedEx(out url, out loadfrom,out IsShowList);
				if (res)
					_stategy = next;
			}

			return res;
		}


		public static string SearchSp(Func<string, string> searchSqFunc, string url)
		{
			try
			{
				string sp = Stategy.SearchSp(searchSqFunc, url);
				XmlDocument xmldoc = new XmlDocument();
				// The reply is parsed only as a check. A null resolver stops the parse from
				// fetching external resources, and a parse failure sends control to the fallback.
				xmldoc.XmlResolver = null;
				xmldoc.LoadXml(sp);
				return sp;
			}
			catch
			{
				WebServerStategy another = GetNextStategy(Stategy);
				string res = another.SearchSp(searchSqFunc, url);
				// The switch happens only if the fallback returns, and its reply is not checked as
				// XML.
				_stategy = another;
				return res;
			}
		}

		private static WebServerStategy GetNextStategy(WebServerStategy stategy)
		{
			if(stategy == null)
				return new IISWebServerStategy();
			if (stategy is IISWebServerStategy)
				return new ApacheWebServerStategy();
			else
				return new IISWebServerStategy();
		}
	}
}
