using System.Reflection;

// Program.Main names its single-instance mutex after the product; the desktop (BrariDor.exe) names
// its own the same way, so the updater that the running desktop starts needs a product of its own.
[assembly: AssemblyProduct("BrariDor.Tools.DesktopUpdater")]
