// Stand-in for the CAB module loader service (Microsoft.Practices.CompositeUI.Services), written from the
// project's callers and the start's needs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>Loads module assemblies and runs their <see cref="ModuleInit"/> classes.</summary>
    public interface IModuleLoaderService
    {
        IList<ModuleInit> LoadedModules { get; }

        /// <summary>For each assembly in order, builds every concrete ModuleInit class in
        /// <paramref name="workItem"/> (injecting its dependencies) and calls AddServices, then Load.</summary>
        void Load(WorkItem workItem, params Assembly[] assemblies);

        /// <summary>Loads the assemblies listed in a module catalog file, in the listed order.</summary>
        void LoadFromCatalog(WorkItem workItem, string catalogFile);
    }

    /// <summary>Reads a catalog of the form
    /// <c>&lt;SolutionProfile&gt;&lt;Modules&gt;&lt;ModuleInfo AssemblyFile="X.dll" /&gt;...&lt;/Modules&gt;&lt;/SolutionProfile&gt;</c>;
    /// an AssemblyFile path is relative to the catalog's folder.</summary>
    public class ModuleLoaderService : IModuleLoaderService
    {
        private readonly List<ModuleInit> _loaded = new List<ModuleInit>();

        public IList<ModuleInit> LoadedModules { get { return _loaded.AsReadOnly(); } }

        public void LoadFromCatalog(WorkItem workItem, string catalogFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(catalogFile);
            string folder = Path.GetDirectoryName(Path.GetFullPath(catalogFile));
            List<Assembly> assemblies = new List<Assembly>();
            foreach (XmlElement module in doc.SelectNodes("//ModuleInfo"))
            {
                string file = module.GetAttribute("AssemblyFile");
                if (file.Length == 0)
                    throw new InvalidDataException(catalogFile + ": a ModuleInfo element has no AssemblyFile attribute.");
                assemblies.Add(Assembly.LoadFrom(Path.Combine(folder, file)));
            }
            Load(workItem, assemblies.ToArray());
        }

        public void Load(WorkItem workItem, params Assembly[] assemblies)
        {
            foreach (Assembly assembly in assemblies)
                foreach (Type type in assembly.GetTypes().Where(t => typeof(ModuleInit).IsAssignableFrom(t) && !t.IsAbstract))
                {
                    ModuleInit module = (ModuleInit)workItem.Items.AddNew(type);
                    module.AddServices();
                    module.Load();
                    _loaded.Add(module);
                }
        }
    }
}
