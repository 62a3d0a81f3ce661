/*
 * Opens the webmail start page that matches an email address's domain through Process.Start,
 * falling back to about:Tabs when the domain is unknown.
 */
using System;
using System.Diagnostics;

namespace ServiceDesktop.Utils
{
    public class OpenEmailHelper
    {
        public static void OpenEmail(string email)
        {
            // Takes the text after the first @; an address without @ throws
            // IndexOutOfRangeException, and matching below is exact and case-sensitive, so an
            // upper-case domain falls to the default.
            email = email.Split('@')[1];
            switch (email)
            {
                case "163.com":Process.Start("http://mail.163.com/"); break;
                case "126.com": Process.Start("http://mail.126.com/"); break;
                case "qq.com": Process.Start("https://mail.qq.com/"); break;
                case "sina.com": Process.Start("http://mail.sina.com.cn/"); break;
                case "gmail.com": Process.Start("http://mail.google.com/"); break;
                case "sohu.com": Process.Start("http://mail.sohu.com/"); break;
                case "vip.163.com": Process.Start("http://vip.163.com/"); break;
                case "vip.126.com": Process.Start("http://vip.126.com/"); break;
                case "188.com": Process.Start("http://mail.188.com/"); break;
                case "139.com": Process.Start("http://mail.10086.cn/"); break;
                case "yeah.net": Process.Start("http://www.yeah.net/"); break;
                default: Process.Start("about:Tabs"); break;
            }
        }
    }
}
