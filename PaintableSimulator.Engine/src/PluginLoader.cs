/*
 * Finds the plug-in types the simulator can use by scanning the engine's own assembly and then
 * every DLL in a Plugins folder next to the engine. The static constructor prepares that folder
 * once and hooks the domain's assembly events, so that dependencies of plug-ins can be resolved
 * from the same folder. Each instance scans as soon as it is built, filling five type lists that
 * are each kept sorted by user-defined name, and then instantiates every accepted process fragment
 * to map its id to a name. RescanPlugins empties all of these and scans again. Deriving from
 * MarshalByRefObject lets other application domains use an instance by reference.
 */
using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.Sensors;

namespace PaintableSimulator.Engine
{
    public class PluginLoader : MarshalByRefObject
    {
        /// <summary>
        /// Appended to the engine folder's full path by plain string concatenation, so the leading
        /// backslash supplies the separator: an engine in folder X uses X\Plugins.
        /// </summary>
        const string PluginsDirectory = "\\Plugins";

        /// <summary>
        /// The engine's own logger, shared in name with the remote simulator's.
        /// </summary>
        static readonly log4net.ILog EngineLog = log4net.LogManager.GetLogger("Engine");

        /// <summary>
        /// The five lists hold the accepted types wrapped as FriendlyType, and each is sorted by
        /// UserDefinedName after every assembly scan.
        /// </summary>
        private List<FriendlyType> validProcessFragments;
        private List<FriendlyType> validEnvironmentDataFeeders;
        private List<FriendlyType> validSensors;
        private List<FriendlyType> validPaintableComputers;
        private List<FriendlyType> validHomepageColorizers;

        /// <summary>
        /// Maps each process fragment's ProcessFragmentId to its UserDefinedName; it is only filled
        /// after all assemblies have been scanned.
        /// </summary>
        private Dictionary<uint, string> processFragmentIdTranslations;

        /// <summary>
        /// Keys are full type names and values are member names; the static constructor enters "*"
        /// as the only member for System.IO.Directory.
        /// </summary>
        static Dictionary<string, List<string>> blockedFunctionCalls;

        /// <summary>
        /// Static and set once by the static constructor, so every instance and the resolve handler
        /// use the same folder.
        /// </summary>
        static DirectoryInfo pluginsDirectory;

        /// <summary>
        /// Each of these getters returns the live list or dictionary rather than a copy;
        /// RescanPlugins clears and refills these same objects, so a reference a caller already
        /// holds sees the new contents.
        /// </summary>
        public List<FriendlyType> ValidHomepageColorizers
        {
            get { return validHomepageColorizers; }
        }

        public Dictionary<uint, string> ProcessFragmentIdTranslations
        {
            get { return processFragmentIdTranslations; }
        }

        public List<FriendlyType> ValidPaintableComputers
        {
            get { return validPaintableComputers; }
        }

        public List<FriendlyType> ValidProcessFragments
        {
            get { return validProcessFragments; }
        }

        public List<FriendlyType> ValidEnvironmentDataFeeders
        {
            get { return validEnvironmentDataFeeders; }
        }

        public List<FriendlyType> ValidSensors
        {
            get { return validSensors; }
        }

        /// <summary>
        /// Runs once per application domain before the first use of the class, so the event
        /// handlers are attached only once however many loaders are created.
        /// </summary>
        static PluginLoader()
        {
            blockedFunctionCalls = new Dictionary<string, List<string>>();
            blockedFunctionCalls.Add("System.IO.Directory", new List<string>());
            blockedFunctionCalls["System.IO.Directory"].Add("*");

            // The folder is found from the executing engine assembly's location and not from the
            // current working directory.
            FileInfo engineAssemblyFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
            DirectoryInfo dirInfo = engineAssemblyFile.Directory;

            pluginsDirectory = new DirectoryInfo(dirInfo.FullName + PluginsDirectory);

            // Creating the folder up front keeps the later GetFiles calls from failing on a
            // missing directory.
            if (!pluginsDirectory.Exists)
            {
                pluginsDirectory.Create();
            }

            // Attached before any plug-in is loaded: Assembly.LoadFile does not probe the
            // plug-in's own folder for its dependencies, so those requests reach
            // CurrentDomain_AssemblyResolve.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
        }

