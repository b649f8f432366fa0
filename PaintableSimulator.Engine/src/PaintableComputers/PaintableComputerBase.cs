/*
 * Provides the common state and queue handling for a simulated paintable computer, leaving the API
 * for posts, I/O spaces, transfers and uninstalls abstract. Each instance gets a random id, an
 * empty local homepage, a mirror list sized for its neighbours, a FIFO receive queue, and
 * max-first priority queues for sending and uninstalling. Packets leave through reads of
 * TransmissionAntenna and arrive through writes to it. Before any cycle runs, the constructor
 * queues a copy of the local homepage for sending at the top priority.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using log4net;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using PaintableSimulator.Engine.Resources;

namespace PaintableSimulator.Engine.PaintableComputers
{
	public abstract class PaintableComputerBase : MarshalByRefObject, IApiInterface
	{
		public const uint DEFAULT_MAXIMUMNEIGHBOURCOUNT = 16;
		
		protected static readonly ILog log;
		
		protected uint computerId;
		
		protected Homepage localHomepage;

		protected List<ExtendedHomepageData> mirroredHomepages;
		
		protected Queue<NetworkPacket> receivePadQueue;
		
		protected PriorityQueue<byte, NetworkPacket> sendPadQueue;
		
		protected PriorityQueue<byte, ExtendedProcessFragmentData> uninstallQueue;
		
		protected uint maximumNeighbourCount;
		
		/// <summary>
		/// Created once for all computers, with PermissionState.None, so it grants no permissions.
		/// </summary>
		private static PermissionSet processFragmentPermissionSet;
		
		#region PaintableComputer implementation
		public abstract void Cycle();
		
		public abstract int PostEntry(uint processFragmentId, object post);
		
		public abstract int PostEntry(object post);
		
		public abstract int PostEntry(uint processFragmentId, int index, object post);
		
		public abstract int PostEntry(int index, object post);
		
		public abstract bool RemoveEntry(uint processFragmentId, int index);
		
		public abstract bool RemoveEntry(int index);
		
		public abstract int RemoveAllEntries(uint processFragmentId);
		
		public abstract int RemoveAllEntries();
		
		public abstract int GetPostCount(uint processFragmentId);
		
		public abstract int GetPostCount();
		
		public abstract object GetPost(uint processFragmentId, int index);
		
		public abstract object GetPost(int index);

		public List<Homepage> MirroredHomepages
		{
			get
			{
				// Builds a new list on each read, holding the Homepage of every mirrored entry in
				// order. Changing the returned list does not change mirroredHomepages.
				return mirroredHomepages.ConvertAll<Homepage>(ehp => ehp.Homepage);
			}
		}
		
		public abstract int GetIOSpaceCount();
		
		public abstract int GetIOPostCount(int mirrorIndex, uint processFragmentId);
		
		public abstract int GetIOPostCount(int mirrorIndex);
		
		public abstract object GetIOPost(int mirrorIndex, uint processFragmentId, int postIndex);
		
		public abstract object GetIOPost(int mirrorIndex, int postIndex);

		public abstract bool QueueTransfer(int mirrorIndex);
		
		public abstract bool QueueTransfer(int mirrorIndex, byte priority);
		
		public abstract bool IsQueuedForTransfer();
		
		public abstract bool IsQueuedForTransfer(int mirrorIndex);
		
		public abstract bool ClearQueueTransfer(int mirrorIndex);
		
		public abstract bool QueueUninstall();
		
		public abstract bool QueueUninstall(byte priority);

		public abstract uint GetComputerId();
		#endregion
		
		#region Properties
		public uint ComputerId
		{
			get { return computerId; }
		}
		
		public Homepage LocalHomepage
		{
			get { return localHomepage; }
		}
		
		/// <summary>
		/// Reading has a side effect: each get pops the highest-priority packet from the send
		/// queue, or returns null when the queue is empty, so two reads return two different
		/// packets. Each set appends the packet to the receive queue.
		/// </summary>
		public NetworkPacket TransmissionAntenna
		{
			get
			{
				if (sendPadQueue.Count != 0)
				{
					return sendPadQueue.Pop();
				}
				return null;
			}
			set
			{
				receivePadQueue.Enqueue(value);
			}
		}
		#endregion
		
		
		/// <summary>
		/// Runs once before any computer is built, giving all instances the same "Computer" logger.
		/// </summary>
		static PaintableComputerBase()
		{
			log = LogManager.GetLogger("Computer");
			
			processFragmentPermissionSet = new PermissionSet(PermissionState.None);
		}
		
		protected PaintableComputerBase(uint maximumNeighbourCount)
		{
			this.maximumNeighbourCount = maximumNeighbourCount;
			
			// The id is a random number, not a counter.
			computerId = RandomNumberGenerator.GetRandomNumber;
			localHomepage = new Homepage();
			// The neighbour count is only the list's initial capacity. The list still starts
			// empty.
			mirroredHomepages = new List<ExtendedHomepageData>((int) maximumNeighbourCount);
			receivePadQueue = new Queue<NetworkPacket>();
			sendPadQueue = new PriorityQueue<byte, NetworkPacket>(PriorityTarget.MaximumFirts);
			uninstallQueue = new PriorityQueue<byte, ExtendedProcessFragmentData>(PriorityTarget.MaximumFirts);
			
			// The homepage is cloned so that later edits to localHomepage do not change the queued
			// packet.
			HomepagePacket hpp = new HomepagePacket(localHomepage.Clone(), computerId, 0);
			
			// Priority 255 is the largest byte. With max-first ordering, this packet comes out
			// ahead of any other packet queued at a lower priority.
			sendPadQueue.Push(255, hpp);
		}
	}
}
