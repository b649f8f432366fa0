/*
 * Abstract simulator contract exposed over .NET Remoting: because it derives from
 * MarshalByRefObject, clients in another application domain call it by reference. Subclasses
 * supply the run control, initialization, computer management and colorizing members, while the
 * base builds the plugin loader and a permission set for process fragments and sets the remote
 * object's lease times.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;

using log4net;

using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

using System.Drawing;
using System.Security.Permissions;
using System.Security;
using System.Security.Policy;
using System.Runtime.Remoting.Lifetime;

namespace PaintableSimulator.Engine
{
    public abstract class SimulatorBase : MarshalByRefObject
    {
        /// <summary>
        /// One logger named Simulator is shared by all simulator instances.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger("Simulator");

        public PluginLoader Plugins
        {
            get { return pluginLoader; }
        }

        protected PluginLoader pluginLoader;
        protected Converter<Homepage, Color> homepageColorizerDelegate;
        /// <summary>
        /// Starts with no permissions; the constructor then grants the unrestricted form of each
        /// permission type it adds.
        /// </summary>
        protected PermissionSet processFragmentPermissionSet = new PermissionSet(PermissionState.None);
        protected HomepageColorizer homepageColorizer;
        /// <summary>
        /// Created at construction, so it holds a DefaultColorizer until a subclass replaces it.
        /// </summary>
        protected HomepageColorizer defaultColorizer = new DefaultColorizer();

        public abstract void Run();
        public abstract void Stop();
        public abstract void Step();
        public abstract void InitializeSimulator();
        public abstract void InitializeSimulator(Type paintableComputerType);
        public abstract void Terminate();
        public abstract SimulatorInfo SimulatorStatus { get;}
        public abstract void DisableComputers(IList<int> computers, bool remove);
        public abstract void InvadeComputer(int computerIndex, ProcessFragmentBase processFragment);
        public abstract List<SimpleComputerInfo> ComputerList { get; }
        public abstract EngineSettings SimulationSettings { get; set; }
        public abstract List<Color> ColorizeHomepages(FriendlyType colorizer);

        protected SimulatorBase()
        {
            pluginLoader = new PluginLoader();

            #region Initialize ProcessFragment PermissionSet

            processFragmentPermissionSet.AddPermission(new FileIOPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new EnvironmentPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new FileDialogPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new FileIOPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new IsolatedStorageFilePermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new KeyContainerPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new PublisherIdentityPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new ReflectionPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new RegistryPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new StorePermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new UIPermission(PermissionState.Unrestricted));
            processFragmentPermissionSet.AddPermission(new UrlIdentityPermission(PermissionState.Unrestricted));

            #endregion
        }

        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            // Lease properties can only be changed while the lease is in its Initial state; a
            // lease that is already active is returned untouched.
            if (lease.CurrentState == LeaseState.Initial)
            {
                // Example: with these values the object first lives 5 minutes; each remote call
                // extends the remaining time to at least 10 seconds, and on expiry sponsors get 2
                // minutes to renew before the object is released.
                lease.InitialLeaseTime = TimeSpan.FromMinutes(5);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(2);
                lease.RenewOnCallTime = TimeSpan.FromSeconds(10);
            }
            return lease;
        }
    }
}