        /// <summary>
        /// The lists and the dictionary must exist before ScanPlugins runs, because the scan
        /// methods only add to them.
        /// </summary>
        public PluginLoader()
        {
            validProcessFragments = new List<FriendlyType>();
            validEnvironmentDataFeeders = new List<FriendlyType>();
            validHomepageColorizers = new List<FriendlyType>();
            validSensors = new List<FriendlyType>();
            validPaintableComputers = new List<FriendlyType>();

            processFragmentIdTranslations = new Dictionary<uint, string>();

            ScanPlugins(pluginsDirectory);
        }

        /// <summary>
        /// Runs for every assembly loaded into the current domain, including each plug-in and each
        /// dependency that is resolved, and records its full name.
        /// </summary>
        static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            if (EngineLog.IsWarnEnabled)
                EngineLog.InfoFormat("Additional assembly loaded: {0}", args.LoadedAssembly.FullName);
        }

        /// <summary>
        /// Returns the first DLL in the plug-ins folder whose full assembly name exactly matches
        /// the requested name, or null so that resolution fails normally. A DLL that cannot be read
        /// is logged and skipped.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // The folder is listed again on every resolve request, so a DLL copied in after
            // startup can still be found.
            FileInfo[] assemblies = pluginsDirectory.GetFiles("*.dll");

            if (EngineLog.IsInfoEnabled)
                EngineLog.InfoFormat("Searching for assembly: {0}", args.Name);

            int i;

            for (i = 0; i < assemblies.Length; i++)
            {
                try
                {
                    if (Assembly.ReflectionOnlyLoadFrom(assemblies[i].FullName).FullName == args.Name)
                        return Assembly.LoadFile(assemblies[i].FullName);
                }
                catch (Exception ex)
                {
                    if (EngineLog.IsErrorEnabled)
                        EngineLog.Error("Assebmly loading failed!", ex);
                }
            }

            if (EngineLog.IsWarnEnabled)
                EngineLog.WarnFormat("Assebmly not found: {0}", args.Name);

