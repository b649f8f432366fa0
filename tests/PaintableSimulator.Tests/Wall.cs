using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// Small walls built the way the windows build them: a new simulator, its settings, then
    /// InitializeSimulator with a computer type from its plug-ins.
    /// </summary>
    static class Wall
    {
        public static EngineSettings Settings(uint computers)
        {
            EngineSettings settings = new EngineSettings();
            settings.MaximumComputerCount = computers;
            Configure(settings);
            return settings;
        }

        /// <summary>
        /// The tests' engine settings, on a new object or on the one a window's grid edits: short
        /// cycles, a quick radio that loses nothing, and no computer failing during a test.
        /// </summary>
        public static void Configure(EngineSettings settings)
        {
            settings.MaximumNeighbourCount = 40;
            settings.SimulatorCycle = 10;
            settings.SimulatorCycleDeviation = 2;
            settings.RadioLinkDelay = 3;
            settings.RadioLinkFailurePercent = 0;
            settings.PaintableComputerFailureTime = 100000000;
        }

        public static RemoteSimulator Remote(uint computers)
        {
            return Remote(Settings(computers), typeof(GenericPaintableComputer));
        }

        public static RemoteSimulator Remote(EngineSettings settings, Type computerType)
        {
            RemoteSimulator simulator = new RemoteSimulator();
            simulator.SimulationSettings = settings;
            simulator.InitializeSimulator(Plugin(simulator.Plugins.ValidPaintableComputers, computerType.Name));
            return simulator;
        }

        public static GenericSimulator Generic(uint computers)
        {
            GenericSimulator simulator = new GenericSimulator();
            simulator.CommunicationEnabled = true;
            simulator.SimulationSettings = Settings(computers);
            simulator.InitializeSimulator(Plugin(simulator.Plugins.ValidPaintableComputers, "GenericPaintableComputer"));
            return simulator;
        }

        public static FriendlyType Plugin(List<FriendlyType> plugins, string name)
        {
            FriendlyType found = plugins.Find(t => t.UserDefinedName == name);
            if (found == null)
            {
                throw new ArgumentException("No plug-in named " + name);
            }
            return found;
        }

        /// <summary>
        /// A new instance of a program from Plugins/, as the windows make it for InvadeComputer,
        /// with the properties that the property grid would set: name, value, name, value...
        /// </summary>
        public static ProcessFragmentBase Program(SimulatorBase simulator, string name, params object[] properties)
        {
            ProcessFragmentBase program = (ProcessFragmentBase)Activator.CreateInstance(Plugin(simulator.Plugins.ValidProcessFragments, name));
            for (int i = 0; i < properties.Length; i += 2)
            {
                PropertyInfo property = program.GetType().GetProperty((string)properties[i]);
                object value = properties[i + 1];
                property.SetValue(program, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, (string)value) : value, null);
            }
            return program;
        }

        public static void Steps(SimulatorBase simulator, int steps)
        {
            for (int i = 0; i < steps; i++)
            {
                simulator.Step();
            }
        }

        /// <summary>
        /// The posts of one program on a homepage, empty when it has none.
        /// </summary>
        public static List<object> Posts(Homepage homepage, uint processFragmentId)
        {
            HomepagePostCollection posts = homepage[processFragmentId];
            return posts == null ? new List<object>() : new List<object>(posts.ToArray());
        }

        /// <summary>
        /// A public field of a program's post; the programs' types live in the plug-in DLL only.
        /// </summary>
        public static T Field<T>(object post, string name)
        {
            return (T)post.GetType().GetField(name).GetValue(post);
        }

        public static double Distance(Point a, Point b)
        {
            return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
        }

        /// <summary>
        /// The first computer from an index on that stands apart on the random wall: a click on it
        /// picks it, not a nearer one in list order, and no other dot covers it or the pixels beside it.
        /// </summary>
        public static int Apart(List<Point> locations, int from)
        {
            return from + locations.Skip(from).TakeWhile(at => locations.Count(other => Distance(at, other) <= 8) > 1).Count();
        }

        public static int Apart(List<SimpleComputerInfo> computers, int from)
        {
            return Apart(computers.ConvertAll(pc => pc.Location), from);
        }

        /// <summary>
        /// Waits until the condition holds, for at most ten seconds.
        /// </summary>
        public static bool Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            return condition();
        }
    }
}
