/*
 * Marks a handler class with a message type number; one class may carry several.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.MessageProcess
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public class CustomHandlerAttribute : Attribute 
    {
        public int MessageType { get; set; }
    }
}