            return null;
        }

        /// <summary>
        /// Everything is cleared first; otherwise a second scan would add every type again, and
        /// each repeated id would throw in Dictionary.Add and be skipped.
        /// </summary>
        public void RescanPlugins()
        {
            validProcessFragments.Clear();
            processFragmentIdTranslations.Clear();
            validEnvironmentDataFeeders.Clear();
            validHomepageColorizers.Clear();
            validSensors.Clear();
            validPaintableComputers.Clear();

            ScanPlugins(pluginsDirectory);
        }

        /// <summary>
        /// The parameter hides the static field of the same name; both callers pass that field.
        /// </summary>
        private void ScanPlugins(DirectoryInfo pluginsDirectory)
        {
            FileInfo[] plugins = pluginsDirectory.GetFiles("*.dll");
            Assembly assembly;

            // Load API classes themselves
            try
            {
                // The engine assembly is scanned first, inside a single try, so an exception in
                // one of its scans skips the scans after it, and that failure is logged only at
                // debug level.
                ScanAssemblyForProcessFragments(this.GetType().Assembly, ref validProcessFragments);
                ScanAssemblyForEnvironmentFeeders(
                    this.GetType().Assembly,
                    ref validEnvironmentDataFeeders);
                ScanAssemblyForHomepageColorizers(
                    this.GetType().Assembly,
                    ref validHomepageColorizers);
                ScanAssemblyForSensors(
                    this.GetType().Assembly,
                    ref validSensors);
                ScanAssemblyForPaintableComputers(
                    this.GetType().Assembly,
                    ref validPaintableComputers);
            }
            catch (Exception ex)
            {
                if (EngineLog.IsDebugEnabled)
                    EngineLog.Debug("PluginLoader", ex);
            }

            for (int i = 0; i < plugins.Length; i++)
            {
                // A DLL that cannot be loaded, such as a native one, is logged and skipped.
                try
                {
                    assembly = Assembly.LoadFile(plugins[i].FullName);
                }
                catch (Exception ex)
                {
                    if (EngineLog.IsErrorEnabled)
                        EngineLog.Error("Assebmly loading failed!", ex);
                    continue;
                }

                // Each category gets its own try so that one failing scan does not stop the others
                // for the same DLL; these failures are dropped without logging.
                try
                {
                    ScanAssemblyForProcessFragments(assembly, ref validProcessFragments);
                }
                catch { }
                try
                {
                    ScanAssemblyForPaintableComputers(assembly, ref validPaintableComputers);
                }
                catch { }
                try
                {
                    ScanAssemblyForSensors(assembly, ref validSensors);
                }
                catch { }
                try
                {
                    ScanAssemblyForEnvironmentFeeders(assembly, ref validEnvironmentDataFeeders);
                }
                catch { }
                try
                {
                    ScanAssemblyForHomepageColorizers(assembly, ref validHomepageColorizers);
                }
                catch { }
            }

            // Built only after all the lists are complete, so that process fragments from every
            // DLL are given translations.
            CreatePrcessFragmentIdTranslations();
        }

        /// <summary>
        /// Accepts public types that derive from HomepageColorizer, directly or not, and have a
        /// public parameterless constructor.
        /// </summary>
        private void ScanAssemblyForHomepageColorizers(
            Assembly assembly,
            ref List<FriendlyType> colorizers)
        {
            Type[] types = null;
            try
            {
                // A failure to enumerate exported types is raised again as a plain Exception
                // naming the assembly location; ScanPlugins catches it.
                types = assembly.GetExportedTypes();
            }
            catch
            {
                throw new Exception(String.Format("Error loading types from the assembly {0}", assembly.Location));
            }

            for (int i = 0; i < types.Length; i++)
            {
                if (
                    types[i].IsSubclassOf(typeof(HomepageColorizer)) &&
                    types[i].IsPublic)
                {
                    // GetConstructor with EmptyTypes finds only a public parameterless instance
                    // constructor, so a private or internal one counts as missing.
                    if (types[i].GetConstructor(System.Type.EmptyTypes) == null)
                    {
                        if (EngineLog.IsWarnEnabled)
                            EngineLog.WarnFormat("Colorizer {0} has no deafult constructor defined", types[i]);
                    }
                    else
                    {
                        if (EngineLog.IsInfoEnabled)
                            EngineLog.InfoFormat("Homepage colorizer: {0} loaded.", types[i]);
                        colorizers.Add((FriendlyType)types[i]);
                    }
                }
            }

            // The whole list is sorted again after each assembly, so entries from earlier DLLs and
            // newly added ones end up in one name order.
            colorizers.Sort(TypeNameComparison);
        }

        private void ScanAssemblyForProcessFragments(
            Assembly assembly,
            ref List<FriendlyType> pfrags)
        {
            Type[] types = null;
            try
            {
                types = assembly.GetExportedTypes();
            }
            catch
            {
                throw new Exception(String.Format("Error loading types from the assembly {0}", assembly.Location));
            }

            for (int i = 0; i < types.Length; i++)
            {
                // Each type is checked inside its own try, so an exception while inspecting one
                // type skips only that type.
                try
                {
                    if (CheckProcessFragmentValidity(types[i]))
                    {
                        if (EngineLog.IsInfoEnabled)
                            EngineLog.InfoFormat("Process fragment: {0} loaded.", types[i]);
                        pfrags.Add((FriendlyType)types[i]);
                    }
                }
                catch { }
            }

            pfrags.Sort(TypeNameComparison);
        }

        /// <summary>
        /// Each fragment is built through its parameterless constructor, which
        /// CheckProcessFragmentValidity requires, to read its ProcessFragmentId. If two fragments
        /// share an id, say 5, the second Add throws and is swallowed, so 5 keeps the name of the
        /// first fragment in the sorted list. A fragment whose constructor throws gets no entry.
        /// </summary>
        private void CreatePrcessFragmentIdTranslations()
        {
            for (int i = 0; i < this.validProcessFragments.Count; i++)
            {
                try
                {
                    ProcessFragmentBase pf = (ProcessFragmentBase)
                        Activator.CreateInstance(
                            validProcessFragments[i].InnerType);

                    this.processFragmentIdTranslations.Add(pf.ProcessFragmentId, validProcessFragments[i].UserDefinedName);
                }
                catch { }
            }
        }

        private void ScanAssemblyForEnvironmentFeeders(
            Assembly assembly,
            ref List<FriendlyType> feeders)
        {
            Type[] types = null;
            try
            {
                types = assembly.GetExportedTypes();
            }
            catch
            {
                throw new Exception(String.Format("Error loading types from the assembly {0}", assembly.Location));
            }

            for (int i = 0; i < types.Length; i++)
            {
                if (
                    types[i].IsSubclassOf(typeof(EnvironmentDataFeeder)) &&
                    types[i].IsPublic)
                {
                    // Environment data feeders must have a public constructor that takes exactly
                    // one System.Drawing.Size.
                    if (types[i].GetConstructor(new Type[] { typeof(System.Drawing.Size) }) == null)
                    {
                        if (EngineLog.IsWarnEnabled)
                            EngineLog.WarnFormat("Environment data feeder {0} has no constructor Feeder(System.Drawing.Size) defined", types[i]);
                    }
                    else
                    {
                        if (EngineLog.IsInfoEnabled)
                            EngineLog.InfoFormat("Environment data feeder: {0} loaded.", types[i]);
                        feeders.Add((FriendlyType)types[i]);
                    }
                }
            }

            feeders.Sort(TypeNameComparison);
        }

        private void ScanAssemblyForSensors(
            Assembly assembly,
            ref List<FriendlyType> sensors)
        {
            Type[] types = null;
            try
            {
                types = assembly.GetExportedTypes();
            }
            catch
            {
                throw new Exception(String.Format("Error loading types from the assembly {0}", assembly.Location));
            }

            for (int i = 0; i < types.Length; i++)
            {
                // GetInterface matches on the simple name "ISensor", so an interface of that name
                // from any namespace qualifies. A sensor must also derive from
                // PaintableComputerBase, so the paintable computer scan accepts the same type as
                // well and it appears in both lists.
                if (types[i].GetInterface(typeof(ISensor).Name) != null &&
                    types[i].IsSubclassOf(typeof(PaintableComputerBase)) &&
                    types[i].IsPublic)
                {
                    // Sensors and paintable computers both need a public constructor that takes
                    // one uint.
                    if (types[i].GetConstructor(new Type[] { typeof(uint) }) == null)
                    {
                        if (EngineLog.IsWarnEnabled)
                            EngineLog.WarnFormat("Sensor {0} has no constructor Sensor(uint) defined", types[i]);
                    }
                    else
                    {
                        if (EngineLog.IsInfoEnabled)
                            EngineLog.InfoFormat("Sensor computer: {0} loaded.", types[i]);
                        sensors.Add((FriendlyType)types[i]);
                    }
                }
            }

            sensors.Sort(TypeNameComparison);
        }

        private void ScanAssemblyForPaintableComputers(
            Assembly assembly,
            ref List<FriendlyType> computers)
        {
            Type[] types = null;
            try
            {
                types = assembly.GetExportedTypes();
            }
            catch
            {
                throw new Exception(String.Format("Error loading types from the assembly {0}", assembly.Location));
            }


            for (int i = 0; i < types.Length; i++)
            {
                // Any public subclass of PaintableComputerBase at any depth is accepted, sensors
                // included.
                if (
                    types[i].IsSubclassOf(typeof(PaintableComputerBase)) &&
                    types[i].IsPublic)
                {
                    if (types[i].GetConstructor(new Type[] { typeof(uint) }) == null)
                    {
                        if (EngineLog.IsWarnEnabled)
                            EngineLog.WarnFormat("Computer {0} has no constructor Computer(uint) defined", types[i]);
                    }
                    else
                    {
                        if (EngineLog.IsInfoEnabled)
                            EngineLog.InfoFormat("Paintable Computer: {0} loaded.", types[i]);
                        computers.Add((FriendlyType)types[i]);
                    }
                }
            }

            computers.Sort(TypeNameComparison);
        }

        /// <summary>
        /// Estimates a type's size as the total length of IL, in bytes, across its public
        /// constructors, public methods (inherited ones included), public property accessors and,
        /// by recursion, its public nested types. A value type counts as 0. Public accessors are
        /// also returned by GetMethods, so their IL is counted in both loops: a getter with 8 bytes
        /// of IL adds 16.
        /// </summary>
        int GetProcessFragmentSize(Type pfragType)
        {
            int result = 0;

            if (pfragType.IsValueType)
                return 0;

            ConstructorInfo[] ctors = pfragType.GetConstructors();
            MethodInfo[] methods = pfragType.GetMethods();
            PropertyInfo[] properties = pfragType.GetProperties();
            Type[] nested = pfragType.GetNestedTypes();

            for (int i = 0; i < ctors.Length; i++)
            {
                MethodBody body = ctors[i].GetMethodBody();
                result += body.GetILAsByteArray().Length;
            }

            for (int i = 0; i < methods.Length; i++)
            {
                MethodBody body = methods[i].GetMethodBody();
                // Inherited runtime methods such as GetType have no IL body.
                if (body != null)
                    result += body.GetILAsByteArray().Length;
            }

            for (int i = 0; i < properties.Length; i++)
            {
                MethodBody body;
                MethodInfo getMethod = properties[i].GetGetMethod();

                if (getMethod != null)
                {
                    body = getMethod.GetMethodBody();
                    result += body.GetILAsByteArray().Length;
                }

                MethodInfo setMethod = properties[i].GetSetMethod();
                if (setMethod != null)
                {
                    body = setMethod.GetMethodBody();
                    result += body.GetILAsByteArray().Length;
                }
            }

            for (int i = 0; i < nested.Length; i++)
            {
                result += GetProcessFragmentSize(nested[i]);
            }
            return result;
        }

        /// <summary>
        /// Checks the rules in a fixed order and stops at the first one broken, logging one warning
        /// for it. The type must derive directly from ProcessFragmentBase, and a deeper subclass is
        /// rejected without a warning. It must also be sealed, not abstract, marked serializable
        /// and public, implement no interfaces, declare no public events and have a public
        /// parameterless constructor.
        /// </summary>
        private bool CheckProcessFragmentValidity(Type pfrag)
        {
            if (pfrag.BaseType != typeof(ProcessFragmentBase))
                return false;

            if (!pfrag.IsSealed)
            {
                if (EngineLog.IsWarnEnabled)
                    EngineLog.WarnFormat("Process fragment {0} is not a sealed class", pfrag);
                return false;
            }

            if (pfrag.IsAbstract)
            {
                if (EngineLog.IsWarnEnabled)
                    EngineLog.WarnFormat("Process fragment {0} is marked as abstract", pfrag);
                return false;
            }

            if (!pfrag.IsSerializable)
            {
                if (EngineLog.IsWarnEnabled)
                    EngineLog.WarnFormat("Process fragment {0} is not serializable", pfrag);
                return false;
            }

            if (!pfrag.IsPublic)
            {
                if (EngineLog.IsWarnEnabled)
                    EngineLog.WarnFormat("Process fragment {0} is not public", pfrag);
                return false;
            }

            // GetInterfaces also returns interfaces inherited from base types, not only those the
            // fragment declares itself.
            if (pfrag.GetInterfaces().Length != 0)
            {
                if (EngineLog.IsWarnEnabled)
                    EngineLog.WarnFormat("Process fragment {0} implements interfaces", pfrag);
                return false;
            }

            // GetEvents without binding flags returns only public events, inherited ones included.
            if (pfrag.GetEvents().Length != 0)
            {
                if (EngineLog.IsWarnEnabled)
                    EngineLog.WarnFormat("Process fragment {0} has events declared!", pfrag);
                return false;
            }

            if (pfrag.GetConstructor(Type.EmptyTypes) == null)
            {
                if (EngineLog.IsWarnEnabled)
                    EngineLog.WarnFormat("Process fragment {0} has no deafult constructor defined", pfrag);
                return false;
            }


            return true;
        }

        /// <summary>
        /// String.Compare with two arguments is culture-sensitive and case-sensitive, and a null
        /// name sorts before any other name.
        /// </summary>
        int TypeNameComparison(FriendlyType first, FriendlyType second)
        {
            return String.Compare(first.UserDefinedName, second.UserDefinedName);
        }
    }
}
