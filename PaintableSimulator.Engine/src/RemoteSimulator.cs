using System;
using System.Collections.Generic;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.Sensors;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.Resources;
using System.Diagnostics;
using System.Reflection;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security;
using System.Threading;

namespace PaintableSimulator.Engine
{
	/// <summary>
	/// Derives from SimulatorBase
	/// Contains the logic needed for making a remote PaintableComputer simulator (SSKS - Made of Paintable Computers)
	/// </summary>
	public class RemoteSimulator : SimulatorBase
	{
		/// <summary>
		/// The engine's own logger, shared in name with the plug-in loader's.
		/// </summary>
		private static readonly log4net.ILog EngineLog = log4net.LogManager.GetLogger("Engine");
		/// <summary>
		/// Dictionary of Registered Environment Data feeders and corresponding PaintableComputers
		/// </summary>
		private IndexedDictionary<EnvironmentDataFeeder, List<int>> environment;
		/// <summary>
		/// Indicates if the simulator was initialized
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// Radio packets that are pending to be sent the other computer in the neighbourhood
		/// </summary>
		private Queue<RadioPacket> pendingRadioPackets = new Queue<RadioPacket>();
		/// <summary>
		/// Counts worker cycles until a random computer fails
		/// </summary>
		private uint meanTimeBetweenFailures=0;
		/// <summary>
		/// Background worker that does the cycles
		/// </summary>
		private System.ComponentModel.BackgroundWorker simulationWorker;
		/// <summary>
		/// Stores the simulation settings when the simulator is initialized
		/// </summary>
		private EngineSettings simulationSettings;

		/// <summary>
		/// Stores the information about the simulator
		/// </summary>
		private SimulatorInfo info;
		/// <summary>
		/// Stores a list of computer information
		/// </summary>
		private List<SimpleComputerInfo> computerInfoList;
		/// <summary>
		/// Stores the computers in a list
		/// </summary>
		private List<PaintableComputerBase> computerList;

		/// <summary>
		/// Used to compute the sleep time when load equalization is enabled
		/// </summary>
		private long equalizationCoeficient;

		/// <summary>
		/// Snapshots for UndoDelete. The last entry is the newest.
		/// </summary>
		private List<UndoDeleteList> listaStanja = new List<UndoDeleteList>();

		/// <summary>
		/// Used to synchronize access to the simulator object
		/// </summary>
		public object syncRoot = new object();
		/// <summary>
		/// Constructor
		/// </summary>
		public RemoteSimulator()
		{
			simulationWorker = new BackgroundWorker();
			simulationWorker.WorkerSupportsCancellation = true;
			simulationSettings = new EngineSettings();
			if (log.IsInfoEnabled)
			{
				log.Info(UserMessages.SimulatorCreation);
			}
			info = new SimulatorInfo();
			// The lists stay null until InitializeSimulator. Methods that do not check initialized
			// throw before that call.
			info.simulatorState = SimulatorStates.Created;
		}

		private void simulationWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Process fragments run inside Cycle on this thread. The permission denial below is
			// made before the first cycle, so it covers all of them.
			Thread.CurrentThread.Priority = SimulationSettings.SimulatorThreadPriority;
			// Do not allow processfragments to call [SecurityPermission(SecurityAction.Demand)]
			processFragmentPermissionSet.Deny();
			while (simulationWorker.CancellationPending != true)
			{
				lock (syncRoot)
				{
					meanTimeBetweenFailures++;
					// Every PaintableComputerFailureTime worker iterations, one random computer is
					// removed.
					if (meanTimeBetweenFailures >= simulationSettings.PaintableComputerFailureTime)
					{
						meanTimeBetweenFailures = 0;
						int pcIndex = RandomNumberGenerator.GetRandomNumberRange(0, computerList.Count);

						List<int> list = new List<int>();
						list.Add(pcIndex);
						// DisableComputers takes syncRoot again on the same thread. A C# lock
						// allows this re-entry.
						DisableComputers(list,true);
					}
					for (int i = 0; i < simulationSettings.SimulatorCycle; i++)
					{
						DoOneTick();
					}
					// Sensors are fed once per SimulatorCycle ticks, after the whole batch, not on
					// every tick.
					TraverseEnvironmentDataFeeders();
				}
			}
		}

