/*
 * Keeps the per-computer bookkeeping for one installed process fragment: the fragment and its
 * type, the computer it came from, its count of consecutive failed updates, whether it is queued
 * for uninstall, and one transfer flag per neighbour mirror slot.
 */
using System;
using System.Collections;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
	public class ExtendedProcessFragmentData
	{
		#region Properties
		public ExtendedProcessFragmentData(uint maximumNeighbourCount)
		{
			// One bit per mirror index, all false at first; the unsigned count is cast to int to
			// size the BitArray.
			queuedForTransfer = new BitArray((int) maximumNeighbourCount);
		}
		
		/// <summary>
		/// Reads the flag for one mirror slot. BitArray throws ArgumentOutOfRangeException for an
		/// index outside 0 to maximumNeighbourCount - 1, and so do the set and reset methods.
		/// </summary>
		public bool IsQueuedForTransfer(int mirrorIndex)
		{
			return queuedForTransfer.Get(mirrorIndex);
		}
		
		public void SetQueuedForTransferFlag(int mirrorIndex)
		{
			queuedForTransfer.Set(mirrorIndex, true);
		}
		
		public void ResetQueuedForTransferFlag(int mirrorIndex)
		{
			queuedForTransfer.Set(mirrorIndex, false);
		}
		private BitArray queuedForTransfer;
		
		public uint SubsequentUpdateFails
		{
			get { return subsequentUpdateFails; }
			set { subsequentUpdateFails = value; }
		}
		private uint subsequentUpdateFails;
		
		public bool QueuedForUninstall
		{
			get { return queuedForUnistall; }
			set { queuedForUnistall = value; }
		}
		private bool queuedForUnistall;
		
		public ProcessFragmentBase ProcessFragment
		{
			get { return processFragment; }
			set { processFragment = value; }
		}
		private ProcessFragmentBase processFragment;
		
		public Type ProcessFragmentType
		{
			get { return processFragmentType; }
			set { processFragmentType = value; }
		}
		private Type processFragmentType;
		
		public uint OriginComputerId
		{
			get { return originComputerId; }
			set { originComputerId = value; }
		}
		private uint originComputerId;
		#endregion
	}
}
