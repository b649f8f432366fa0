using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;

using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Engine.PaintableComputers
{
	/// <summary>
	/// Node that hosts process fragments. Each Cycle runs in a fixed order: incoming packets,
	/// fragment updates, granted transfers, uninstalls, homepage broadcast, then purging stale
	/// mirrors. Transfers and uninstalls queued during Update are therefore handled in the same
	/// cycle.
	/// </summary>
	public class GenericPaintableComputer : PaintableComputerBase
	{
		/// <summary>
		/// A pending move of one fragment to one neighbour. DestinationId is read when the ticket
		/// is made, so the ticket keeps its target even if purging shifts mirror indices before
		/// Cycle handles it.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private class TransferRequestTicket
		{
			private int mirrorIndex;
			private uint destinationId;
			private byte priority;
			private ExtendedProcessFragmentData requestee;

			public TransferRequestTicket( byte priority,
				int mirrorIndex, uint destinationId, ExtendedProcessFragmentData requestee)
			{
				this.mirrorIndex = mirrorIndex;
				this.priority = priority;
				this.destinationId = destinationId;
				this.requestee = requestee;
			}

			#region Properties
			public int MirrorIndex
			{
				get{ return mirrorIndex; }
				set{ mirrorIndex = value; }
			}
            
			public uint DestinationId
			{
				get{ return destinationId; }
				set{ destinationId = value; }
			}

			public ExtendedProcessFragmentData Requestee
			{
				get{ return requestee; }
				set{ requestee = value; }
			}

			public byte Priority
			{
				get{ return priority; }
				set{ priority = value; }
			}
			#endregion
		}


		#region fields
		/// <summary>
		/// Cycle advances internalClock twice, so the check only sees even ticks. The first even
		/// multiple of 17 is 34, so a forced resend happens every 17 cycles.
		/// </summary>
		private const int homePageResendPeriod = 17;
		
		private Queue<TransferRequestTicket> preTransferQueue;
		private List<ExtendedProcessFragmentData> installedProcessFragments;

		protected uint internalClock;

		/// <summary>
		/// The fragment being served. All overloads without a processFragmentId use its id, so they
		/// only work while it is set (Install, Update, TransferRefused, TransferGranted,
		/// Uninstall); Cycle nulls it after Install and after a successful Update.
		/// </summary>
		private ExtendedProcessFragmentData currentProcessFragment;
		#endregion

		#region constructors
		public GenericPaintableComputer()
			: this(DEFAULT_MAXIMUMNEIGHBOURCOUNT)
		{
		}

		public GenericPaintableComputer( uint maximumNeighbourCount )
			: base(maximumNeighbourCount)
		{
			preTransferQueue = new Queue<TransferRequestTicket>();
			installedProcessFragments = new List<ExtendedProcessFragmentData>();
		}
		#endregion
        
		#region METHODS

		/// <summary>
		/// Appends and returns the new post's index, and flags the board for broadcast in the next
		/// Cycle.
		/// </summary>
		public override int PostEntry( uint processFragmentId, object post )
		{
			HomepagePostCollection pa = localHomepage[processFragmentId];
			pa.Add( post );

			int result = pa.Count-1;

			// mark that the computers homepage has changed
			localHomepage.HasChanged = true;
			return result;
		}

		public override int PostEntry( object post )
		{
			return PostEntry( currentProcessFragment.ProcessFragment.ProcessFragmentId, post );
		}

		public override int PostEntry( uint processFragmentId, int index, object post )
		{
            HomepagePostCollection pa = localHomepage[processFragmentId];

			// A negative index stores nothing and returns 0.
			if( index < 0 )
			{
				return  0;
			}

			// Pads gaps with null. For example, with 2 posts and index 5, four nulls are added and
			// the last one is overwritten.
			if( index >= pa.Count )
			{
				// size it up to be able to index the new entry
				int plusSize = ( index + 1)  - pa.Count;
				for( int i = 0; i < plusSize; i++ )
				{
					pa.Add( null );
				}
			}
			
			pa[index] = post;

			return index;
		}

		public override int PostEntry( int index, object post )
		{
			return PostEntry( currentProcessFragment.ProcessFragment.ProcessFragmentId, index, post );
		}

		/// <summary>
		/// Out-of-range indices return false; later posts shift down by one.
		/// </summary>
		public override bool RemoveEntry( uint processFragmentId, int index )
		{
			if( index < localHomepage[processFragmentId].Count && index >= 0 )
			{
				localHomepage[processFragmentId].RemoveAt( index );
				return true;
			}
			else
			{
				return false;
			}
		}

		public override bool RemoveEntry( int index )
		{
			return RemoveEntry( currentProcessFragment.ProcessFragment.ProcessFragmentId, index );
		}

		/// <summary>
		/// Returns the number of posts cleared. The board key is kept while another installed
		/// fragment has currentProcessFragment's type, so currentProcessFragment must be set when
		/// this is called.
		/// </summary>
		public override int RemoveAllEntries( uint processFragmentId )
		{
			int nofRemovedEntries = 0;
			nofRemovedEntries = localHomepage[processFragmentId].Count;
			localHomepage[processFragmentId].Clear();
			// find other misqlf's with this homepage numbers
			// if we find one, we must not remove it from the homepages
			for( int i = 0; i < installedProcessFragments.Count; i++ )
			{
				if( installedProcessFragments[i] != currentProcessFragment &&
					installedProcessFragments[i].ProcessFragmentType == currentProcessFragment.ProcessFragmentType )
				{
					return nofRemovedEntries;
				}
			}
			localHomepage.Remove( processFragmentId );
			return nofRemovedEntries;
		}
        
        public override int RemoveAllEntries()
		{
			return RemoveAllEntries( currentProcessFragment.ProcessFragment.ProcessFragmentId );
		}

		/// <summary>
		/// A missing id counts as 0 posts.
		/// </summary>
		public override int GetPostCount( uint processFragmentId )
		{
            if( localHomepage.ContainsKey( processFragmentId ) )
			{
				return localHomepage[processFragmentId].Count;
			}
			return 0;
		}

		public override int GetPostCount()
		{
			return GetPostCount( currentProcessFragment.ProcessFragment.ProcessFragmentId );
		}

		/// <summary>
		/// Out-of-range indices give null, which a padded slot can also hold.
		/// </summary>
		public override object GetPost( uint processFragmentId, int index )
		{
			object result = null;

            if( localHomepage[processFragmentId].Count > index &&
				index >= 0 )
			{
				result = localHomepage[processFragmentId][ index ];
			}

			return result;
		}

		public override object GetPost( int index )
		{
			return GetPost( currentProcessFragment.ProcessFragment.ProcessFragmentId, index );
		}

		public override int GetIOSpaceCount()
		{
			return mirroredHomepages.Count;
		}

		/// <summary>
		/// Gives -1 for a bad mirror index and 0 when the neighbour has no board for the id.
		/// </summary>
		public override int GetIOPostCount( int mirrorIndex, uint processFragmentId )
		{
            int result = -1;

			if( mirrorIndex >= 0 && 
				mirrorIndex < mirroredHomepages.Count )
			{
				Homepage hp = mirroredHomepages[ mirrorIndex ].Homepage;
				if( hp.ContainsKey( processFragmentId ) )
				{
					result = hp[ processFragmentId ].Count;
                }
				else
				{
					result = 0;
                }
			}
			else
			{
				result = -1;
			}

			return result;
		}

		public override int GetIOPostCount( int mirrorIndex )
		{
			return GetIOPostCount( mirrorIndex, currentProcessFragment.ProcessFragment.ProcessFragmentId );
		}

		/// <summary>
		/// mirrorIndex is not range-checked here; it must be within 0..GetIOSpaceCount()-1. Every
		/// other failure gives null.
		/// </summary>
		public override object GetIOPost( int mirrorIndex, uint processFragmentId, int postIndex )
		{
			object result = null;

			if( mirroredHomepages[mirrorIndex] != null )
			{
				// this pf has a homepage available
				ExtendedHomepageData neighbourHomePage = mirroredHomepages[ mirrorIndex ];
				HomepagePostCollection hpPosts = neighbourHomePage.Homepage[ processFragmentId];
				if( hpPosts != null )
				{
					// has post at index?
					if( postIndex >= 0 && postIndex < hpPosts.Count )
					{
						// get to result
						result = hpPosts[ postIndex ];
					}
					else
					{
						// index out of range -> 'error' value => null
						result = null;
					}
				}
				else
				{
					// this is rather impossible, however we just return an
					// 'error' value => null
					result = null;
				}
			}
			else
			{
				// another 'error' value => null
				result = null;
			}

			return result;
		}

		public override object GetIOPost( int mirrorIndex, int postIndex )
		{
			return GetIOPost( mirrorIndex, currentProcessFragment.ProcessFragment.ProcessFragmentId, postIndex );
		}

		public override bool QueueTransfer( int mirrorIndex )
		{
			return QueueTransfer( mirrorIndex, 0 );
		}

		/// <summary>
		/// Refused once the fragment is queued for uninstall, or when it is already queued for this
		/// mirror. The flag is reset when Cycle sends the packet or refuses the transfer.
		/// </summary>
		public override bool QueueTransfer( int mirrorIndex, byte priority )
		{
			if( currentProcessFragment.QueuedForUninstall )
			{
				return false;
			}
			if( currentProcessFragment.IsQueuedForTransfer( mirrorIndex ) )
			{
				return false;
			}
			preTransferQueue.Enqueue( new TransferRequestTicket( priority, mirrorIndex,
				mirroredHomepages[mirrorIndex].OriginComputerId, currentProcessFragment ) );
			currentProcessFragment.SetQueuedForTransferFlag( mirrorIndex );
			return true;
		}


		/// <summary>
		/// True only while the head of sendPadQueue is a process fragment packet and the current
		/// fragment has a flag set for any neighbour slot.
		/// </summary>
		public override bool IsQueuedForTransfer()
		{
			if( sendPadQueue.Count == 0 )
			{
				return false;
			}
			if( sendPadQueue.Peek().PacketType != PacketType.ProcessFragment )
			{
				return false;
			}
			for( int i = 0; i < maximumNeighbourCount; i++ )
			{
				if( currentProcessFragment.IsQueuedForTransfer( i ) )
				{
					return true;
				}
			}
			return false;
		}

		public override bool IsQueuedForTransfer( int mirrorIndex )
		{
			if( sendPadQueue.Count == 0 )
			{
				return false;
			}
			if( sendPadQueue.Peek().PacketType != PacketType.ProcessFragment )
			{
				return false;
			}
			return currentProcessFragment.IsQueuedForTransfer( mirrorIndex );
		}

		public override bool ClearQueueTransfer( int mirrorIndex )
		{
			return true;
		}

		public override bool QueueUninstall()
		{
			return QueueUninstall( 0 );
		}

		/// <summary>
		/// Allowed once per fragment. The flag set here stops Cycle updating the fragment and
		/// blocks further transfers.
		/// </summary>
		public override bool QueueUninstall( byte priority )
		{
			if( currentProcessFragment.QueuedForUninstall )
			{
				return false;
			}
			uninstallQueue.Push( priority, currentProcessFragment );
			currentProcessFragment.QueuedForUninstall = true;
			return true;
		}


		public override uint GetComputerId()
		{
			return ComputerId;
		}
        
		public override void Cycle()
		{
			// increment internal clock
            internalClock++;
			// handle incoming packets
			while( receivePadQueue.Count != 0 )
			{
				NetworkPacket np = receivePadQueue.Dequeue();
				switch( np.PacketType )
				{
					case PacketType.Homepage :
					{
						bool newHomepage = true;
						HomepagePacket hpp = (HomepagePacket) np;
						Homepage incomingHomepage = hpp.Homepage;

						for( int i = 0; i < mirroredHomepages.Count; i++ )
						{
							ExtendedHomepageData ehd = mirroredHomepages[ i ];
							// An existing mirror is replaced in place, so its index stays stable
							// for tickets and queued flags.
							if( ehd.OriginComputerId == np.OriginId )
							{
								ehd.Homepage = incomingHomepage;
								ehd.ArrivedOnTick = internalClock;
								newHomepage = false;
								break;
							}
						}
						// Homepages from new neighbours are dropped once maximumNeighbourCount
						// mirrors exist.
						if( newHomepage && 
							mirroredHomepages.Count < maximumNeighbourCount )
						{
							mirroredHomepages.Add(
								new ExtendedHomepageData( np.OriginId,
								incomingHomepage, internalClock ) );
						}
						break;
					}

					case PacketType.ProcessFragment :
					{
						// Fragment packets for other computers are ignored.
						if( np.DestinationId == ComputerId )
						{
							ProcessFragmentPacket pfp = (ProcessFragmentPacket) np;

							ExtendedProcessFragmentData epfd = new ExtendedProcessFragmentData( maximumNeighbourCount );
							epfd.OriginComputerId = pfp.OriginId;
							epfd.ProcessFragmentType = pfp.ProcessFragment.GetType();
							epfd.ProcessFragment = pfp.ProcessFragment;
							// Api must be set before Install so the fragment can call back during
							// Install.
							epfd.ProcessFragment.Api = this;
                            
							// create a new homepage if necessary
							if( !localHomepage.ContainsKey( epfd.ProcessFragment.ProcessFragmentId ) )
							{
								localHomepage.Add( epfd.ProcessFragment.ProcessFragmentId, new HomepagePostCollection() );
							}
							try
							{
								// Set during Install so the fragment's calls resolve to it. It is
								// added to the list only if Install returns; on failure its board
								// is removed instead.
								currentProcessFragment = epfd;
								currentProcessFragment.ProcessFragment.Install();
								currentProcessFragment = null;
								// A copy that queues its own uninstall while installing refuses this
								// computer: it is not installed, and its Uninstall is not run, which
								// would clear the posts of the copy already here.
								if( !epfd.QueuedForUninstall )
								{
									installedProcessFragments.Add( epfd );
								}								    
							}
							catch(SecurityException e)
							{
								if( log.IsWarnEnabled )
								{
									log.Warn( "Security exception", e );
								}
								// remove it from the system!
								RemoveAllEntries( epfd.ProcessFragment.ProcessFragmentId );
							}
							catch
							{
								// damn it - process aborted!
								// remove from system
								RemoveAllEntries( epfd.ProcessFragment.ProcessFragmentId );
							}
						}
						break;
					}
				}
			}
			// update all installed process fragments
			for( int i = installedProcessFragments.Count-1; i >= 0; i-- )
			{
				currentProcessFragment = installedProcessFragments[i];
				if( currentProcessFragment != null && currentProcessFragment.QueuedForUninstall == false )
				{
					try
					{
						currentProcessFragment.ProcessFragment.Update( 0 );
					}
					catch(SecurityException e)
					{
						if( log.IsWarnEnabled )
						{
							log.Warn( "Security exception", e );
						}
						// remove it from the system!
						// remove all entries
						RemoveAllEntries( currentProcessFragment.ProcessFragment.ProcessFragmentId );
						// remove from installed process fragments
						installedProcessFragments.RemoveAt( i );
						continue;
					}
					catch(Exception)
					{
						// Counts the failure; past two it would queue the fragment for uninstall at
						// priority 255. A failure falls through to the reset below, so the count
						// never passes 1 and a failing fragment is updated again in the next cycle.
						currentProcessFragment.SubsequentUpdateFails++;
						if( currentProcessFragment.SubsequentUpdateFails > 2 )
						{
							uninstallQueue.Push( 255, currentProcessFragment );
							continue;
						}
					}
					currentProcessFragment.SubsequentUpdateFails = 0;
					currentProcessFragment = null;
				}
			}

			// handle pre-transfer queue
			while( preTransferQueue.Count != 0 )
			{
				// get the transfer request
				TransferRequestTicket trt = preTransferQueue.Dequeue();
				// Tickets from fragments removed since queuing are dropped.
				if( installedProcessFragments.Contains( trt.Requestee ) )
				{
					currentProcessFragment = trt.Requestee;
					if( currentProcessFragment.QueuedForUninstall == false )
					{
						// check the network throughput, refuse, if exceeding
						if( sendPadQueue.Count > this.maximumNeighbourCount )
						{
							currentProcessFragment.ResetQueuedForTransferFlag( trt.MirrorIndex );
							try
							{
								currentProcessFragment.ProcessFragment.TransferRefused();
							}
							catch(SecurityException e)
							{
								if( log.IsWarnEnabled )
								{
									log.Warn( "Security exception", e );
								}
								// remove it from the system!
								// remove all entries
								RemoveAllEntries( currentProcessFragment.ProcessFragment.ProcessFragmentId );
								// remove from installed process fragments
								installedProcessFragments.Remove( currentProcessFragment );
							}
							catch(Exception)
							{
							}
						}
						else
						{
							// A fresh instance of the same type needs a public parameterless
							// constructor. TransferGranted may fill or replace it; the packet is
							// sent only if it is left non-null and TransferGranted did not throw.
							ProcessFragmentBase pfb = (ProcessFragmentBase) Activator.CreateInstance( currentProcessFragment.ProcessFragmentType, false );
							try
							{
								currentProcessFragment.ProcessFragment.TransferGranted( ref pfb );
							}
							catch(SecurityException e)
							{
								if( log.IsWarnEnabled )
								{
									log.Warn( "Security exception", e );
								}
								// remove it from the system!
								// remove all entries
								RemoveAllEntries( currentProcessFragment.ProcessFragment.ProcessFragmentId );
								// remove from installed process fragments
								installedProcessFragments.Remove( currentProcessFragment );
								continue;
							}
							catch(Exception)
							{
								pfb = null;
							}
							if( pfb != null )
							{
								ProcessFragmentPacket pfp = new ProcessFragmentPacket( pfb, this.computerId, trt.DestinationId );
								sendPadQueue.Push( trt.Priority, pfp );
								// uninstall local pf only when it reaches its destination
								// reset the queued for transfer flag
								currentProcessFragment.ResetQueuedForTransferFlag( trt.MirrorIndex );
							}
						}
					}
				}
			}

			// handle process fragment uninstall queue
			while( uninstallQueue.Count != 0 )
			{
				// note: there is no way for a pf to determine, if a transfer was successful
				currentProcessFragment = uninstallQueue.Pop();
				if( !installedProcessFragments.Contains( currentProcessFragment ) )
				{
					continue;
				}
				try
				{
					currentProcessFragment.ProcessFragment.Uninstall( 0 );
				}
				catch(SecurityException e)
				{
					if( log.IsWarnEnabled )
					{
						log.Warn( "Security exception", e );
					}
					// remove it from the system!
					// remove all entries
					RemoveAllEntries( currentProcessFragment.ProcessFragment.ProcessFragmentId );
					// remove from installed process fragments
					installedProcessFragments.Remove( currentProcessFragment );
					continue;
				}
				catch(Exception)
				{
				}
				// The fragment is removed even when Uninstall throws a non-security exception.
				installedProcessFragments.Remove( currentProcessFragment );
			}
			// update ticks
			internalClock++;
			// resend the homepage every n'th time, and if changed
			if( internalClock % homePageResendPeriod == 0 )
			{
				localHomepage.HasChanged = true;
			}
			// A clone is sent with destination 0 and priority 255 rather than the live board.
			if( localHomepage.HasChanged )
			{
				// code for updating the homepage
				HomepagePacket hpp = new HomepagePacket( localHomepage.Clone(), this.computerId, 0 );
				sendPadQueue.Push( 255, hpp );
				localHomepage.HasChanged = false;
			}

			// purge old mirrored homepages
			for( int i = mirroredHomepages.Count-1; i >= 0; i-- )
			{
				// 1700 ticks is 850 cycles, about 50 missed forced resends. Removal shifts the
				// indices of later mirrors.
				if( internalClock - mirroredHomepages[i].ArrivedOnTick > ( homePageResendPeriod * 100 ) )
				{
					mirroredHomepages.RemoveAt( i );
				}
			}
		}
		#endregion	
	}
}
