using System.Xml.Linq;

namespace ServiceDesktop
{
    public static class XElementExtensions
    {
        /// <summary>
        /// The value of the named child element, or null when there is none.
        /// </summary>
        public static string GetEleValue(this XElement element, XName name)
        {
            XElement child = element.Element(name);
            return child == null ? null : child.Value;
        }
    }
}
