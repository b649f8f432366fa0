/*
 * Runs a simulated wall of paintable computers on a background thread. InitializeSimulator resets
 * the counters, lays the computers out on a jittered grid through SplashOnTheWall, builds
 * neighbour lists in CalculateNeighbours and then starts ThreadProc. While not paused, ThreadProc
 * performs steps under a lock on simulatorThreadSynchronization. Each step may disable one random
 * computer, runs SimulatorCycle ticks and then feeds the environment sensors. Each tick delivers
 * due radio packets to neighbours' antennas, with random loss, and cycles every live computer
 * whose next tick has come. The computer list, the packet queue and info are shared between
 * callers and the thread through that lock, while the log queue is drained by ReadLog without it.
 */
namespace PaintableSimulator.Engine
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Security;
	using System.Security.Permissions;
	using System.Threading;
	using PaintableSimulator.Engine.PaintableComputers;
	using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
	using PaintableSimulator.Engine.PaintableComputers.Sensors;
	using PaintableSimulator.Engine.Resources;

	/// <summary>
	/// Provides a basic simulator.
	/// </summary>
	public class GenericSimulator : SimulatorBase
	{
        /// <summary>
        /// Read on every tick and step, so replacing it through SimulationSettings affects a
        /// running simulation from its next use.
        /// </summary>
        private EngineSettings simulationSettings;
		/// <summary>
		/// Packets get SendAfterTick = current tick + RadioLinkDelay when enqueued. While the delay
		/// stays unchanged they leave in nondecreasing SendAfterTick order, which lets DoOneTick
		/// stop at the first packet that is not yet due.
		/// </summary>
		private Queue<PaintableSimulator.Engine.Resources.RadioPacket> pendingRadioPackets = new Queue<PaintableSimulator.Engine.Resources.RadioPacket>();
		/// <summary>
		/// Messages for the user interface; ReadLog removes them one at a time, and writers do not
		/// take the lock.
		/// </summary>
		private Queue<LogEntry> logging;
		/// <summary>
		/// Keyed by the feeder type's short Name, so of two feeder types sharing a name only the
		/// first registered is kept.
		/// </summary>
		private Dictionary<string, SensorEnviroment> enviromentFeeders = new Dictionary<string, SensorEnviroment>();
		/// <summary>
		/// Contains the information about the simulation.
		/// </summary>
		public SimulatorInfo info;
		/// <summary>
		/// When false, DoOneTick stops collecting outgoing packets from antennas, so nothing new
		/// enters the radio queue.
		/// </summary>
		internal bool communicationEnabled;
		private Thread simulatorThread;
		/// <summary>
		/// Serves both as the lock for every change to simulation state and as the holder of the
		/// NotPaused and DoFinish flags polled by ThreadProc.
		/// </summary>
		private ThreadSynchronization simulatorThreadSynchronization;
		/// <summary>
		/// Decremented once per step. Reloaded from PaintableComputerFailureTime; with a value of 3
		/// it goes 2, 1, 0, -1, so the fourth step disables one computer and reloads the value.
		/// </summary>
		private int failureCountdown;

		public bool CommunicationEnabled
		{
			get
			{
				return this.communicationEnabled;
			}

			set
			{
				this.communicationEnabled = value;
			}
		}

		/// <summary>
		/// Indexes here serve as packet origins and disable targets. The code here only appends
		/// entries and marks dead ones with IsAlive = false, so an index keeps naming the same
		/// computer.
		/// </summary>
		internal List<PConTheWall> computerList;


		/// <summary>
		/// Initializes a new instance of the <see cref="GenericSimulator"/> class.
		/// </summary>
        public GenericSimulator()
            : base()
		{
            // Defaults apply until the SimulationSettings setter replaces them.
            this.simulationSettings = new EngineSettings();

			this.logging = new Queue<LogEntry>();
			this.logging.Enqueue(new LogEntry(UserMessages.SimulatorCreation));
			if (log.IsInfoEnabled)
				log.Info(UserMessages.SimulatorCreation);
			this.info = new SimulatorInfo();
			this.simulatorThreadSynchronization = new ThreadSynchronization();

			// InitializeSimulator later moves the state to ReadyToRun.
			this.info.simulatorState = SimulatorStates.Created;
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="GenericSimulator"/> is reclaimed by garbage collection.
		/// </summary>
		~GenericSimulator()
		{
			// Terminate ends and joins the simulation thread before the state is cleared to None.
			this.Terminate();
			this.logging.Enqueue(new LogEntry(UserMessages.SimulatorDestruction));
			if (log.IsInfoEnabled)
				log.Info(UserMessages.SimulatorDestruction);
			this.info.simulatorState = SimulatorStates.None;
		}

		/// <summary>
		/// Only opens the pause gate for the thread started by InitializeSimulator; before that
		/// call nothing runs.
		/// </summary>
		public override void Run()
		{
			lock (this.simulatorThreadSynchronization)
			{
				this.info.simulatorState = SimulatorStates.Running;
				this.simulatorThreadSynchronization.NotPaused = true;
				this.logging.Enqueue(new LogEntry(UserMessages.SimulatorRunning));
				if (log.IsInfoEnabled)
					log.Info(UserMessages.SimulatorRunning);
			}
		}

		/// <summary>
		/// Because the lock is held, a step already in progress on the thread finishes before the
		/// gate closes.
		/// </summary>
		public override void Stop()
		{
			lock (this.simulatorThreadSynchronization)
			{
				this.info.simulatorState = SimulatorStates.Stopped;
				this.simulatorThreadSynchronization.NotPaused = false;
				this.logging.Enqueue(new LogEntry(UserMessages.SimulatorPaused));
				if (log.IsInfoEnabled)
					log.Info(UserMessages.SimulatorPaused);
			}
		}

		/// <summary>
		/// Callers must hold the lock (Step and ThreadProc both do). The failure check comes first;
		/// then, with SimulatorCycle = 10, ten ticks run, followed by one environment feed.
		/// </summary>
		private void PerformOneStep()
		{
			this.failureCountdown--;
			if (this.failureCountdown < 0)
			{
				RemoveRandomComputers(1);
				// Starts a new failure countdown after a removal.
				this.failureCountdown = Convert.ToInt32(this.SimulationSettings.PaintableComputerFailureTime);
			}
			for (int i = 0; i < this.simulationSettings.SimulatorCycle; i++)	// performing one simulation cycle
			{
				this.DoOneTick();
			}
			this.DoEnviromentFeed();
		}

		/// <summary>
		/// Runs simulator only for one cycle.
		/// </summary>
		public override void Step()
		{
			// Runs one step on the caller's thread and leaves the state Stopped afterwards
			// whatever it was before; NotPaused is not touched.
			lock (this.simulatorThreadSynchronization)
			{
				this.info.simulatorState = SimulatorStates.Running;
				this.PerformOneStep();
				this.info.simulatorState = SimulatorStates.Stopped;
				this.logging.Enqueue(new LogEntry(UserMessages.SimlatorStepComplete));
				if (log.IsInfoEnabled)
					log.Info(UserMessages.SimlatorStepComplete);
			}
		}

		private void ThreadProc()
		{
			// Denies the permissions in processFragmentPermissionSet on this thread's stack, so
			// code reached from PerformOneStep runs without them.
			this.processFragmentPermissionSet.Deny();
			bool continueProcessing = true;
			do
			{
				// The gate is read outside the lock; Stop changes it under the lock, so at most
				// the step that already started completes.
				if (this.simulatorThreadSynchronization.NotPaused)
				{
					lock (this.simulatorThreadSynchronization)
					{
						this.PerformOneStep();
					}
				}
				// Checked after every pass whether paused or not, so Terminate can end a paused
				// thread too.
				continueProcessing = !this.simulatorThreadSynchronization.DoFinish;
				Thread.Sleep(0);	// share time with the others
			} while (continueProcessing);
		}

		/// <summary>
		/// Not supported by this simulator; always returns null.
		/// </summary>
		/// <value>Always null.</value>
		public override List<SimpleComputerInfo> ComputerList
		{
			get
			{
				return null;
			}
		}

		public List<PConTheWall> CustomComputerList
		{
			get
			{
				return this.computerList;
			}
		}

		/// <summary>
		/// Returns the first line of the log. This function is not thread safe! 
		/// </summary>
		/// <returns>log line or null if there is no logging avaliable</returns>
		public LogEntry ReadLog()
		{
			if (this.logging.Count > 0)
				return this.logging.Dequeue();
			else
				return null;
		}

		/// <summary>
		/// Determines whether the TestPoint is inside the circule with center in Center and Radius radius.
		/// </summary>
		/// <param name="Center">Center point of the circule.</param>
		/// <param name="TestPoint">Point to test.</param>
		/// <param name="Radius">Radius of the circule.</param>
		/// <returns>True if point inside circule otherwise false.</returns>
		private bool PointIsInRadius(Point Center, Point TestPoint, uint Radius)
		{
			// Compares squared distances and so needs no square root; the boundary counts as
			// inside. Example: centre (0,0), test (3,4), radius 5 gives 25 <= 25, so true.
			int deltaX = Center.X - TestPoint.X;
			int deltaY = Center.Y - TestPoint.Y;
			int distSquared = (deltaX * deltaX) + (deltaY * deltaY);

			return (distSquared <= Radius * Radius);
		}

		/// <summary>
		/// One simulated tick. Due radio packets are delivered first, then every due live computer
		/// is cycled and its outgoing packets are queued; the cached pending count is resynced at
		/// the end.
		/// </summary>
		private void DoOneTick()
		{
			// tick count
			this.info.tickCount++;

			// check if 'radio' packages have waited enough
			if (this.info.Communication.pendingPacketCount > 0)
			{
				// pendingPacketCount was synced to the queue length at the end of the previous
				// tick, so the queue is not empty here.
				RadioPacket packet = this.pendingRadioPackets.Peek();
				while (packet.SendAfterTick <= this.info.tickCount)
				{
					// Delivery goes to every current neighbour of the origin computer, each one
					// subject to an independent loss draw.
					PConTheWall computer = this.computerList[packet.OriginComputerIndex];
					this.pendingRadioPackets.Dequeue();
					for (int i = 0; i < computer.Neighbours.Count; i++)
					{
						PConTheWall nbr = computer.Neighbours[i];
						if (RadioPacket.WillBeSent(this.simulationSettings.RadioLinkFailurePercent))
						{
							nbr.PaintableComputer.TransmissionAntenna = packet.Payload;
							// Counts one per neighbour reached, so a single packet can add several
							// to totalPacketCount or lostPacketCount.
							this.info.Communication.totalPacketCount++;
						}
						else
						{
							this.info.Communication.lostPacketCount++;
						}
					}
					// Stops before Peek would throw InvalidOperationException on an empty queue.
					if (this.pendingRadioPackets.Count == 0)
					{
						break;
					}
					packet = this.pendingRadioPackets.Peek();
				}
				this.info.Communication.pendingPacketCount = Convert.ToUInt32(this.pendingRadioPackets.Count);
			}

			// simulate the processor cycles for each computer
			for (int i = 0; i < this.info.computerCount; i++)
			{
				// Bounded by info.computerCount, which SplashOnTheWall and InsertSensors keep
				// equal to the list length.
				PConTheWall pc = this.computerList[i];
				// pc.Tick is the tick at which this computer may next cycle; randomized offsets
				// keep computers from cycling in lockstep.
				if (pc.IsAlive && pc.Tick <= this.info.tickCount)
				{
					pc.PaintableComputer.Cycle();

					// after the cycle get the network package from the computer
					while (true)
					{
						// Keeps reading the antenna until it yields null; with communication
						// disabled the loop exits after the first read.
						NetworkPacket np = pc.PaintableComputer.TransmissionAntenna;
						if (np == null || !this.communicationEnabled)
						{
							break;
						}
						// insert them into the 'radio' package queue
						PaintableSimulator.Engine.Resources.RadioPacket p = new PaintableSimulator.Engine.Resources.RadioPacket();
						p.OriginComputerIndex = i;
						// Example: at tick 100 with RadioLinkDelay 5 the packet is delivered in
						// the first tick whose count reaches 105.
						p.SendAfterTick = this.info.tickCount + this.simulationSettings.RadioLinkDelay;
						p.Payload = np;
						this.pendingRadioPackets.Enqueue(p);
					}
					// Moves the next due tick about one SimulatorCycle ahead, plus or minus the
					// deviation, so with the per-step tick count each computer cycles roughly once
					// per step. If the deviation can exceed the cycle, a negative sum makes
					// Convert.ToUInt32 throw OverflowException.
					pc.Tick += Convert.ToUInt32(this.simulationSettings.SimulatorCycle + RandomNumberGenerator.GetRandomNumberRange(-this.simulationSettings.SimulatorCycleDeviation, this.simulationSettings.SimulatorCycleDeviation));

				}
			}
			// Resynced so the next tick's check sees packets queued during this tick.
			this.info.Communication.pendingPacketCount = Convert.ToUInt32(this.pendingRadioPackets.Count);
		}
		/// <summary>
		/// Используется при различных моделируемых условиях внешней среды
		/// </summary>
		/// <param name="environmentDataFeed">Тип класса, в котром вычисляется влияние условий внешней среды</param>
		public void RegisterEnvironmentDataFeed(Type environmentDataFeed)
		{
			// Throws NullReferenceException on a null type. The SensorEnviroment is built with the
			// wall size at registration time, which is why SplashOnTheWall sets the size before
			// registering.
			if (this.enviromentFeeders.ContainsKey(environmentDataFeed.Name) == false)
			{
				this.enviromentFeeders.Add(environmentDataFeed.Name, new SensorEnviroment(environmentDataFeed, this.info.Environment.wallSize));
				this.logging.Enqueue(new LogEntry(string.Format(UserMessages.EnvironmentFeederRegistered, environmentDataFeed.Name)));
			}
		}
		/// <summary>
		/// Изпаваща параметри на условите на модела
		/// </summary>
		private void DoEnviromentFeed()
		{
			// Runs once per step, after all ticks, with the tick count reached by then.
			foreach (SensorEnviroment senFe in this.enviromentFeeders.Values)
			{
				senFe.Cycle(this.info.tickCount);
			}
		}

		#region Wall construction and neighbours

		/// <summary>
		/// Returns the square of the euclidean distance between two computers.
		/// </summary>
		/// <param name="pc1">The first computer.</param>
		/// <param name="pc2">The second computer.</param>
		/// <returns>The squared distance.</returns>
		private static int ComputerDistance(PConTheWall pc1, PConTheWall pc2)
		{
			// Squared distance, as in PointIsInRadius, compared without a square root.
			int deltaX = pc1.Location.X - pc2.Location.X;
			int deltaY = pc1.Location.Y - pc2.Location.Y;
			int distanceSquared = (deltaX * deltaX) + (deltaY * deltaY);
			return distanceSquared;
		}
		/// <summary>
		/// Creates a paintable computer of the given type at the given location and adds it to the computer list.
		/// </summary>
		/// <param name="Location">The location of the new computer.</param>
		private object InsertCumputerInList(Point Location, Type paintableComputerType, ref PConTheWall pc)
		{
			// A new Point is stored, so the caller may reuse its own Point variable for the next
			// computer.
			pc.Location = new Point(Location.X, Location.Y);
			// The computer type needs a public constructor taking the maximum neighbour count;
			// otherwise CreateInstance throws MissingMethodException.
			object computer = Activator.CreateInstance(paintableComputerType, new object[1] { this.simulationSettings.MaximumNeighbourCount });
			pc.PaintableComputer = (PaintableComputerBase)computer;
			pc.ID = pc.PaintableComputer.ComputerId;
			pc.LastColor = Color.Empty;
			pc.IsAlive = true;
			// The first due tick is randomized like the later ones, so computers start out
			// staggered.
			pc.Tick = Convert.ToUInt32(this.simulationSettings.SimulatorCycle + RandomNumberGenerator.GetRandomNumberRange(-this.simulationSettings.SimulatorCycleDeviation, this.simulationSettings.SimulatorCycleDeviation));
			pc.Neighbours = new List<PConTheWall>();
			// Appended before sensor registration, so the entry is already in the list even if
			// registration fails.
			this.computerList.Add(pc);
			if (paintableComputerType.GetInterface(typeof(ISensor).Name) != null)
			{
				pc.IsSensor = true;
				// Each feeder type is looked up by Name; a feeder that is not registered throws
				// KeyNotFoundException, which the catch turns into a log entry.
				foreach (Type t in ((ISensor)computer).DataFeeders)
				{
					try
					{
						SensorEnviroment se = this.enviromentFeeders[t.Name];
						se.AddSenzor((ISensor)computer, pc.Location);
						this.logging.Enqueue(new LogEntry(
							string.Format(
								UserMessages.SensorAdded,
								((FriendlyType)(paintableComputerType)).UserDefinedName,
								pc.Location.ToString())));
					}
					catch
					{
						// Any failure, including the FriendlyType conversion used for the message,
						// is logged with the requested location and otherwise ignored.
						this.logging.Enqueue(new LogEntry("Greška prilikom ubacivanja Senzora na lokaciju: " + Location.ToString()));
					}
				}
			}

			return computer;
		}
		/// <summary>
		/// Spreads the paintable computers over the wall.
		/// </summary>
		private void SplashOnTheWall(uint maxComputerCount, Type paintableComputerType)
		{
			if (paintableComputerType == null)
				throw new ArgumentNullException("paintableComputerType");

			if (!paintableComputerType.IsSubclassOf(typeof(PaintableComputerBase)))
				throw new ArgumentException("The type of the paintableComputerType should inherit from PaintableComputerBase");

			// jitter is the maximum random offset of a computer from its grid point.
			int columns, rows, jitter;
			// calculate num of rows an num of columns so that there are not more computers than desired...
			columns = this.simulationSettings.WallSizeRatio.Width;
			// Grows both sides by the ratio until the grid holds at least the maximum, then drops
			// one column at a time, recomputing rows by integer division, until it fits. Example:
			// ratio 4:3 with maximum 100 gives 12, 48 and then 108 cells. Dropping to 11 columns
			// gives 33/4 = 8 rows, so 88 computers.
			rows = this.simulationSettings.WallSizeRatio.Height;
			while (columns*rows < maxComputerCount)
			{
				columns += this.simulationSettings.WallSizeRatio.Width;
				rows += this.simulationSettings.WallSizeRatio.Height;
			}
			while (columns * rows > maxComputerCount)
			{
				columns--;
				rows = Convert.ToInt32(columns * this.simulationSettings.WallSizeRatio.Height / this.simulationSettings.WallSizeRatio.Width);
			}
			this.info.computerCount = Convert.ToUInt32(columns * rows);
			// Example: spacing 20 gives jitter 9, so two neighbouring grid points (20 apart) can
			// move toward each other by at most 18 and never swap places.
			jitter = Convert.ToInt32(this.simulationSettings.SpaceBetweenPaintableComputers / 2.2);
			// The three extra spacings keep every jittered location inside [0, wallSize), which
			// CalculateNeighbours needs because it indexes its cell array by location.
			this.info.Environment.wallSize.Width = Convert.ToInt32((columns + 3) * this.simulationSettings.SpaceBetweenPaintableComputers);
			this.info.Environment.wallSize.Height = Convert.ToInt32((rows + 3) * this.simulationSettings.SpaceBetweenPaintableComputers);

			this.logging.Enqueue(new LogEntry("Učitavam Enviroment Feeder objekte"));
			// Feeders are rebuilt with the new wall size, and before any computer is created,
			// because sensor registration looks them up.
			this.enviromentFeeders.Clear();
			foreach (FriendlyType enviromentFeederType in Plugins.ValidEnvironmentDataFeeders)
			{
				this.RegisterEnvironmentDataFeed((Type)enviromentFeederType);
			}

			// Initialize the wall
			this.computerList = new List<PConTheWall>();
			Point p = new Point();
			// Column-major order: with 8 rows, grid point x=2, y=3 gets list index 10.
			for (int x = 1; x <= columns; x++)
			{
				for (int y = 1; y <= rows; y++)
				{
					p.X = Convert.ToInt32(x * this.simulationSettings.SpaceBetweenPaintableComputers + RandomNumberGenerator.GetRandomNumberRange(-jitter, jitter));
					p.Y = Convert.ToInt32(y * this.simulationSettings.SpaceBetweenPaintableComputers + RandomNumberGenerator.GetRandomNumberRange(-jitter, jitter));

					PConTheWall pc = new PConTheWall();
					InsertCumputerInList(p, paintableComputerType, ref pc);
				}
			}
		}
		/// <summary>
		/// Does the circles.
		/// </summary>
		/// <param name="pc">The computer.</param>
		/// <param name="wall">The wall grid of computers.</param>
		/// <param name="LeftRight">The upper left corner of the circle.</param>
		/// <param name="WallBoundaries">The wall boundaries.</param>
		/// <param name="size">The size of the circle.</param>
		/// <returns>The number of added neighbours.</returns>
		private uint DoCircle(PConTheWall pc, PConTheWall[,] wall, Point LeftRight, Size WallBoundaries, int size)
		{
			// Visits the border cells of a size-by-size square whose top-left is (row LeftRight.X,
			// column LeftRight.Y) in a wall indexed [row, column]; Height bounds rows and Width
			// bounds columns. Example: size 3 around cell (r,c) covers the eight cells around it
			// and not the centre.
			uint previousNeighboursCount = Convert.ToUInt32(pc.Neighbours.Count);
			// From here on, size is the offset from the first row and column to the last.
			size--;

			if (LeftRight.X >= 0 && LeftRight.X < WallBoundaries.Height)
			{
				for (int y = LeftRight.Y; y <= LeftRight.Y + size; y++)
				{
					if (y >= 0 && y < WallBoundaries.Width)
					{
						if (wall[LeftRight.X, y] != null)
						{
							if (wall[LeftRight.X, y].IsAlive)
								if (PointIsInRadius(pc.Location, wall[LeftRight.X, y].Location, this.simulationSettings.WirelessRadius))
								{
									pc.Neighbours.Add(wall[LeftRight.X, y]);
								}
						}
					}
				}
			}
			// Second pass: the bottom row of the square.
			LeftRight.X += size;
			if (LeftRight.X >= 0 && LeftRight.X < WallBoundaries.Height)
			{
				for (int y = LeftRight.Y; y <= LeftRight.Y + size; y++)
				{
					if (y >= 0 && y < WallBoundaries.Width)
					{
						if (wall[LeftRight.X, y] != null)
						{
							if (wall[LeftRight.X, y].IsAlive)
								if (PointIsInRadius(pc.Location, wall[LeftRight.X, y].Location, this.simulationSettings.WirelessRadius))
								{
									pc.Neighbours.Add(wall[LeftRight.X, y]);
								}
						}
					}
				}
			}
			// Moves to the inner rows only, so the corners already visited are not checked twice.
			LeftRight.X -= size;
			LeftRight.X += 1;
			size -= 2;
			if (LeftRight.Y >= 0 && LeftRight.Y < WallBoundaries.Width)
			{
				for (int x = LeftRight.X; x <= LeftRight.X + size; x++)
				{
					if (x >= 0 && x < WallBoundaries.Height)
					{
						if (wall[x, LeftRight.Y] != null)
						{
							if (wall[x, LeftRight.Y].IsAlive)
								if (PointIsInRadius(pc.Location, wall[x, LeftRight.Y].Location, this.simulationSettings.WirelessRadius))
								{
									pc.Neighbours.Add(wall[x, LeftRight.Y]);
								}
						}
					}
				}
			}
			// Right column: the original first column plus the original size minus one.
			LeftRight.Y += size + 2;
			if (LeftRight.Y >= 0 && LeftRight.Y < WallBoundaries.Width)
			{
				for (int x = LeftRight.X; x <= LeftRight.X + size; x++)
				{
					if (x >= 0 && x < WallBoundaries.Height)
					{
						if (wall[x, LeftRight.Y] != null)
						{
							if (wall[x, LeftRight.Y].IsAlive)
								if (PointIsInRadius(pc.Location, wall[x, LeftRight.Y].Location, this.simulationSettings.WirelessRadius))
								{
									pc.Neighbours.Add(wall[x, LeftRight.Y]);
								}
						}
					}
				}

			}
			// Only links added by this ring are returned, so the caller can add up its own total.
			return Convert.ToUInt32(pc.Neighbours.Count) - previousNeighboursCount;
		}

		/// <summary>
		/// Recalculates the neighbours of all live computers on the wall.
		/// </summary>
		/// <param name="WidthAndHeight">The size of the wall.</param>
		/// <returns>The total number of neighbour links.</returns>
		public uint CalculateNeighbours(Size WidthAndHeight)
		{
			// Under the simulation lock, so the running thread never reads neighbour lists
			// while they are cleared and rebuilt.
			lock (this.simulatorThreadSynchronization)
			{
				PConTheWall[,] wall;
				// Cells are single units of wall coordinates; each computer's Location must lie
				// inside WidthAndHeight, or the placement below throws IndexOutOfRangeException.
				wall = new PConTheWall[WidthAndHeight.Height, WidthAndHeight.Width];
				for (int y = 0; y < WidthAndHeight.Height; y++)
					for (int x = 0; x < WidthAndHeight.Width; x++)
						wall[y, x] = null;

				for (int i = 0; i < this.computerList.Count; i++)
				{
					// Lists of dead computers are cleared as well and never rebuilt, so dead
					// computers end with no neighbours.
					this.computerList[i].Neighbours.Clear();
					// If two computers share a location, the later one holds the cell and the
					// earlier is never found as a neighbour.
					wall[this.computerList[i].Location.Y, this.computerList[i].Location.X] = this.computerList[i];
				}
				Point LeftRight;
				LeftRight = new Point();
				uint neighbourLinks = 0;
				for (int i = 0; i < this.computerList.Count; i++)
				{
					PConTheWall pc = this.computerList[i];
					if (pc.IsAlive)
					{
						uint actualCircleNum = 1;
						int circleSize = 3;
						// The fields are swapped on purpose: X carries the row (location Y) and Y
						// carries the column, as DoCircle expects.
						LeftRight.X = (pc.Location.Y - 1);
						LeftRight.Y = (pc.Location.X - 1);
						uint currentNeighboursCount = 0;
						// Rings 1 to WirelessRadius cover the square that contains the radio
						// circle, nearest rings first, stopping early once enough neighbours are
						// found.
						do
						{
							currentNeighboursCount += this.DoCircle(pc, wall, LeftRight, WidthAndHeight, circleSize);
							actualCircleNum++;
							circleSize += 2;
							LeftRight.X -= 1;
							LeftRight.Y -= 1;
						} 
						while ((actualCircleNum <= this.SimulationSettings.WirelessRadius) && (currentNeighboursCount < this.SimulationSettings.MaximumNeighbourCount));

						// The last ring can overshoot; example: 3 found, then a ring adds 4, and
						// the 7 are cut back to MaximumNeighbourCount (say 4), keeping the nearer
						// ones.
						if (pc.Neighbours.Count > this.SimulationSettings.MaximumNeighbourCount)
						{
							pc.Neighbours.RemoveRange(Convert.ToInt32(this.SimulationSettings.MaximumNeighbourCount), Convert.ToInt32(pc.Neighbours.Count - this.SimulationSettings.MaximumNeighbourCount));
						}
						// Counts directed links, so a mutual pair counts twice. Because of
						// trimming, a computer can list a neighbour that does not list it back.
						neighbourLinks += Convert.ToUInt32(pc.Neighbours.Count);
					}
				}
				this.logging.Enqueue(new LogEntry(string.Format(UserMessages.SimulatorNeighbourCount, neighbourLinks)));
				return neighbourLinks;
			}
		}

		/// <summary>
		/// Insert the Sensor into the PaintableSimulator at the selected location.
		/// </summary>
		/// <param name="Locations">Mesto ubacivanja Senzora.</param>
		/// <param name="Senzors">Tip Senzora.</param>
		public void InsertSensors(List<Point> Locations, List<Type> Senzors)
		{
			// A count mismatch only logs a message and changes nothing.
			if (Locations.Count != Senzors.Count)
			{
				this.logging.Enqueue(new LogEntry("Broj lokacija i zenzora se ne poklapa!"));
				return;
			}

			// The running simulation thread cycles the same lists.
			lock (this.simulatorThreadSynchronization)
			{
				for (int i = 0; i < Locations.Count; i++)
				{
					PConTheWall pc = new PConTheWall();
					// Sensors are appended, so existing indexes stay valid. A type that does not
					// implement ISensor makes the cast throw after its computer is already in the
					// list.
					ISensor SensorPC = (ISensor)InsertCumputerInList(Locations[i], Senzors[i], ref pc); // senzor se inicijalizuje...
					// Keeps computerCount equal to the list length so DoOneTick cycles the new
					// sensor.
					this.info.computerCount++;
				}
				if (Locations.Count > 0)
				{
					// The lock is reentrant, so CalculateNeighbours can take it again here.
					this.CalculateNeighbours(this.info.Environment.wallSize);
				}
			}
		}
		#endregion

		#region SimulatorBase Members

		public override void InitializeSimulator()
		{
			// Uses GenericPaintableComputer as the computer type.
			InitializeSimulator(typeof(GenericPaintableComputer));
		}

		public override void InitializeSimulator(Type paintableComputerType)
		{
			// IsSubclassOf is false for PaintableComputerBase itself, so only derived types pass.
			if (!paintableComputerType.IsSubclassOf(typeof(PaintableComputerBase)))
			{
				throw new ArgumentException("paintableComputerType");
			}

			logging.Enqueue(new LogEntry(UserMessages.SimulatorInitializationDefaults));
			if (log.IsInfoEnabled)
				log.Info(UserMessages.SimulatorInitializationDefaults);

			// set defaults
			info.tickCount = 0;
			info.computerCount = 0;
			info.Communication.lostPacketCount = 0;
			info.Communication.pendingPacketCount = 0;
			info.Communication.totalPacketCount = 0;
			// Zeroed here; SplashOnTheWall computes the real size from the grid.
			info.Environment.wallSize = new Size(0, 0);
			this.failureCountdown = Convert.ToInt32(this.SimulationSettings.PaintableComputerFailureTime);


			communicationEnabled = true;
			logging.Enqueue(new LogEntry(string.Format(UserMessages.SimulatorInitialization, simulationSettings.MaximumComputerCount)));
			if (log.IsInfoEnabled)
				log.Info(string.Format(UserMessages.SimulatorInitialization, simulationSettings.MaximumComputerCount));
			// Order matters: the grid sets the list and wall size that neighbour calculation
			// needs, and both must exist before the thread starts cycling.
			SplashOnTheWall(simulationSettings.MaximumComputerCount, paintableComputerType);
			logging.Enqueue(new LogEntry(string.Format(UserMessages.SimulatorInialized, info.computerCount)));
			if (log.IsInfoEnabled)
				log.Info(string.Format(UserMessages.SimulatorInialized, info.computerCount));
			CalculateNeighbours(info.Environment.wallSize);

			// start thread
			simulatorThread = new Thread(this.ThreadProc);
			// The thread starts looping at once but performs steps only once NotPaused is set, as
			// Run does.
			simulatorThread.Start();	// Simulator alive...
			logging.Enqueue(new LogEntry(UserMessages.SimulatorReady));
			if (log.IsInfoEnabled)
				log.Info(UserMessages.SimulatorReady);
			info.simulatorState = SimulatorStates.ReadyToRun;
		}

		public override void Terminate()
		{
			if (this.simulatorThreadSynchronization != null)
			{
				logging.Enqueue(new LogEntry(UserMessages.SimulatorThreadEnding));
				if (log.IsInfoEnabled)
					log.Info(UserMessages.SimulatorThreadEnding);
				lock (this.simulatorThreadSynchronization)
				{
					// Set under the lock so it takes effect between steps; ThreadProc sees it
					// after its current pass.
					this.simulatorThreadSynchronization.DoFinish = true;
				}
				if (this.simulatorThread != null)
				{
					// Blocks until ThreadProc leaves its loop.
					this.simulatorThread.Join();
					this.simulatorThread = null;
				}
				this.enviromentFeeders.Clear();
				this.logging.Enqueue(new LogEntry(UserMessages.SimulatorThreadEnded));
				if (log.IsInfoEnabled)
					log.Info(UserMessages.SimulatorThreadEnded);
			}
			// Forces a garbage collection after the thread has ended.
			GC.Collect();
		}

		public override SimulatorInfo SimulatorStatus
		{
			get
			{
				// Returns the live instance, which the simulation thread keeps updating.
				return this.info;
			}
		}

		public PConTheWall GetComputerInfoFromPoint(Point location)
		{
			// Returns the first computer in list order within 5 units, dead or alive, or null.
			// Example: a computer at (40,60) matches (43,64), since 9 + 16 = 25.
			foreach (PConTheWall computer in this.computerList)
			{
				if (PointIsInRadius(computer.Location, location, 5))
				{
					return computer;
				}
			}
			return null;
		}

		/// <summary>
		/// Invades the computer at index computerIndex.
		/// </summary>
		/// <param name="computerIndex">Index of the computer in the computer list.</param>
		/// <param name="processFragment">The process fragment that will get computerIndex paintable computer hostage.</param>
		public override void InvadeComputer(int computerIndex, ProcessFragmentBase processFragment)
		{
			// An out-of-range index is silently replaced by 0.
			if ((this.computerList.Count <= computerIndex) || (computerIndex < 0))
				computerIndex = 0;

			ProcessFragmentPacket np = new ProcessFragmentPacket(processFragment, 0, computerList[computerIndex].PaintableComputer.ComputerId);

			// The fragment is placed on the computer's own antenna, so on its next cycle it is
			// handled like an incoming packet; the running simulation thread fills the same queue.
			lock (this.simulatorThreadSynchronization)
			{
				// Only the antenna write is locked; the portal flags below are set outside the
				// lock.
				computerList[computerIndex].PaintableComputer.TransmissionAntenna = np;
			}
			computerList[computerIndex].IsPortal = true;
			computerList[computerIndex].ProcesFragmentID = processFragment.ProcessFragmentId;
			logging.Enqueue(new LogEntry(string.Format(UserMessages.ComputerInvaded,
				computerList[computerIndex].ID,
				computerList[computerIndex].Location.ToString(),
				Plugins.ProcessFragmentIdTranslations[processFragment.ProcessFragmentId])));
		}

		public override EngineSettings SimulationSettings
		{
			get
			{
				return this.simulationSettings;
			}

			set
			{
				this.simulationSettings = value;
			}
		}

		private void DisableComputer(int index, bool remove)
		{
			lock (this.simulatorThreadSynchronization)
			{
				// Out-of-range indexes are ignored. The entry stays in the list marked dead;
				// neighbour lists are left to the callers' recalculation.
				if ((index >= 0) && (index < this.info.computerCount))
				{
					logging.Enqueue(new LogEntry(string.Format(UserMessages.SimulatorPaintableComputerDestructionEx, computerList[index].ID, computerList[index].Location.ToString())));
					if (log.IsInfoEnabled)
						log.Info(UserMessages.SimulatorPaintableComputerDestruction + computerList[index].PaintableComputer.ComputerId.ToString());
					this.computerList[index].IsAlive = false;
				}
			}
		}

		public override void DisableComputers(IList<int> computers, bool remove)
		{
			// Works on a sorted copy, so the caller's list is untouched, and disables from the
			// highest index down.
			List<int> copy = new List<int>(computers);
			copy.Sort();
			for (int i = copy.Count - 1; i >= 0; i--)
			{
				this.DisableComputer(copy[i], remove);
			}
			// One recalculation after all disables, so neighbour lists skip the newly dead
			// computers.
			this.CalculateNeighbours(this.info.Environment.wallSize);
		}

		// checks whether the point p is in the polygon poly
		private bool PointInPoligon(Point p, Point[] poly)
		{
			// Even-odd ray cast toward +X. The half-open Y test counts a vertex on the ray once
			// and keeps the slope division away from horizontal edges. Example: square
			// (0,0),(10,0),(10,10),(0,10) with point (5,5) crosses only the edge at x=10, so one
			// crossing means inside.
			int crossings = 0;

			for (int i = 0; i < poly.Length; i++)
			{
				if (((poly[i].Y <= p.Y) && (poly[(i + 1) % poly.Length].Y > p.Y)) ||
					 ((poly[i].Y > p.Y) && (poly[(i + 1) % poly.Length].Y <= p.Y)))
				{
					float slope = (float)(p.Y - poly[i].Y) / (float)(poly[(i + 1) % poly.Length].Y - poly[i].Y);
					if (p.X < (poly[i].X + (slope * (poly[(i + 1) % poly.Length].X - poly[i].X))))
					{
						crossings++;
					}
				}
			}
			return ((crossings % 2) == 1);
		}

		public int GetLivePCCount
		{
			get
			{
				int i = 0;
				// Counts over the whole list without taking the lock.
				for (int j = 0; j < this.computerList.Count; j++)
				{
					if (computerList[j].IsAlive)
					{
						i++;
					}
				}
				return i;
			}
		}

		public void RemoveRandomComputers(int count)
		{
			// Asking for more than are alive removes every live computer.
			int alive = this.GetLivePCCount;
			if (alive < count)
			{
				// to lose simulation... :)
				count = alive;
			}
			while (count > 0)
			{
				int attempts = 0;
				int index;
				do
				{
					attempts++;
					// Random picks are tried up to 100 times; after that the first live computer
					// in list order is taken, and the loop ends when none is left.
					index = RandomNumberGenerator.GetRandomNumberRange(0, this.computerList.Count - 1);
				} while ((this.computerList[index].IsAlive == false) && (attempts < 100));
				if (attempts >= 100)
				{
					index = -1;
					for (int i = 0; i < computerList.Count; i++)
						if (computerList[i].IsAlive == true)
						{
							index = i;
							break;
						}
					if (index == -1)
						break;
				}

				// Reached from PerformOneStep with the lock already held; the reentrant lock lets
				// DisableComputer take it again.
				this.DisableComputer(index, false);
				count--;
			}
			this.CalculateNeighbours(info.Environment.wallSize);
		}

		public void RemoveRandomComputers(double Percent)
		{
			// Example: 200 live computers at 2.5 percent gives 5 removals.
			int toBeRemoved = Convert.ToInt32(this.GetLivePCCount * Percent/100.00);
			RemoveRandomComputers(toBeRemoved);
		}

		public void RemoveComputersInPolygon(Point[] polygon)
		{
			// A null polygon is ignored.
			if (polygon == null)
				return;

			List<int> computersToDisable = new List<int>();
			for (int i = 0; i < this.computerList.Count; i++)
			{
				// Tests dead computers too; disabling them again only repeats the log entry.
				if (PointInPoligon(this.computerList[i].Location, polygon))
				{
					computersToDisable.Add(i);
				}
			}

			this.DisableComputers(computersToDisable, false);
			this.CalculateNeighbours(info.Environment.wallSize);
		}

		private Color ComputerToColorConverter(PConTheWall computer)
		{
			// Uses the delegate chosen by ColorizeHomepages, which must be set before this is
			// called.
			return this.homepageColorizerDelegate(computer.PaintableComputer.LocalHomepage);
		}

		public override List<Color> ColorizeHomepages(FriendlyType colorizer)
		{
			// A null colorizer, or one that cannot be created or cast, falls back to
			// defaultColorizer.
			if (colorizer == null)
			{
				this.homepageColorizer = this.defaultColorizer;
			}
			else
			{
				try
				{
					this.homepageColorizer = (HomepageColorizer)Activator.CreateInstance((Type)colorizer);
				}
				catch
				{
					this.homepageColorizer = null;
				}
			}
			if (this.homepageColorizer == null)
			{
				this.homepageColorizer = this.defaultColorizer;
			}
			this.homepageColorizerDelegate = this.homepageColorizer.Colorize;
			try
			{
				// Returns one colour per list entry, dead computers included, in list order.
				return this.computerList.ConvertAll<Color>(this.ComputerToColorConverter);
			}
			catch
			{
				// If colorizing throws, the default colorizer is retried once; an exception from
				// that retry propagates.
				this.homepageColorizerDelegate = this.defaultColorizer.Colorize;
				this.homepageColorizer = null;
				return this.computerList.ConvertAll<Color>(this.ComputerToColorConverter);
			}
		}

		#endregion
	}
}
