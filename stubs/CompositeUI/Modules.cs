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
    /// Loads each module assembly once. For all the modules of one Load, in their order and step by
    /// step, so that a module may use what one listed after it adds: their [Service] classes are
    /// registered in the WorkItem, their ModuleInit classes are built up there and AddServices runs,
    /// their eager services are created, then Load runs. Any failure is reported as a
    /// ModuleLoadException.
    /// </summary>
    internal class ModuleLoaderService : IModuleLoaderService
    {
        private readonly HashSet<Assembly> _loaded = new HashSet<Assembly>();

        public void Load(WorkItem workItem, params IModuleInfo[] modules)
        {
            var loaded = new List<KeyValuePair<IModuleInfo, Type[]>>();
            foreach (IModuleInfo module in modules)
                Guard(module, () =>
                {
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module.AssemblyFile.Replace('\\', Path.DirectorySeparatorChar));
                    Assembly assembly = Assembly.LoadFrom(file);
                    lock (_loaded)
                        if (!_loaded.Add(assembly))
                            return;
                    Type[] types = LoadableTypes(assembly);
                    foreach (Type type in types)
                    {
                        var service = (ServiceAttribute)Attribute.GetCustomAttribute(type, typeof(ServiceAttribute));
                        if (service != null)
                            workItem.Services.AddOnDemand(type, service.RegisterAs);
                    }
                    loaded.Add(new KeyValuePair<IModuleInfo, Type[]>(module, types));
                });
            var inits = new List<KeyValuePair<IModuleInfo, List<ModuleInit>>>();
            foreach (var module in loaded)
                Guard(module.Key, () =>
                {
                    var moduleInits = new List<ModuleInit>();
                    foreach (Type type in module.Value.Where(t => typeof(ModuleInit).IsAssignableFrom(t) && !t.IsAbstract))
                    {
                        ModuleInit init = (ModuleInit)Builder.Create(type, workItem);
                        Builder.BuildUp(init, workItem, null);
                        init.AddServices();
                        moduleInits.Add(init);
                    }
                    inits.Add(new KeyValuePair<IModuleInfo, List<ModuleInit>>(module.Key, moduleInits));
                });
            foreach (var module in loaded)
                Guard(module.Key, () =>
                {
                    foreach (Type type in module.Value)
                    {
                        var service = (ServiceAttribute)Attribute.GetCustomAttribute(type, typeof(ServiceAttribute));
                        if (service != null && !service.AddOnDemand)
                            workItem.Services.Get(service.RegisterAs);
                    }
                });
            foreach (var module in inits)
                Guard(module.Key, () => module.Value.ForEach(init => init.Load()));
        }

        private static void Guard(IModuleInfo module, System.Action load)
        {
            try
            {
                load();
            }
            catch (Exception ex)
            {
                throw new ModuleLoadException("The module " + module.AssemblyFile + " could not be loaded: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The module's types less those that cannot be loaded on this runtime (under Mono, the WPF
        /// types of BrariDor.exe, which the portal add-in loads as a module).
        /// </summary>
        private static Type[] LoadableTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types;
            }
            return types.Where(t =>
            {
                try
                {
                    if (t == null)
                        return false;
                    t.GetCustomAttributes(false);
                    typeof(ModuleInit).IsAssignableFrom(t);
                    return true;
                }
                catch (TypeLoadException)
                {
                    return false;
                }
            }).ToArray();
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