		/// <summary>
		/// Equalizing the load by giving time to the simulator to do the cycles
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simulationWorkerWithEqualization_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.Priority = SimulationSettings.SimulatorThreadPriority;
			Stopwatch st = new Stopwatch();
			int sleepTimeInMiliseconds = 0;
			// Do not allow processfragments to call [SecurityPermission(SecurityAction.Demand)]
			processFragmentPermissionSet.Deny();
			while (simulationWorker.CancellationPending != true)
			{
				st.Start();
				lock (syncRoot)
				{
					for (int i = 0; i < simulationSettings.SimulatorCycle; i++)
					{
						DoOneTick();
					}	
				}
				st.Stop();
				lock (syncRoot)
				{
					TraverseEnvironmentDataFeeders();
				}
				// Faster cycles sleep longer. Example: a benchmark of 2000 ticks gives a
				// coefficient of 1,000,000. A batch that took 49,999 ticks then sleeps 20 ms. The
				// +1 avoids division by zero, and sleeps of 10 ms or less are skipped.
				sleepTimeInMiliseconds = (int)(this.equalizationCoeficient / (st.ElapsedTicks+1));
				st.Reset();
				if (sleepTimeInMiliseconds > 10)
				{
					Thread.Sleep(sleepTimeInMiliseconds);
				}
			}
		}

		/// <summary>
		///registruje dataovega (feedera za okruzenje) koji cita informacije iz okruzenja u definisanim tackama u okruzju(zidu) i moze regulisati okruzenje
		/// </summary>
		/// <param name="environmentDataFeeder">podatak koji citamo iz okruzenja</param>
		public void RegisterEnvironmentDataFeed(Type environmentDataFeeder)
		{
			if (environmentDataFeeder == null)
			{
				throw new ArgumentNullException("environmentDataFeeder");
			}
			if (!environmentDataFeeder.IsSubclassOf(typeof(EnvironmentDataFeeder)))
			{
				throw new ArgumentException("This type does not inherit from EnvironmentDataFeeder!");
			}
			// The feeder type needs a constructor taking the wall Size. environment and
			// computerList exist only after InitializeSimulator.
			object o = Activator.CreateInstance(environmentDataFeeder, info.Environment.wallSize);
			List<int> li = new List<int>();
			for (int i = 0; i < computerList.Count; i++)
			{
				if (computerList[i] is ISensor)
				{
					// A sensor that lists the same feeder type twice gets its index added twice
					// and is fed twice per pass.
					foreach (Type t in ((ISensor)computerList[i]).DataFeeders)
					{
						if (t == environmentDataFeeder)
						{
							li.Add(i);
						}
					}
				}
			}
			lock (syncRoot)
			{
				environment.Add((EnvironmentDataFeeder)o, li);
			}
			if (EngineLog.IsInfoEnabled)
			{
				EngineLog.InfoFormat(UserMessages.EnvironmentFeederRegistered, ((FriendlyType)environmentDataFeeder).UserDefinedName);
			}
		}

		///Povezuje svaki registrovani feeder sa senzorima.povezuje okruzenje i racunare
		private void RecreateEnvironment()
		{
			// This is rebuilt from scratch because removal and undo change every index after the
			// affected computer.
			for (int i = 0; i < environment.Count; i++)
			{
				environment.DataList[i].Clear();
				for (int j = 0; j < computerList.Count; j++)
				{
					if (computerList[j] is ISensor)
					{
						foreach (Type t in ((ISensor)computerList[j]).DataFeeders)
						{
							if (t == environment.KeyList[i].GetType())
							{
								environment.DataList[i].Add(j);
							}
						}
					}
				}
			}
		}

		/// <summary>
		///dodaje racunare u simulator
		/// </summary>
		/// <param name="computerType">
		/// Implementation of PaintableComputerBase 
		/// Constructor PaintableComputerBase(uint maximumNeighbourCount)
		/// </param>
		/// <param name="locations"> 
		/// Calcuates the neighbourhood, taking into count that the wall is divided in cells and each cell possesses only one computer
		/// </param>
		public void AddComputers(Type computerType, Point[] locations)
		{
			for (int i = 0; i < locations.Length; i++)
			{
				AddComputer(computerType, locations[i]);
			}
		}

		/// <summary>
		/// Adds one additional computer in the simulator.
		/// </summary>
		/// <param name="computerType">
		/// Must be a Type of PaintableComputer
		/// It's required to have a constructor uint with constructor parameter (Maximum neighbour count
		/// </param>
		/// <param name="location">
		/// The location where to add the computer. 
		/// </param>
		public void AddComputer(Type computerType, Point location)
		{
			if (computerType == null)
			{
				throw new ArgumentNullException("computerType");
			}
			if (!computerType.IsSubclassOf(typeof(PaintableComputerBase)))
			{
				throw new ArgumentException("This type is not a Paintable Computer!");
			}

			// The constructor must take exactly one uint. It is passed MaximumNeighbourCount.
			ConstructorInfo c = computerType.GetConstructor(new Type[] { typeof(uint) });
			if (c == null)
			{
				throw new ArgumentException("The computer doesn't have the right constructor: Constructor(Uint)");
			}

			Object instance;
			try
			{
				instance = c.Invoke(new Object[] { simulationSettings.MaximumNeighbourCount });
			}
			catch
			{
				throw new Exception("Constructor failed!");
			}

			SimpleComputerInfo si = new SimpleComputerInfo();
			PaintableComputerBase pc = (PaintableComputerBase)instance;
			si.Location = location;
			si.ID = pc.ComputerId;
			si.CompleteNeighboursIndices = new List<int>();
			si.NeighboursIndices = new List<int>();
			lock (syncRoot)
			{
				// Tick is absolute, so the first cycle is one cycle after the current tick.
				si.Tick = Convert.ToUInt32(info.tickCount + simulationSettings.SimulatorCycle + RandomNumberGenerator.GetRandomNumberRange(-simulationSettings.SimulatorCycleDeviation, simulationSettings.SimulatorCycleDeviation));
				int newIndex = computerInfoList.Count;
				computerInfoList.Add(si);
				computerList.Add(pc);
				info.computerCount++;
				// The last entry is the new computer itself, so it is left out.
				for (int other = 0; other < (computerInfoList.Count - 1); other++)
				{
					if (PointIsInRadius(si.Location, computerInfoList[other].Location, simulationSettings.WirelessRadius))
					{
						si.CompleteNeighboursIndices.Add(other);
					}
				}

				// Each existing neighbour also gains the new computer. Its complete list is then
				// re-sorted by squared distance, nearest first, before its capped list is rebuilt.
				for (int n = 0; n < si.CompleteNeighboursIndices.Count; n++)
				{
					SimpleComputerInfo neighbour = computerInfoList[si.CompleteNeighboursIndices[n]];
					neighbour.CompleteNeighboursIndices.Add(newIndex);
					int numberOfNeighbours = neighbour.CompleteNeighboursIndices.Count;
					for (int a = 0; a < numberOfNeighbours; a++)
					{
						for (int b = (a + 1); b < numberOfNeighbours; b++)
						{
							Point pt1 = computerInfoList[neighbour.CompleteNeighboursIndices[b]].Location;
							Point pt2 = computerInfoList[neighbour.CompleteNeighboursIndices[a]].Location;
							if (ComputerDistance(neighbour.Location, pt1) < ComputerDistance(neighbour.Location, pt2))
							{
								int tmp = neighbour.CompleteNeighboursIndices[b];
								neighbour.CompleteNeighboursIndices[b] = neighbour.CompleteNeighboursIndices[a];
								neighbour.CompleteNeighboursIndices[a] = tmp;
							}
						}
					}
					neighbour.NeighboursIndices.Clear();
					uint capped = Convert.ToUInt32(neighbour.CompleteNeighboursIndices.Count);
					if (capped > simulationSettings.MaximumNeighbourCount)
					{
						capped = simulationSettings.MaximumNeighbourCount;
					}
					for (int k = 0; k < (int)capped; k++)
					{
						neighbour.NeighboursIndices.Add(neighbour.CompleteNeighboursIndices[k]);
					}
				}

				// Its own complete list is sorted nearest first too, so the cap keeps the nearest.
				si.CompleteNeighboursIndices.Sort(delegate(int a, int b) { return ComputerDistance(si.Location, computerInfoList[a].Location).CompareTo(ComputerDistance(si.Location, computerInfoList[b].Location)); });
				si.NeighboursIndices.Clear();
				uint ownCapped = simulationSettings.MaximumNeighbourCount;
				if (si.CompleteNeighboursIndices.Count <= simulationSettings.MaximumNeighbourCount)
				{
					ownCapped = Convert.ToUInt32(si.CompleteNeighboursIndices.Count);
				}
				for (int k = 0; k < ownCapped; k++)
				{
					si.NeighboursIndices.Add(si.CompleteNeighboursIndices[k]);
				}

				if (EngineLog.IsInfoEnabled)
				{
					EngineLog.InfoFormat(UserMessages.AdditionalComputerAdded, pc.ComputerId);
				}
				if (computerType.GetInterface(typeof(ISensor).Name) != null)
				{
					RegisterSensor(pc, newIndex);
				}
			}
		}

		///Dodaje senzore na izabranu lokaciju
		private void RegisterSensor(PaintableComputerBase paintableComputer, int sensorIndex)
		{
			Type[] dataliste = ((ISensor)paintableComputer).DataFeeders;
			for (int i = 0; i < environment.Count; i++)
			{
				
				Type dataOkruzenja = environment.KeyList[i].GetType();
				for (int j = 0; j < dataliste.Length; j++)
				{
					if (dataOkruzenja == dataliste[j])
					{
						environment.DataList[i].Add(sensorIndex);
					}
				}
			}

			if (EngineLog.IsInfoEnabled)
			{
				EngineLog.InfoFormat(UserMessages.SensorRegistered, paintableComputer.ComputerId);
			}

		}

		/// <summary>
		/// Run to start simulation
		/// </summary>
		public override void Run()
		{
			if (!initialized)
			{
				return;
			}
			while (simulationWorker.CancellationPending)
			{ }
			// RunWorkerAsync throws while the worker is busy.
			if (!simulationWorker.IsBusy)
			{
				simulationWorker.RunWorkerAsync();
				info.simulatorState = SimulatorStates.Running;
			}
		}

		/// <summary>
		/// Stops simulation
		/// </summary>
		public override void Stop()
		{
			if (!initialized)
			{
				return;
			}
			if (simulationWorker.IsBusy == true)
			{
				simulationWorker.CancelAsync();
				// The worker checks cancellation only between iterations, so the current batch of
				// ticks still finishes.
				info.simulatorState = SimulatorStates.Stopped;
				if (log.IsInfoEnabled)
				{
					log.Info(UserMessages.SimulatorPaused);
				}
			}
		}

		public void SpremanjeStanjaZaNaknadniUndo()
		{
			List<SimpleComputerInfo> novaListaInfo = new List<SimpleComputerInfo>();
			List<PaintableComputerBase> novaListaBase = new List<PaintableComputerBase>();

			for (int i = 0; i < computerList.Count; i++)
			{
				novaListaInfo.Add(computerInfoList[i]);
				novaListaBase.Add(computerList[i]);
			}

			// Only the lists are new. The computer objects are shared with the live list, so their
			// internal state is not rolled back. Only snapshots taken here can be restored by
			// UndoDelete.
			this.listaStanja.Add(new UndoDeleteList(novaListaInfo,novaListaBase));
		}

		/// <summary>
		/// Steps Simulation by one cycle
		/// </summary>
		public override void Step()
		{
			// Unlike the worker, this neither feeds sensors nor triggers failures, and it does not
			// take syncRoot.
			if (!initialized)
			{
				return;
			}
			info.simulatorState = SimulatorStates.Running;
			for (int i = 0; i < simulationSettings.SimulatorCycle; i++)
			{
				DoOneTick();
			}
			info.simulatorState = SimulatorStates.Stopped;
			if (log.IsInfoEnabled)
			{
				log.Info(UserMessages.SimlatorStepComplete);
			}
		}

		/// <summary>
		/// Initializes the simulator with the options and a default PaintableComputer
		/// </summary>
		public override void InitializeSimulator()
		{
			InitializeSimulator(typeof(GenericPaintableComputer));
		}
		
		/// <summary>
		/// Initializes the simualtor with options (EngineSettings)
		/// </summary>
		/// <param name="paintableComputerType">
		/// Must inherit from PaintableComputerBase
		/// </param>
		public override void InitializeSimulator(Type paintableComputerType)
		{
			if (!paintableComputerType.IsSubclassOf(typeof(PaintableComputerBase)))
			{
				throw new ArgumentException("paintableComputerType");
			}

			if (log.IsInfoEnabled)
			{
				log.Info(UserMessages.SimulatorInitializationDefaults);
			}
			
			// Set default values
			info.tickCount = 0;
			info.computerCount = 0;
			info.Communication.lostPacketCount = 0;
			info.Communication.pendingPacketCount = 0;
			info.Communication.totalPacketCount = 0;
			info.Environment.wallSize = new Size(0, 0);
			// This must exist before SplashOnTheWall, because RegisterSensor reads it for every
			// sensor that is created.
			environment = new IndexedDictionary<EnvironmentDataFeeder, List<int>>();

			if (simulationSettings.LoadEqualization)
			{
				#region Load Equalization
				// We didn't thought of anything better.
				Stopwatch st = new Stopwatch();
				double workDoubleCounter = 0;
				long workLongCounter = 0;
				int workIntegerCounter = 0;
				st.Start();
				// A fixed arithmetic loop timed on this machine. It scales the sleep time of the
				// equalizing worker to the machine's speed.
				for (int i = 0; i < 10000; i++)
				{
					workIntegerCounter = workIntegerCounter + 100;
					workDoubleCounter = workDoubleCounter + 100;
					workLongCounter = workLongCounter + 100;
					workIntegerCounter = workIntegerCounter / 3;
					workDoubleCounter = workDoubleCounter / 3;
					workLongCounter = workLongCounter / 3;
					workIntegerCounter = workIntegerCounter * 7;
					workDoubleCounter = workDoubleCounter * 7;
					workLongCounter = workLongCounter * 7;
					workIntegerCounter = workIntegerCounter - 11;
					workDoubleCounter = workDoubleCounter - 11;
					workLongCounter = workLongCounter - 11;
				}
				st.Stop();

				// The factor 500 turns the benchmark ticks into the numerator used in
				// simulationWorkerWithEqualization_DoWork.
				equalizationCoeficient = st.ElapsedTicks;
				equalizationCoeficient *= 500;

				simulationWorker.DoWork += new DoWorkEventHandler(this.simulationWorkerWithEqualization_DoWork); 
				#endregion
			}
			else
			{
				simulationWorker.DoWork += new DoWorkEventHandler(this.simulationWorker_DoWork); 
			}

			if (log.IsInfoEnabled)
			{
				log.Info(string.Format(UserMessages.SimulatorInitialization, simulationSettings.MaximumComputerCount));
			}

			// Calls to initialize
			SplashOnTheWall(simulationSettings.MaximumComputerCount, paintableComputerType);
			
			// This method does the lookup operation for the simulator
			// Trying to find the neighbours
			if (log.IsInfoEnabled)
			{
				log.Info(string.Format(UserMessages.SimulatorInialized, info.computerCount));
			}
			uint totalNeighbours = CalculateNeighbours(this.info.Environment.wallSize);
			if (log.IsInfoEnabled)
			{
				log.Info(string.Format(UserMessages.SimulatorNeighbourCount, totalNeighbours));
			}
			if (log.IsInfoEnabled)
			{
				log.Info(UserMessages.SimulatorReady);
			}
			info.simulatorState = SimulatorStates.ReadyToRun;
			initialized = true;
		}

		/// <summary>
		/// Terminates the thread that exectues the simulator
		/// </summary>
		public override void Terminate()
		{
			if (!initialized)
			{
				return;
			}
			if (log.IsInfoEnabled)
			{
				log.Info(UserMessages.SimulatorThreadEnding);
			}
			simulationWorker.CancelAsync();
			if (log.IsInfoEnabled)
			{
				log.Info(UserMessages.SimulatorThreadEnded);
			}
		}

		/// <summary>
		/// Returns the current runtime information about the setup
		/// </summary>
		public override SimulatorInfo SimulatorStatus
		{
			get
			{
				return info;
			}
		}

		/// <summary>
		/// Disables a list of computers from the computerList 
		/// </summary>
		/// <param name="computers">The indices in the computerList (automatically sorted)</param>
		public override void DisableComputers(IList<int> computers, bool remove)
		{
			if (!initialized)
			{
				return;
			}
			// This works on a copy, so the caller's list is not reordered. Removing from the
			// highest index down keeps the lower indices still to be removed valid.
			List<int> computersToRemove = new List<int>(computers); 
			computersToRemove.Sort();
			lock (syncRoot)
			{
				if (log.IsInfoEnabled)
				{
					log.InfoFormat(UserMessages.SimulatorPaintableComputerMassDestruction, computersToRemove.Count);
				}

				// Find all packets
				// having packets that are waiting on sending on a node who has been destroyed. The source field
				List<RadioPacket> newPackets = new List<RadioPacket>(pendingRadioPackets.ToArray());
				for (int i = (computersToRemove.Count - 1); i >= 0; i--) // For each computer Index
				{
					int computerToRemove = computersToRemove[i];
					// Indices outside the list are skipped without an error.
					if ((computerToRemove < 0) || (computerToRemove >= info.computerCount))
					{
						continue;
					}
					computerInfoList.RemoveAt(computersToRemove[i]);
					computerList.RemoveAt(computersToRemove[i]);

					// Packets from the removed computer are dropped. Later senders move down by
					// one, so their OriginComputerIndex still names the same computer.
					for (int j = (newPackets.Count - 1); j >= 0; j--) // For each packet in queue
					{
						// Remove packages that have been supposed to be send from this node
						if (newPackets[j].OriginComputerIndex == computersToRemove[i])
						{
							newPackets.RemoveAt(j);
							continue;
						}

						// Fix skips because of removal
						if (newPackets[j].OriginComputerIndex > computerToRemove)
						{
							newPackets[j].OriginComputerIndex--;
						}
					}
				}

				// Neighbour and feeder index lists refer to positions, so both are rebuilt after
				// the shift.
				CalculateNeighbours(info.Environment.wallSize);

				// Recreates environmental feeders to cover index change
				RecreateEnvironment();

				info.computerCount = Convert.ToUInt32(computerInfoList.Count);

				pendingRadioPackets = new Queue<RadioPacket>(newPackets);
				info.Communication.pendingPacketCount = Convert.ToUInt32(newPackets.Count);
			}
		}

		/// <summary>
		/// Invades a computer with the given process fragment (automatically the first computer becomes the portal)
		/// </summary>
		/// <param name="computerIndex">The first computer to invade</param>
		/// <param name="processFragment">The proces fragment to use for the invasion</param>
		public override void InvadeComputer(int computerIndex, ProcessFragmentBase processFragment)
		{
			if (!initialized)
			{
				return;
			}
			// An index outside the list falls back to the first computer. An empty list still
			// throws.
			if (((computerInfoList.Count <= computerIndex) || (computerIndex < 0)))
			{
				computerIndex = 0;
			}
			if (RemotingServices.IsTransparentProxy(processFragment))
			{
				// Process Fragment is passed by value, but this
				// code gets run if someone changes a class to
				// [MarshalByRef]...or delegates it.
				throw new Exception("Passing a proxy!");
			}

			ProcessFragmentPacket pfp = new ProcessFragmentPacket(processFragment, 0, computerList[computerIndex].ComputerId);
			// The fragment is placed on the antenna as if received by radio, so it is handled on
			// that computer's next cycle.
			computerList[computerIndex].TransmissionAntenna = pfp;
			// We also want for this computer to be destroyed after it has done its job. 
			// Since a portal has many sources and in the simulator that is not the case,
			// We introduce a special rule.
			computerInfoList[computerIndex].IsPortal = true;
		}

		/// <summary>
		/// Returns a list of simple information about the computer
		/// </summary>
		public override List<SimpleComputerInfo> ComputerList
		{
			get { return this.computerInfoList; }
		}

		/// <summary>
		/// Returns or sets the simulation settings
		/// </summary>
		public override EngineSettings SimulationSettings
		{
			get
			{
				return simulationSettings;
			}
			set
			{
				simulationSettings = value;
			}
		}

		private Color ComputerToColorConverter(PaintableComputerBase computer)
		{
			return homepageColorizerDelegate(computer.LocalHomepage);
		}

		/// <summary>
		/// Colorizes homepages of the user computers with a given colorizer
		/// </summary>
		/// <param name="colorizer">The colorizer to use</param>
		/// <returns>The color array</returns>
		public override List<Color> ColorizeHomepages(FriendlyType colorizer)
		{
			List<Color> toReturn = null;
			if (colorizer == null)
			{
				homepageColorizer = defaultColorizer;
			}
			else
			{
				try
				{
					homepageColorizer = (HomepageColorizer)Activator.CreateInstance((Type)colorizer);
				}
				catch
				{
					homepageColorizer = null;
				}
			}

			// A colorizer that cannot be created falls back to the default.
			if (homepageColorizer == null)
			{
				homepageColorizer = defaultColorizer;
			}
			homepageColorizerDelegate = new Converter<PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage, Color>(homepageColorizer.Colorize);
			
			lock (syncRoot)
			{				
				try
				{
					// This returns one colour per computer in index order. If the chosen colorizer
					// throws, the default is used for all computers.
					toReturn = computerList.ConvertAll<Color>(new Converter<PaintableComputerBase, Color>(ComputerToColorConverter));
				}
				catch
				{					
					homepageColorizerDelegate = new Converter<PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage,Color>(defaultColorizer.Colorize);
					homepageColorizer = defaultColorizer;
					toReturn = computerList.ConvertAll<Color>(new Converter<PaintableComputerBase, Color>(ComputerToColorConverter));
				}				
			}

			return toReturn;
		}

		/// <summary>
		/// Iterates through environmental feeders and feds sensors with information
		/// </summary>
		private void TraverseEnvironmentDataFeeders()
		{
			for (int i = 0; i < environment.Count; i++)
			{
				EnvironmentDataFeeder feeder = environment.KeyList[i];
				List<int> computerInfoIndices = environment.DataList[i];
				for (int j = 0; j < computerInfoIndices.Count; j++)
				{
					Point p = computerInfoList[computerInfoIndices[j]].Location;
					// SecurityException is logged and other exceptions are ignored, so one failing
					// feeder or sensor does not stop the pass.
					try
					{
						double d = feeder.GetValue(p, info.tickCount);
						((ISensor)computerList[computerInfoIndices[j]]).SetEnvironmentValue(feeder.GetType(), d);
					}
					catch (SecurityException s)
					{
						if (EngineLog.IsErrorEnabled)
						{
							EngineLog.ErrorFormat("Datafeeder error ({0}): {1}", feeder.GetType(), s.ToString());
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Creates paintable computers with random location, uniform distribution and random cycle deviation
		/// </summary>
		/// <param name="maxComputerCount"></param>
		/// <param name="paintableComputerType"></param>
		private void SplashOnTheWall(uint maxComputerCount, Type paintableComputerType)
		{
			if (paintableComputerType == null)
			{
				throw new ArgumentNullException("paintableComputerType");
			}

			if (!paintableComputerType.IsSubclassOf(typeof(PaintableComputerBase)))
			{
				throw new ArgumentException("The type of the paintableComputerType should inherit from PaintableComputerBase");
			}

			// Grid columns follow the wall ratio, and rows fill the rest. Example: 100 computers
			// at 4:3 gives x = 13 and y = 100 / 13 = 7, so 91 computers. A count that rounds x to
			// 0 makes the next division throw.
			int x = Convert.ToInt32(Math.Sqrt(maxComputerCount) * simulationSettings.WallSizeRatio.Width / simulationSettings.WallSizeRatio.Height);
			int y = Convert.ToInt32(maxComputerCount / x);
			info.computerCount = Convert.ToUInt32(x * y);
			// The jitter stays below the spacing. Example: a spacing of 10 gives a jitter of 5, so
			// column 1 lies between 5 and 15 and no location goes negative.
			int disturbance = Convert.ToInt32(simulationSettings.SpaceBetweenPaintableComputers / 2.2);
			info.Environment.wallSize.Width = 0;
			info.Environment.wallSize.Height = 0;
			computerInfoList = new List<SimpleComputerInfo>();
			computerList = new List<PaintableComputerBase>();
			for (int i = 1; i <= x; i++)
			{
				for (int j = 1; j <= y; j++)
				{
					SimpleComputerInfo pc = new SimpleComputerInfo();
					PaintableComputerBase pcb = null;
					pc.Location.X = Convert.ToInt32((i * simulationSettings.SpaceBetweenPaintableComputers) + RandomNumberGenerator.GetRandomNumberRange(-disturbance, disturbance));
					pc.Location.Y = Convert.ToInt32((j * simulationSettings.SpaceBetweenPaintableComputers) + RandomNumberGenerator.GetRandomNumberRange(-disturbance, disturbance));
					
					pcb = (PaintableComputerBase)Activator.CreateInstance(paintableComputerType, simulationSettings.MaximumNeighbourCount);
					pc.Tick = Convert.ToUInt32(simulationSettings.SimulatorCycle + RandomNumberGenerator.GetRandomNumberRange(-simulationSettings.SimulatorCycleDeviation, simulationSettings.SimulatorCycleDeviation));
					pc.NeighboursIndices = new List<int>();
					pc.CompleteNeighboursIndices = new List<int>();
					int computerIndex = computerInfoList.Count;
					computerInfoList.Add(pc);
					computerList.Add(pcb);
					if (pcb is ISensor)
					{
						RegisterSensor(pcb, computerIndex);
					}
					if (info.Environment.wallSize.Height < pc.Location.Y)
					{
						info.Environment.wallSize.Height = pc.Location.Y;
					}
					if (info.Environment.wallSize.Width < pc.Location.X)
					{
						info.Environment.wallSize.Width = pc.Location.X;
					}
				}
			}
			// A margin of two spacings beyond the farthest computer keeps every Location inside
			// the grid built by CalculateNeighbours.
			info.Environment.wallSize.Height = info.Environment.wallSize.Height + Convert.ToInt32(2 * simulationSettings.SpaceBetweenPaintableComputers);
			info.Environment.wallSize.Width = info.Environment.wallSize.Width + Convert.ToInt32(2 * simulationSettings.SpaceBetweenPaintableComputers);
		}

		/// <summary>
		/// Performs one tick, by handling the pending radio packages and cycling
		/// all the computers whose time has come.
		/// WARNING: Simulator automatically does cycles, so there's no need to call this method. Useful for derived simulator drivers (e.g. visual debugger,...)
		/// </summary>
		public void DoOneTick()
		{
			info.tickCount++;
			// Pendent packages

			//Ako ima radio paketa za slanje,onda smo ovde
			if (info.Communication.pendingPacketCount > 0)
			{
				//Peek uzima prvo dostupan paket iz reda za cekanje i simulira kasnjenje radio veze
				RadioPacket r = pendingRadioPackets.Peek();
				// Every packet gets SendAfterTick = tick + RadioLinkDelay, with a fixed delay and
				// a rising tick. The queue is therefore ordered by send time, and it is enough to
				// look at the front. A packet from tick t goes out at the start of tick t + delay,
				// or at tick t + 1 when the delay is 0.
				while (r.SendAfterTick <= info.tickCount)
				{
					////Taj paket se skida iz reda čekanja
					SimpleComputerInfo si = computerInfoList[r.OriginComputerIndex];
					pendingRadioPackets.Dequeue();

					//Šalje paket na svaki čvor u okruzenju posebno,a paket se dobija gledanjem u NeighbourIndices svakog čvora iz liste pošaljioca
					for (int i2 = 0; i2 < si.NeighboursIndices.Count; i2++)
					{
						// Loss is rolled separately for each neighbour. Only the capped
						// NeighboursIndices list receives the packet.
						if (RadioPacket.WillBeSent(simulationSettings.RadioLinkFailurePercent))
						{
							PaintableComputerBase pc = computerList[(si.NeighboursIndices[i2])];
							// Citalac mreža cita podatke iz jednog paketa koje šalju računari
							// Paket se dobija iz računara tako sto se računaru doda paket iz liste ili se upakuje u paket
							// za slanje se u klasi OperatingSystem ProcessManager iz liste za slanje brise paket iz liste koji sadrzi jedan sadrzaj koji treba poslati i šalje se istovremeno na sve računare u okruzenju
							pc.TransmissionAntenna = r.Payload;
							info.Communication.totalPacketCount++;
						}
						else
						{
							info.Communication.lostPacketCount++;
						}
					}
					
					// Peek throws on an empty queue, so the loop must stop before peeking again.
					if (pendingRadioPackets.Count == 0)
					{
						break;
					}						
					r = pendingRadioPackets.Peek();
				}

				info.Communication.pendingPacketCount = Convert.ToUInt32(pendingRadioPackets.Count);
			}

			for (int i = 0; i < computerInfoList.Count; i++)
			{
				SimpleComputerInfo si = computerInfoList[i];
				PaintableComputerBase pc = computerList[i];
				// Tick is the absolute tick at which this computer next cycles. Example: with
				// cycle 10 and deviation 2, the next cycle is 8 to 12 ticks later. If the
				// deviation exceeds the cycle, a negative value makes Convert.ToUInt32 throw.
				if (si.Tick <= info.tickCount)
				{
					pc.Cycle();
					//Paketi se dobijaju iz računara u svakom tick-u SSKS-a A TOK RADIOMREŽE PREDSTAVLJA TRANSMISSION ANTENA(paket koji se šalje okruzenju) i to se radi u funkciji cycle();
					PaintableSimulator.Engine.PaintableComputers.OperatingSystem.NetworkPacket np;
					// This loop relies on the antenna getter returning each outgoing packet once
					// and then null. Otherwise it never ends.
					while (true)
					{
						//Paket koji šalje računar se dobija putem antene,i ukoliko je paket  dostupan on se odmah stavlja u queue za radio paket na kanalu for sending
						np = pc.TransmissionAntenna;
						if (np == null)
						{
							break;
						}
						RadioPacket rp = new RadioPacket();
						rp.OriginComputerIndex = i;
						rp.SendAfterTick = info.tickCount + simulationSettings.RadioLinkDelay;
						rp.Payload = np;
						//Stavlja dobijeni paket u queue-red
						pendingRadioPackets.Enqueue(rp);
					}
					//Taj tick računara se inkrementuje tj. povecava se
					//a svaki tick računara se inkrementira na ovaj način jer se broj računara rasporeduje i tada se ne ide od 0 već od SimulatorCycle-om
					si.Tick += Convert.ToUInt32(simulationSettings.SimulatorCycle + RandomNumberGenerator.GetRandomNumberRange(-simulationSettings.SimulatorCycleDeviation, simulationSettings.SimulatorCycleDeviation));
				}
			}
			info.Communication.pendingPacketCount = Convert.ToUInt32(pendingRadioPackets.Count);
		}

		///Proverava da li tačka pripada krugu,tj. redukuje koliko je točaka u krugu za računar
		private bool PointIsInRadius(Point Center, Point TestPoint, uint Radius)
		{
			int subx = Center.X - TestPoint.X;
			int suby = Center.Y - TestPoint.Y;
			int dist2 = subx * subx + suby * suby;
			// The squared distance is compared with the squared radius, with the edge included.
			// Example: (0,0) and (3,4) with radius 5 gives 25 <= 25, which is true.
			return (dist2 <= (Radius * Radius));
		}

		///Računa udaljenost tačaka
		private static int ComputerDistance(Point p1, Point p2)
		{
			// Returns the squared distance. It is used only for ordering, which taking the square
			// root would not change.
			int a = p1.X - p2.X;
			int b = p1.Y - p2.Y;
			int c = a * a + b * b;
			return c;
		}

		///Za sad: Polumer oko svakog računara gledajući po susedima, a u buducnosti će se susedi porediti po polarnoj lokaciji za svaku lokaciju posebno
		private uint DoCircle(SimpleComputerInfo pc, int[,] wallIndexMatrice, Point LeftRight, Size WallBoundaries, int size)
		{
			uint previousCount = Convert.ToUInt32(pc.NeighboursIndices.Count);
			// From here size is one less than the ring side, so each loop from start to start +
			// size covers exactly one side.
			size--;
			//leva strana
			if (LeftRight.X >= 0 && LeftRight.X < WallBoundaries.Height)
			{
				for (int i = LeftRight.Y; i <= (LeftRight.Y + size); i++)
				{
					if (i >= 0 && i < WallBoundaries.Width && wallIndexMatrice[LeftRight.X, i] != -1)
					{
						if (PointIsInRadius(pc.Location, computerInfoList[wallIndexMatrice[LeftRight.X, i]].Location, this.simulationSettings.WirelessRadius))
						{
							pc.NeighboursIndices.Add(wallIndexMatrice[LeftRight.X, i]);
						}
					}
				}
			}
			
			// desna strana
			LeftRight.X += size;
			if (LeftRight.X >= 0 && LeftRight.X < WallBoundaries.Height)
			{
				for (int i = LeftRight.Y; i <= (LeftRight.Y + size); i++)
				{
					if (i >= 0 && i < WallBoundaries.Width && wallIndexMatrice[LeftRight.X, i] != -1)
					{
						if (PointIsInRadius(pc.Location, computerInfoList[wallIndexMatrice[LeftRight.X, i]].Location, this.simulationSettings.WirelessRadius))
						{
							pc.NeighboursIndices.Add(wallIndexMatrice[LeftRight.X, i]);
						}
					}
				}
			}

			// donja strana
			LeftRight.X -= size;
			// After the two full rows, the columns start one row lower and are two cells shorter,
			// so the corners are not added twice. Example: side 3 gives 3 + 3 + 1 + 1 = 8 cells.
			LeftRight.X += 1;
			size = size - 2;
			if (LeftRight.Y >= 0 && LeftRight.Y < WallBoundaries.Width)
			{
				for (int i = LeftRight.X; i <= (LeftRight.X + size); i++)
				{
					if (i >= 0 && i < WallBoundaries.Height && wallIndexMatrice[i, LeftRight.Y] != -1)
					{
						if (PointIsInRadius(pc.Location, computerInfoList[wallIndexMatrice[i, LeftRight.Y]].Location, this.simulationSettings.WirelessRadius))
						{
							pc.NeighboursIndices.Add(wallIndexMatrice[i, LeftRight.Y]);
						}
					}
				}
			}

			// gornja strana
			LeftRight.Y += size + 2;
			if (LeftRight.Y >= 0 && LeftRight.Y < WallBoundaries.Width)
			{
				for (int i = LeftRight.X; i <= (LeftRight.X + size); i++)
				{
					if (i >= 0 && i < WallBoundaries.Height && wallIndexMatrice[i, LeftRight.Y] != -1)
					{
						if (PointIsInRadius(pc.Location, computerInfoList[wallIndexMatrice[i, LeftRight.Y]].Location, this.simulationSettings.WirelessRadius))
						{
							pc.NeighboursIndices.Add(wallIndexMatrice[i, LeftRight.Y]);
						}
					}
				}
			}
			return Convert.ToUInt32(pc.NeighboursIndices.Count)-previousCount;
		}

		/// <summary>
		/// Calculates the neighbourhood for each computer
		/// </summary>
		public uint CalculateNeighbours(Size wallSize)
		{
			int[,] wall = new int[wallSize.Height,wallSize.Width];
			for (int i = 0; i < wallSize.Height; i++)
			{
				for (int j = 0; j < wallSize.Width; j++)
				{
					wall[i, j] = -1;
				}
			}
			
			for (int i = 0; i < computerInfoList.Count; i++)
			{
				// Rows are Y and columns are X. Every Location must lie inside wallSize or this
				// throws. If two computers share a point, only the later index stays in the grid,
				// so the earlier one is never found as anyone's neighbour.
				wall[computerInfoList[i].Location.Y, computerInfoList[i].Location.X] = i;
			}

			Point p = new Point();
			p.X = 0;
			p.Y = 0;
			uint totalNeighbours=0;

			for (int i = 0; i < computerInfoList.Count; i++)
			{
				SimpleComputerInfo pc = computerInfoList[i];
				pc.NeighboursIndices.Clear();
				uint cirCount = 1; //krugova za svaki racunar
				int fill = 3;
				p.X = pc.Location.Y - 1; 
				p.Y = pc.Location.X - 1;
				uint pcount = 0; //suma susednih računara po cirkularnim pravcima
				// Each pass scans one square ring around the computer, starting with the 3x3 ring
				// at Chebyshev distance 1 and growing by 2 cells per side. Rings are scanned
				// outward, so nearer computers tend to come first and survive the cap below.
				// Example: radius 3 gives rings of side 3, 5 and 7, unless MaximumNeighbourCount
				// is reached earlier.
				do
				{
					pcount+=DoCircle(pc, wall, p, wallSize, fill);
					cirCount++;
					fill = fill + 2;
					p.X -= 1;
					p.Y -= 1;
				}
				while ((cirCount <= this.SimulationSettings.WirelessRadius)&& pcount < SimulationSettings.MaximumNeighbourCount);
				// The search stops after the ring that reaches the cap. The complete list
				// therefore holds everything found up to that ring, not every computer within the
				// radius. It can also exceed the cap, because a whole ring is added at once.
				pc.CompleteNeighboursIndices = new List<int>(pc.NeighboursIndices.ToArray()); //kopira listu svih naslednika
				if (pc.NeighboursIndices.Count > SimulationSettings.MaximumNeighbourCount)
				{
					pc.NeighboursIndices.RemoveRange(Convert.ToInt32(SimulationSettings.MaximumNeighbourCount), Convert.ToInt32((pc.NeighboursIndices.Count - SimulationSettings.MaximumNeighbourCount)));
				}
				
				totalNeighbours += Convert.ToUInt32(pc.NeighboursIndices.Count);
			}
			return totalNeighbours;
		}
		/// <summary>
		/// Returns the paintable computer with the given index
		/// </summary>
		/// <param name="index">The index of the paintable computer</param>
		/// <returns>If there no matched PaintableComputers, null. Otherwise the desired computer</returns>
		public PaintableComputerBase GetComputer(int index)
		{
			if ((index < 0) || (index >= computerList.Count))
			{
				return null;
			}
			return computerList[index];
		}

		public void UndoDelete()
		{
			if (listaStanja.Count == 0)
			{
				return;
			}

			List<RadioPacket> copyPackets = new List<RadioPacket>(pendingRadioPackets.ToArray());
			lock (syncRoot)
			{
				computerInfoList.Clear();
				foreach (SimpleComputerInfo s in listaStanja[listaStanja.Count-1].listaDosadasnjihStanjaInfo)
				{
					computerInfoList.Add(s);
				}

				computerList.Clear();
				foreach (PaintableComputerBase pcb in listaStanja[listaStanja.Count-1].listaDosadasnjihStanjaBase)
				{
					computerList.Add(pcb);
				}

				// The oldest snapshot is never removed, so repeated undo keeps restoring it.
				if (listaStanja.Count > 1)
				{
					this.listaStanja.RemoveAt(listaStanja.Count - 1);
				}

				this.CalculateNeighbours(this.info.Environment.wallSize);
				RecreateEnvironment();

				info.computerCount = Convert.ToUInt32(computerInfoList.Count);

				pendingRadioPackets = new Queue<RadioPacket>(copyPackets);
			}
		}

	}
}
