using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.Sensors;
using Xunit;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// The engine's jobs, driven through RemoteSimulator (the SmartClient's) and GenericSimulator
    /// (the standard GUI's) as the windows drive them.
    /// </summary>
    public class EngineJobsTests
    {
        const uint GradientId = 622918476;

        [Fact]
        public void NewSimulatorLoadsProgramsFromPluginsAndTheEnginesOwnTypes()
        {
            // A DLL that is no managed assembly, such as a native one, sits first in the folder.
            string native = Path.Combine(Path.GetDirectoryName(typeof(PluginLoader).Assembly.Location), "Plugins", "0native.dll");
            File.WriteAllBytes(native, new byte[] { 0x4d, 0x5a, 0, 0 });
            PluginLoader plugins;
            try
            {
                plugins = new RemoteSimulator().Plugins;
            }
            finally
            {
                File.Delete(native);
            }

            Assert.Equal(
                new[] { "BioField", "Breadcrumb", "Coordinate Calculator", "Coordinate Seeker", "Coordinate Tunnel", "Gradient field", "Image Presentation", "MojVirus", "Prime Numbers Calculator", "Pulsator", "Shadowfax messenger", "Virus: Ebola Prototype" },
                plugins.ValidProcessFragments.Select(t => t.UserDefinedName));
            Assert.Contains("ShadowfaxColorizer", plugins.ValidHomepageColorizers.Select(t => t.UserDefinedName));
            Assert.Contains("Pressure Sensor colorizer", plugins.ValidHomepageColorizers.Select(t => t.UserDefinedName));
            Assert.Equal(new[] { "GenericPaintableComputer", "PressureSensorComputer", "TemperatureSensorPaintableComputer" }, plugins.ValidPaintableComputers.Select(t => t.UserDefinedName));
            Assert.Equal(new[] { "PressureSensorComputer", "TemperatureSensorPaintableComputer" }, plugins.ValidSensors.Select(t => t.UserDefinedName));
            Assert.Equal(new[] { "AntWalkerDataFeeder", "SimpleLightDataFeeder", "SimpleTemperatureDataFeeder" }, plugins.ValidEnvironmentDataFeeders.Select(t => t.UserDefinedName));
            Assert.Equal("Gradient field", plugins.ProcessFragmentIdTranslations[GradientId]);
        }

        [Fact]
        public void InitializeBuildsTheWallWithNeighboursInsideTheWirelessRadius()
        {
            RemoteSimulator remote = Wall.Remote(60);
            List<SimpleComputerInfo> computers = remote.ComputerList;
            Size wall = remote.SimulatorStatus.Environment.WallSize;

            Assert.Equal(SimulatorStates.ReadyToRun, remote.SimulatorStatus.SimulatorState);
            // 60 at 5:3 gives 13 columns of 60 / 13 = 4 rows.
            Assert.Equal(52u, remote.SimulatorStatus.ComputerCount);
            Assert.Equal(52, computers.Count);
            for (int i = 0; i < computers.Count; i++)
            {
                Assert.InRange(computers[i].Location.X, 0, wall.Width - 1);
                Assert.InRange(computers[i].Location.Y, 0, wall.Height - 1);
                for (int j = 0; j < computers.Count; j++)
                {
                    bool inRadius = i != j && Wall.Distance(computers[i].Location, computers[j].Location) <= 50;
                    Assert.Equal(inRadius, computers[i].NeighboursIndices.Contains(j));
                }
            }

            GenericSimulator generic = Wall.Generic(60);
            try
            {
                Assert.Equal(SimulatorStates.ReadyToRun, generic.SimulatorStatus.SimulatorState);
                Assert.Equal(60, generic.CustomComputerList.Count);
                foreach (PConTheWall pc in generic.CustomComputerList)
                {
                    Assert.Equal(
                        generic.CustomComputerList.Where(other => other != pc && Wall.Distance(pc.Location, other.Location) <= 50).OrderBy(other => other.ID),
                        pc.Neighbours.OrderBy(other => other.ID));
                }
            }
            finally
            {
                generic.Terminate();
            }
        }

        [Fact]
        public void RunStopAndStepAdvanceTicksAndCarryHomepagesToNeighbours()
        {
            RemoteSimulator remote = Wall.Remote(30);
            Wall.Steps(remote, 3);
            Assert.Equal(30u, remote.SimulatorStatus.TickCount);
            Assert.Equal(SimulatorStates.Stopped, remote.SimulatorStatus.SimulatorState);
            Assert.True(remote.SimulatorStatus.Communication.TotalPacketCount > 0);
            for (int i = 0; i < remote.ComputerList.Count; i++)
            {
                Assert.Equal(remote.ComputerList[i].NeighboursIndices.Count, remote.GetComputer(i).MirroredHomepages.Count);
            }

            remote.Run();
            Assert.Equal(SimulatorStates.Running, remote.SimulatorStatus.SimulatorState);
            Assert.True(Wall.Until(() => remote.SimulatorStatus.TickCount > 200));
            remote.Stop();
            Assert.Equal(SimulatorStates.Stopped, remote.SimulatorStatus.SimulatorState);
            uint ticks = 0;
            Assert.True(Wall.Until(() => ticks == (ticks = remote.SimulatorStatus.TickCount)));

            GenericSimulator generic = Wall.Generic(30);
            try
            {
                Wall.Steps(generic, 3);
                Assert.Equal(30u, generic.SimulatorStatus.TickCount);
                Assert.True(generic.SimulatorStatus.Communication.TotalPacketCount > 0);
                generic.Run();
                Assert.True(Wall.Until(() => generic.SimulatorStatus.TickCount > 200));
                generic.Stop();
                Assert.Equal(SimulatorStates.Stopped, generic.SimulatorStatus.SimulatorState);
            }
            finally
            {
                generic.Terminate();
            }
        }

        [Fact]
        public void InvadedProgramInstallsPostsAndCopiesItselfOverTheWall()
        {
            RemoteSimulator remote = Wall.Remote(60);
            remote.InvadeComputer(5, Wall.Program(remote, "Gradient field"));
            Assert.True(remote.ComputerList[5].IsPortal);

            Wall.Steps(remote, 2);
            Assert.Single(Wall.Posts(remote.GetComputer(5).LocalHomepage, GradientId));
            Wall.Steps(remote, 100);
            for (int i = 0; i < remote.ComputerList.Count; i++)
            {
                Assert.Single(Wall.Posts(remote.GetComputer(i).LocalHomepage, GradientId));
            }

            GenericSimulator generic = Wall.Generic(60);
            try
            {
                generic.InvadeComputer(0, Wall.Program(generic, "Gradient field"));
                Wall.Steps(generic, 100);
                Assert.All(generic.CustomComputerList, pc => Assert.Single(Wall.Posts(pc.PaintableComputer.LocalHomepage, GradientId)));
            }
            finally
            {
                generic.Terminate();
            }
        }

        [Fact]
        public void ColorizingWithTheProgramsDefaultColorizerSetsTheInvadedRegionApart()
        {
            RemoteSimulator remote = Wall.Remote(60);
            FriendlyType gradient = Wall.Plugin(remote.Plugins.ValidProcessFragments, "Gradient field");
            remote.InvadeComputer(0, Wall.Program(remote, "Gradient field"));
            Wall.Steps(remote, 4);

            List<Color> colors = remote.ColorizeHomepages(gradient.DefaultColorizer);
            Assert.Equal(remote.ComputerList.Count, colors.Count);
            int invaded = 0;
            for (int i = 0; i < colors.Count; i++)
            {
                bool reached = Wall.Posts(remote.GetComputer(i).LocalHomepage, GradientId).Count > 0;
                invaded += reached ? 1 : 0;
                Assert.Equal(reached, colors[i].ToArgb() != Color.WhiteSmoke.ToArgb());
            }
            Assert.InRange(invaded, 2, colors.Count - 1);
            Assert.All(remote.ColorizeHomepages(null), color => Assert.Equal(Color.WhiteSmoke, color));
        }

        [Fact]
        public void AddedComputersJoinTheWallAndRegisteredFeederValuesReachTheSensors()
        {
            RemoteSimulator remote = Wall.Remote(60);
            Point near = remote.ComputerList[10].Location;
            int neighbours = remote.ComputerList[10].NeighboursIndices.Count;
            remote.AddComputers(typeof(GenericPaintableComputer), new[] { new Point(near.X + 3, near.Y), new Point(near.X, near.Y + 3) });
            remote.AddComputer(typeof(PressureSensorComputer), new Point(near.X + 3, near.Y + 3));
            Assert.Equal(55u, remote.SimulatorStatus.ComputerCount);
            Assert.Equal(neighbours + 3, remote.ComputerList[10].NeighboursIndices.Count);
            for (int added = 52; added < 55; added++)
            {
                Assert.Contains(10, remote.ComputerList[added].NeighboursIndices);
                Assert.Contains(added, remote.ComputerList[10].NeighboursIndices);
            }

            remote.RegisterEnvironmentDataFeed(typeof(AntWalkerDataFeeder));
            remote.Run();
            bool fed = Wall.Until(() => remote.SimulatorStatus.TickCount > 100 && (double)remote.GetComputer(54).LocalHomepage[PressureSensorComputer.ProcessFragmentId][0] > 0);
            remote.Stop();
            Assert.True(fed);

            // One added after many ticks first cycles one cycle later, not on every tick until it catches up.
            uint ticks = 0;
            Assert.True(Wall.Until(() => ticks == (ticks = remote.SimulatorStatus.TickCount)));
            remote.AddComputer(typeof(GenericPaintableComputer), new Point(near.X + 1, near.Y + 1));
            Assert.InRange(remote.ComputerList[55].Tick, remote.SimulatorStatus.TickCount + 8, remote.SimulatorStatus.TickCount + 12);
        }

        [Fact]
        public void RemovedComputersGoAndUndoDeleteBringsThemBack()
        {
            RemoteSimulator remote = Wall.Remote(60);
            remote.SpremanjeStanjaZaNaknadniUndo();
            remote.DisableComputers(new List<int> { 3, 1, 7 }, true);
            Assert.Equal(49u, remote.SimulatorStatus.ComputerCount);
            Assert.Equal(49, remote.ComputerList.Count);
            remote.UndoDelete();
            Assert.Equal(52u, remote.SimulatorStatus.ComputerCount);
            Assert.Equal(52, remote.ComputerList.Count);

            GenericSimulator generic = Wall.Generic(100);
            try
            {
                generic.DisableComputers(new List<int> { 0, 1 }, false);
                Assert.False(generic.CustomComputerList[1].IsAlive);
                Assert.DoesNotContain(generic.CustomComputerList[1], generic.CustomComputerList[2].Neighbours);

                // 10% of the 89 alive, rounded.
                generic.RemoveRandomComputers(10.0);
                Assert.Equal(89 - 9, generic.GetLivePCCount);

                Size wall = generic.SimulatorStatus.Environment.WallSize;
                Point[] leftHalf = { new Point(0, 0), new Point(wall.Width / 2, 0), new Point(wall.Width / 2, wall.Height), new Point(0, wall.Height) };
                generic.RemoveComputersInPolygon(leftHalf);
                Assert.All(generic.CustomComputerList.Where(pc => pc.Location.X < wall.Width / 2), pc => Assert.False(pc.IsAlive));
                Assert.Contains(generic.CustomComputerList, pc => pc.IsAlive);
            }
            finally
            {
                generic.Terminate();
            }
        }
    }
}
