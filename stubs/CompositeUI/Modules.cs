// Stand-in for the Composite UI Application Block (namespaces Microsoft.Practices.CompositeUI.Services
// and .Configuration): loading a module assembly by its file path and running its ModuleInit and
// [Service] classes, and the start-up module list. Written from the project's callers.
//
// The start-up module list is the text file StartupModules.txt in the program's folder: one module
// file a line, relative to that folder (backslashes allowed), loaded in that order; blank lines and
// lines starting with '#' are skipped. With no file no module is loaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Configuration;

namespace Microsoft.Practices.CompositeUI.Configuration
{
    public interface IModuleInfo
    {
        string AssemblyFile { get; }
    }

    public class ModuleInfo : IModuleInfo
    {
        public ModuleInfo(string assemblyFile)
        {
            AssemblyFile = assemblyFile;
        }

        public string AssemblyFile { get; private set; }
    }
}

namespace Microsoft.Practices.CompositeUI.Services
{
    public interface IModuleLoaderService
    {
        void Load(WorkItem workItem, params IModuleInfo[] modules);
    }

    public interface IModuleEnumerator
    {
        IModuleInfo[] EnumerateModules();
    }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Loads each module assembly once: its [Service] classes are registered in the WorkItem, its
    /// ModuleInit classes are built up there, AddServices runs, the eager services are created, then
    /// Load runs. Any failure is reported as a ModuleLoadException.
    /// </summary>
    internal class ModuleLoaderService : IModuleLoaderService
    {
        private readonly HashSet<Assembly> _loaded = new HashSet<Assembly>();

        public void Load(WorkItem workItem, params IModuleInfo[] modules)
        {
            foreach (IModuleInfo module in modules)
            {
                try
                {
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module.AssemblyFile.Replace('\\', Path.DirectorySeparatorChar));
                    Assembly assembly = Assembly.LoadFrom(file);
                    lock (_loaded)
                        if (!_loaded.Add(assembly))
                            continue;
                    Initialize(assembly, workItem);
                }
                catch (Exception ex)
                {
                    throw new ModuleLoadException("The module " + module.AssemblyFile + " could not be loaded: " + ex.Message, ex);
                }
            }
        }

        private static void Initialize(Assembly assembly, WorkItem workItem)
        {
            Type[] types = assembly.GetTypes();
            var services = types.Select(t => new { Type = t, Service = (ServiceAttribute)Attribute.GetCustomAttribute(t, typeof(ServiceAttribute)) })
                .Where(s => s.Service != null).ToList();
            foreach (var service in services)
                workItem.Services.AddOnDemand(service.Type, service.Service.RegisterAs);

            List<ModuleInit> inits = new List<ModuleInit>();
            foreach (Type type in types.Where(t => typeof(ModuleInit).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ModuleInit init = (ModuleInit)Builder.Create(type, workItem);
                Builder.BuildUp(init, workItem, null);
                inits.Add(init);
            }
            foreach (ModuleInit init in inits)
                init.AddServices();
            foreach (var service in services.Where(s => !s.Service.AddOnDemand))
                workItem.Services.Get(service.Service.RegisterAs);
            foreach (ModuleInit init in inits)
                init.Load();
        }
    }

    internal class StartupModuleEnumerator : IModuleEnumerator
    {
        public IModuleInfo[] EnumerateModules()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StartupModules.txt");
            if (!File.Exists(file))
                return new IModuleInfo[0];
            return File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => (IModuleInfo)new ModuleInfo(l)).ToArray();
        }
    }
}
