using System.Resources;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 场景运行时的资源字符串（SR.resx）
    /// </summary>
    public class SR
    {
        private static readonly ResourceManager resources = new ResourceManager("UFIDA.U8.Portal.Scenario.Runtime.SR", typeof(SR).Assembly);

        public static string GetString(string key)
        {
            // The key doubles as the fallback, so a missing entry shows the key itself, never
            // null.
            return GetString(key, key);
        }

        public static string GetString(string key, string defaultValue)
        {
            return resources.GetString(key) ?? defaultValue;
        }
    }
}
