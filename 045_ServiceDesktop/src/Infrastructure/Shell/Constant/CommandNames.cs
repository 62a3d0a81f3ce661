/*
 * String constants that name shell commands; each constant's value is its own identifier.
 */
namespace ServiceDesktop.Infrastructure.Shell.Constant
{
    public class CommandNames
    {
        public const string Setting = "Setting";
        public const string AdminSetting = "AdminSetting";
        public const string ShowDesktop = "ShowDesktop";

        /// <summary>
        /// Commands for updates, the website, help, about and exit, set apart from the settings and
        /// desktop ones.
        /// </summary>
        public const string CheckUpdate = "CheckUpdate";
        public const string OpenWebsite = "OpenWebsite";
        public const string Help = "Help";
        public const string About = "About";
        public const string Exit = "Exit";
    }
}
