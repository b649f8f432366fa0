using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using Xunit;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// The rules under the engine's jobs: the order of the radio and uninstall queues, the checks
    /// a program must pass to load, and neighbourhood at the wireless radius.
    /// </summary>
    public class EngineRulesTests
    {
        [Fact]
        public void PriorityQueueHandsOutHighestFirstAndEqualsInArrivalOrder()
        {
            PriorityQueue<byte, string> queue = new PriorityQueue<byte, string>(PriorityTarget.MaximumFirts);
            queue.Push(0, "fragment");
            queue.Push(255, "homepage 1");
            queue.Push(7, "urgent fragment");
            queue.Push(255, "homepage 2");

            Assert.Equal("homepage 1", queue.Peek());
            List<string> order = new List<string>();
            while (queue.Count > 0)
            {
                order.Add(queue.Pop());
            }
            Assert.Equal(new[] { "homepage 1", "homepage 2", "urgent fragment", "fragment" }, order);
            Assert.Throws<InvalidOperationException>(() => queue.Pop());

            PriorityQueue<byte, string> lowest = new PriorityQueue<byte, string>(PriorityTarget.MinimumFirst);
            lowest.Push(9, "late");
            lowest.Push(1, "early");
            Assert.Equal("early", lowest.Pop());
        }

        [Theory]
        [InlineData(typeof(ValidFragment), true)]
        [InlineData(typeof(UnsealedFragment), false)]
        [InlineData(typeof(UnserializableFragment), false)]
        [InlineData(typeof(FragmentWithInterface), false)]
        [InlineData(typeof(FragmentWithEvent), false)]
        [InlineData(typeof(FragmentWithoutDefaultConstructor), false)]
        [InlineData(typeof(FragmentOfFragment), false)]
        public void PluginLoaderAcceptsOnlySealedSerializablePlainFragments(Type fragment, bool accepted)
        {
            MethodInfo check = typeof(PluginLoader).GetMethod("CheckProcessFragmentValidity", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(accepted, (bool)check.Invoke(new PluginLoader(), new object[] { fragment }));
        }

        [Fact]
        public void ComputersExactlyAtTheWirelessRadiusAreNeighboursAndOneFurtherAreNot()
        {
            EngineSettings settings = Wall.Settings(2);
            settings.SpaceBetweenPaintableComputers = 200;
            settings.WirelessRadius = 30;
            settings.MaximumNeighbourCount = 1;
            RemoteSimulator remote = Wall.Remote(settings, typeof(GenericPaintableComputer));
            int first = remote.ComputerList.Count;
            remote.AddComputers(typeof(GenericPaintableComputer), new[] { new Point(20, 20), new Point(50, 20), new Point(20, 51) });

            for (int pass = 0; pass < 2; pass++)
            {
                Assert.Equal(new[] { first + 1 }, remote.ComputerList[first].NeighboursIndices);
                Assert.Equal(new[] { first }, remote.ComputerList[first + 1].NeighboursIndices);
                Assert.Empty(remote.ComputerList[first + 2].NeighboursIndices);
                // The ring scan over the wall must find the same neighbourhoods.
                remote.CalculateNeighbours(remote.SimulatorStatus.Environment.WallSize);
            }

            // An added computer in reach of two keeps the nearer one under the cap, not the lower index.
            remote.AddComputer(typeof(GenericPaintableComputer), new Point(48, 21));
            Assert.Equal(new[] { first + 1 }, remote.ComputerList[first + 3].NeighboursIndices);
        }

        [Fact]
        public void AComputerSendsNoFailedCopyAndRetriesARefusedTransfer()
        {
            GenericPaintableComputer neighbour = new GenericPaintableComputer(1);
            NetworkPacket neighboursHomepage = neighbour.TransmissionAntenna;

            ProbeFragment failingCopy = new ProbeFragment();
            failingCopy.Transfer = true;
            failingCopy.FailGrant = true;
            GenericPaintableComputer computer = Probe(failingCopy, neighboursHomepage, 1);
            Assert.Equal(1, failingCopy.Grants);
            Assert.DoesNotContain(Sent(computer), packet => packet.PacketType == PacketType.ProcessFragment);

            // The first copy leaves, then the full send queue of a one-neighbour computer refuses.
            ProbeFragment refused = new ProbeFragment();
            refused.Transfer = true;
            Probe(refused, neighboursHomepage, 3);
            Assert.Equal(new[] { true, true, true }, refused.Queued);
            Assert.Equal(2, refused.Refusals);
        }

        static GenericPaintableComputer Probe(ProbeFragment fragment, NetworkPacket neighboursHomepage, int cycles)
        {
            GenericPaintableComputer computer = new GenericPaintableComputer(1);
            computer.TransmissionAntenna = neighboursHomepage;
            computer.TransmissionAntenna = new ProcessFragmentPacket(fragment, 0, computer.ComputerId);
            for (int i = 0; i < cycles; i++)
            {
                computer.Cycle();
            }
            return computer;
        }

        static List<NetworkPacket> Sent(PaintableComputerBase computer)
        {
            List<NetworkPacket> sent = new List<NetworkPacket>();
            for (NetworkPacket packet = computer.TransmissionAntenna; packet != null; packet = computer.TransmissionAntenna)
            {
                sent.Add(packet);
            }
            return sent;
        }

        [Fact]
        public void RemovingTheComputersWithPacketsOnTheAirDropsThePacketsAndTheWallRunsOn()
        {
            EngineSettings settings = Wall.Settings(30);
            settings.RadioLinkDelay = 1000;
            RemoteSimulator remote = Wall.Remote(settings, typeof(GenericPaintableComputer));
            remote.Step();
            Assert.True(remote.SimulatorStatus.Communication.PendingPacketCount > 0);

            remote.DisableComputers(Enumerable.Range(0, remote.ComputerList.Count).ToList(), true);
            remote.Step();
            Assert.Equal(20u, remote.SimulatorStatus.TickCount);
            Assert.Equal(0u, remote.SimulatorStatus.Communication.PendingPacketCount);
        }
    }

    [Serializable]
    public sealed class ValidFragment : ProcessFragmentBase
    {
        public override uint ProcessFragmentId { get { return 1; } }
        public override void Install() { }
        public override void Uninstall(byte remainingTimeslots) { }
        public override void TransferGranted(ref ProcessFragmentBase copy) { }
        public override void TransferRefused() { }
        public override void Update(byte remainingTimeslots) { }
    }

    /// <summary>
    /// Fails its grant or transfers on request and counts what the computer calls.
    /// </summary>
    [Serializable]
    public sealed class ProbeFragment : ProcessFragmentBase
    {
        public bool FailGrant, Transfer;
        public int Updates, Grants, Refusals;
        public List<bool> Queued = new List<bool>();
        public override uint ProcessFragmentId { get { return 7; } }
        public override void Install() { }
        public override void Uninstall(byte remainingTimeslots) { }
        public override void TransferRefused() { Refusals++; }

        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            Grants++;
            if (FailGrant)
            {
                throw new InvalidOperationException();
            }
        }

        public override void Update(byte remainingTimeslots)
        {
            Updates++;
            if (Transfer)
            {
                Api.PostEntry(Updates);
                Queued.Add(Api.QueueTransfer(0));
            }
        }
    }

    [Serializable]
    public class UnsealedFragment : ProcessFragmentBase
    {
        public override uint ProcessFragmentId { get { return 2; } }
        public override void Install() { }
        public override void Uninstall(byte remainingTimeslots) { }
        public override void TransferGranted(ref ProcessFragmentBase copy) { }
        public override void TransferRefused() { }
        public override void Update(byte remainingTimeslots) { }
    }

    public sealed class UnserializableFragment : ProcessFragmentBase
    {
        public override uint ProcessFragmentId { get { return 3; } }
        public override void Install() { }
        public override void Uninstall(byte remainingTimeslots) { }
        public override void TransferGranted(ref ProcessFragmentBase copy) { }
        public override void TransferRefused() { }
        public override void Update(byte remainingTimeslots) { }
    }

    [Serializable]
    public sealed class FragmentWithInterface : ProcessFragmentBase, IDisposable
    {
        public override uint ProcessFragmentId { get { return 4; } }
        public void Dispose() { }
        public override void Install() { }
        public override void Uninstall(byte remainingTimeslots) { }
        public override void TransferGranted(ref ProcessFragmentBase copy) { }
        public override void TransferRefused() { }
        public override void Update(byte remainingTimeslots) { }
    }

    [Serializable]
    public sealed class FragmentWithEvent : ProcessFragmentBase
    {
        public event EventHandler Changed;
        public override uint ProcessFragmentId { get { return 5; } }
        public override void Install() { }
        public override void Uninstall(byte remainingTimeslots) { }
        public override void TransferGranted(ref ProcessFragmentBase copy) { }
        public override void TransferRefused() { }
        public override void Update(byte remainingTimeslots) { }
    }

    [Serializable]
    public sealed class FragmentWithoutDefaultConstructor : ProcessFragmentBase
    {
        public FragmentWithoutDefaultConstructor(int id) { }
        public override uint ProcessFragmentId { get { return 6; } }
        public override void Install() { }
        public override void Uninstall(byte remainingTimeslots) { }
        public override void TransferGranted(ref ProcessFragmentBase copy) { }
        public override void TransferRefused() { }
        public override void Update(byte remainingTimeslots) { }
    }

    [Serializable]
    public sealed class FragmentOfFragment : UnsealedFragment
    {
    }
}
