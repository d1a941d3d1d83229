/*
 * Runs the communication core: a manager thread that moves events between the GUI side and worker
 * managers over paired named queues. The worker managers cover discovery, multicast commands,
 * fingerprint checks and per-device commands. The constructor builds every queue, two broadcaster
 * records and the managers, registers which object consumes each queue, and then starts the
 * manager thread running Process. GUI requests arrive through EnqueueIncomingMessage. Results
 * reach NotifyMe, which only sets the wait handle for the queue whose token matched; Process then
 * drains that queue and raises each result on the owning RenmeRelCommClass. Blocking multicast
 * calls, range pings and listen threads run beside this loop and share its flags and events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using DiscoveryMode = XF_CoreCommon.DiscoveryMode;
using XF_CoreShared;
using RenmeRel.Messages;
using XF_CoreMessages;
using static XF_CoreCommon.CommonMsgWrapper;

namespace XF_RenmeRelCommunication
{
	/// <summary>
	/// Overrides NotifyMe from QueueConsumer; the core registers itself as the consumer of every
	/// reply queue it reads.
	/// </summary>
	public class CommunicationCore : QueueConsumer
	{
		/// <summary>
		/// Sizes the listen table, one entry per last-octet value 0 to 255, and the table of taken
		/// addresses in ResolvesIPConflict.
		/// </summary>
		const int NETWRORKLIST_NUMTHREAD = 256;

		/// <summary>
		/// Set true only as the constructor's last step; Create returns null while it is false.
		/// </summary>
		bool bInit;
		/// <summary>
		/// Receives every GUI message through Raise in NotifyToGUI.
		/// </summary>
		RenmeRelCommClass obj;

		/// <summary>
		/// Lock for incomingQueue, taken by EnqueueIncomingMessage and by Process while it tests
		/// and removes items.
		/// </summary>
		Object csIncomingQueueAccess;
		List<GUIEvent> incomingQueue;

		/// <summary>
		/// Set after each enqueue so Process wakes on index 1 of its wait array.
		/// </summary>
		public AutoResetEvent hGUIEvent;
		/// <summary>
		/// Index 0 of Process's wait array; the finalizer sets it to end the manager thread.
		/// </summary>
		public AutoResetEvent hStopEvent;
		/// <summary>
		/// Cleared by each ping worker when it starts and set by the cancel GUI event; the workers
		/// test it before each address.
		/// </summary>
		public Boolean bPingIPStop;
		/// <summary>
		/// Inclusive range, four bytes with index 0 as the first octet, walked octet by octet by
		/// both ping workers; filled from the PING_RANGEIP event.
		/// </summary>
		public Byte[] pingIP_startIP;
		public Byte[] pingIP_stopIP;

		/// <summary>
		/// Runs Manager, which calls Process until hStopEvent is set.
		/// </summary>
		Thread hManager;
		AutoResetEvent hDiscoveryEvent;
		AutoResetEvent hFingerPrintEvent;
		AutoResetEvent hDeviceCmdEvent;
		AutoResetEvent hMulticastCmdEvent;
		/// <summary>
		/// Ends a blocking multicast wait; NotifyMe sets it while bWaitForBlockingReturn is true,
		/// and HandleMulticastCmdEvent sets it for a blocking-call return event.
		/// </summary>
		AutoResetEvent hMulticastCmd_ReturnEvent;

		Thread hPingIPsThread;
		Thread hUnicastPingIPsThread;
		/// <summary>
		/// While true, NotifyMe signals hMulticastCmd_ReturnEvent instead of hMulticastCmdEvent, so
		/// a caller blocked on the manager thread still wakes.
		/// </summary>
		Boolean bWaitForBlockingReturn;
		/// <summary>
		/// Serialises blocking multicast callers so only one owns the flag and the return event at
		/// a time.
		/// </summary>
		Object csBlockingCallAccess = new Object();

		/// <summary>
		/// Each named queue below has a reader and a writer adapter; the core writes the to_bc and
		/// to_fingerprint sides and reads the from sides.
		/// </summary>
		XF_CoreShared.Queue<DiscoverEvent> queue_discovery_to_bc;
		QueueReadAdapter<DiscoverEvent> queue_discovery_to_bc_reader;
		QueueWriteAdapter<DiscoverEvent> queue_discovery_to_bc_writer;

		XF_CoreShared.Queue<DiscoverEvent> queue_discovery_from_bc;
		QueueReadAdapter<DiscoverEvent> queue_discovery_from_bc_reader;
		QueueWriteAdapter<DiscoverEvent> queue_discovery_from_bc_writer;

		XF_CoreShared.Queue<FingerPrintEvent> queue_to_fingerprint;
		QueueReadAdapter<FingerPrintEvent> queue_to_fingerprint_reader;
		QueueWriteAdapter<FingerPrintEvent> queue_to_fingerprint_writer;

		XF_CoreShared.Queue<FingerPrintEvent> queue_from_fingerprint;
		QueueReadAdapter<FingerPrintEvent> queue_from_fingerprint_reader;
		QueueWriteAdapter<FingerPrintEvent> queue_from_fingerprint_writer;

		XF_CoreShared.Queue<MulticastCmdEventMan> queue_multicastcmd_to_bc;
		QueueReadAdapter<MulticastCmdEventMan> queue_multicastcmd_to_bc_reader;
		QueueWriteAdapter<MulticastCmdEventMan> queue_multicastcmd_to_bc_writer;

		XF_CoreShared.Queue<MulticastCmdEventMan> queue_multicastcmd_from_bc;
		QueueReadAdapter<MulticastCmdEventMan> queue_multicastcmd_from_bc_reader;
		QueueWriteAdapter<MulticastCmdEventMan> queue_multicastcmd_from_bc_writer;
		


		/// <summary>
		/// Reads queue_discovery_to_bc and writes queue_discovery_from_bc; it is also a consumer of
		/// both broadcasters' discovery reply queues.
		/// </summary>
		DiscoveryManager discovery_man;

		FingerPrintChecker fingerprint_man;

		MulticastCmdManager multicastcmd_man;

		/// <summary>
		/// Started on CommonDef.MULTICASTGROUP; broadcaster_old is started on MULTICASTGROUP_OLD
		/// only when the GUI asks for the old group.
		/// </summary>
		BroadcasterData broadcaster;

		BroadcasterData broadcaster_old;

		/// <summary>
		/// One record per device handle, created by DEVICECMD_SETUP and removed by
		/// DEVICECMD_DESTROY.
		/// </summary>
		List<DeviceCmdManagerDataMan> devcmdman_list;

		/// <summary>
		/// Devices reported in the current discovery; cleared on each discovery start and sent
		/// whole when discovery ends.
		/// </summary>
		List<DiscoverdDeviceInfoMsgMan> ipdev_list;

		/// <summary>
		/// Servers reported by the fingerprint checker, one entry per six-byte MAC.
		/// </summary>
		List<FingerprintInfoMsg> server_list;

		/// <summary>
		/// Local adapter IP, mask and MAC set by SET_NETWORK_INFO; broadcasting, fingerprinting,
		/// resets, connects and conflict handling all read it.
		/// </summary>
		NetworkInfoMan network_info;

		/// <summary>
		/// Per-thread state for the listen threads, filled by StartAllListenThreads.
		/// </summary>
		NetworkListInfo[] curr_network_table;

		/// <summary>
		/// Manual-reset so one Set wakes every listen thread at once; StartAllListenThreads resets
		/// it before each run.
		/// </summary>
		private ManualResetEvent hListenThreadExit;

		/// <summary>
		/// bUseDHCP, bLockIPChange and manID are copied from the last discovery start and read by
		/// ResolvesIPConflict.
		/// </summary>
		Boolean bUseDHCP;

		Boolean bLockIPChange;

		/// <summary>
		/// Stays -1 until a discovery start sets it.
		/// </summary>
		int manID;

		/// <summary>
		/// Builds everything in dependency order inside a do/while(false) block: a failing step
		/// breaks out and leaves bInit false, so Create drops the object.
		/// </summary>
		public CommunicationCore(RenmeRelCommClass _obj)
		{
			obj = _obj;

			this.bInit = false;

			this.hManager = null;

			this.broadcaster = null;
			this.broadcaster_old = null;

			this.network_info = null;

			this.curr_network_table = null;

			this.devcmdman_list = null;

			this.ipdev_list = null;

			this.queue_discovery_to_bc					= null;
			this.queue_discovery_to_bc_reader			= null;
			this.queue_discovery_to_bc_writer			= null;
			
			this.queue_discovery_from_bc				= null;
			this.queue_discovery_from_bc_reader			= null;
			this.queue_discovery_from_bc_writer			= null;

			this.queue_multicastcmd_to_bc				= null;
			this.queue_multicastcmd_to_bc_reader		= null;
			this.queue_multicastcmd_to_bc_writer		= null;

			this.queue_multicastcmd_from_bc				= null;
			this.queue_multicastcmd_from_bc_reader		= null;
			this.queue_multicastcmd_from_bc_writer		= null;

			this.queue_to_fingerprint					= null;
			this.queue_to_fingerprint_reader			= null;
			this.queue_to_fingerprint_writer			= null;

			this.queue_from_fingerprint					= null;
			this.queue_from_fingerprint_reader			= null;
			this.queue_from_fingerprint_writer			= null;

			this.discovery_man = null;

			this.fingerprint_man = null;

			this.multicastcmd_man = null;

			this.hStopEvent = null;
			this.hGUIEvent = null;
			this.hDiscoveryEvent = null;
			this.hMulticastCmdEvent = null;
			this.hMulticastCmd_ReturnEvent = null;
			this.hFingerPrintEvent = null;
			this.hDeviceCmdEvent = null;

			this.bWaitForBlockingReturn = false;

			this.bUseDHCP = false;
			this.bLockIPChange = false;

			this.bPingIPStop = false;
			this.pingIP_startIP = new Byte[4];
			this.pingIP_stopIP = new Byte[4];

			this.manID = -1;

			this.server_list = new List<FingerprintInfoMsg>();

			do
			{

				this.broadcaster = new BroadcasterData();
				if (this.broadcaster == null)
				{
					break;
				}

				this.broadcaster_old = new BroadcasterData();
				if (this.broadcaster_old == null)
				{
					break;
				}

				this.network_info = new NetworkInfoMan();
				if (this.network_info == null)
				{
					break;
				}

				this.curr_network_table = new NetworkListInfo[NETWRORKLIST_NUMTHREAD];
				if (this.curr_network_table == null)
				{
					break;
				}

				this.incomingQueue = new List<GUIEvent>();
				if (this.incomingQueue == null)
				{
					break;
				}

				this.csIncomingQueueAccess = new object();

				this.devcmdman_list = new List<DeviceCmdManagerDataMan>();
				if (this.devcmdman_list == null)
				{
					break;
				}

				ipdev_list = new List<DiscoverdDeviceInfoMsgMan>();
				if (ipdev_list == null)
				{
					break;
				}

				this.hListenThreadExit = new ManualResetEvent(false);
				if (this.hListenThreadExit == null)
				{
					break;
				}

				this.hStopEvent = new AutoResetEvent(false);
				if (this.hStopEvent == null)
				{
					break;
				}

				this.hDiscoveryEvent = new AutoResetEvent(false);
				if (this.hDiscoveryEvent == null)
				{
					break;
				}

				this.hMulticastCmdEvent = new AutoResetEvent(false);
				if (this.hMulticastCmdEvent == null)
				{
					break;
				}

				this.hMulticastCmd_ReturnEvent = new AutoResetEvent(false);
				if (this.hMulticastCmd_ReturnEvent == null)
				{
					break;
				}

				this.hFingerPrintEvent = new AutoResetEvent(false);
				if (this.hFingerPrintEvent == null)
				{
					break;
				}

				this.hDeviceCmdEvent = new AutoResetEvent(false);
				if (this.hDeviceCmdEvent == null)
				{
					break;
				}

				this.hDeviceCmdEvent = new AutoResetEvent(false);
				if (this.hDeviceCmdEvent == null)
				{
					break;
				}

				this.hGUIEvent = new AutoResetEvent(false);
				if (this.hGUIEvent == null)
				{
					break;
				}

				// Broadcaster queues must exist before the managers, because both managers receive
				// the broadcasters array and are registered on its reply queues.
				if (!this.InitAllocQueueBroadcaster(0, ref this.broadcaster))
				{
					break;
				}

				if (!this.InitAllocQueueBroadcaster(0, ref this.broadcaster_old))
				{
					break;
				}
				// DiscoveryManager and MulticastCmdManager both receive this array with a count of
				// 2.
				BroadcasterData[] broadcasters = new BroadcasterData[2] { broadcaster, broadcaster_old };

				// The delegate clears each DiscoverEvent the queue removes; the other queues pass
				// the matching onRemove method.
				this.queue_discovery_to_bc = new XF_CoreShared.Queue<DiscoverEvent>("CORE.TO.DISCOVER.QUEUE", 
					delegate (DiscoverEvent p) { onRemoveDiscoverData(ref p); });

				if (this.queue_discovery_to_bc == null)
				{
					break;
				}

				this.queue_discovery_to_bc_reader = new QueueReadAdapter<DiscoverEvent>(this.queue_discovery_to_bc);

				if (this.queue_discovery_to_bc_reader == null)
				{
					break;
				}

				this.queue_discovery_to_bc_writer = new QueueWriteAdapter<DiscoverEvent>(this.queue_discovery_to_bc);

				if (this.queue_discovery_to_bc_writer == null)
				{
					break;
				}


				this.queue_discovery_from_bc = new XF_CoreShared.Queue<DiscoverEvent>("DISCOVER.TO.CORE.QUEUE",
					delegate (DiscoverEvent p) { onRemoveDiscoverData(ref p); });

				if (this.queue_discovery_from_bc == null)
				{
					break;
				}

				this.queue_discovery_from_bc_reader = new QueueReadAdapter<DiscoverEvent>(this.queue_discovery_from_bc);

				if (this.queue_discovery_from_bc_reader == null)
				{
					break;
				}

				this.queue_discovery_from_bc_writer = new QueueWriteAdapter<DiscoverEvent>(this.queue_discovery_from_bc);

				if (this.queue_discovery_from_bc_writer == null)
				{
					break;
				}

				// The manager reads core requests from the to_bc queue and writes its results to
				// the from_bc queue.
				this.discovery_man = DiscoveryManager.Create(this.queue_discovery_to_bc_reader, this.queue_discovery_from_bc_writer, broadcasters, 2);
				if (this.discovery_man == null)
				{
					break;
				}

				// Discovery wiring: the manager is notified when either broadcaster posts a reply
				// or the core posts a request. The core is notified when the manager posts a
				// result, which NotifyMe turns into hDiscoveryEvent.
				this.broadcaster.queue_discovery_from_bc.RegisterConsumer(this.discovery_man);
				this.broadcaster_old.queue_discovery_from_bc.RegisterConsumer(this.discovery_man);
				this.queue_discovery_to_bc.RegisterConsumer(this.discovery_man);
				this.queue_discovery_from_bc.RegisterConsumer(this);


				this.queue_multicastcmd_to_bc = new XF_CoreShared.Queue<MulticastCmdEventMan>("CORE.TO.MULTICASTCMD.QUEUE",
					delegate (MulticastCmdEventMan p) { onRemoveMulticastCmdData(ref p); });

				if (this.queue_multicastcmd_to_bc == null)
				{
					break;
				}

				this.queue_multicastcmd_to_bc_reader = new QueueReadAdapter<MulticastCmdEventMan>(this.queue_multicastcmd_to_bc);

				if (this.queue_multicastcmd_to_bc_reader == null)
				{
					break;
				}

				this.queue_multicastcmd_to_bc_writer = new QueueWriteAdapter<MulticastCmdEventMan>(this.queue_multicastcmd_to_bc);

				if (this.queue_multicastcmd_to_bc_writer == null)
				{
					break;
				}

				

				this.queue_multicastcmd_from_bc = new XF_CoreShared.Queue<MulticastCmdEventMan>("MULTICASTCMD.TO.CORE.QUEUE",
					delegate (MulticastCmdEventMan p) { onRemoveMulticastCmdData(ref p); });

				if (this.queue_multicastcmd_from_bc == null)
				{
					break;
				}

				this.queue_multicastcmd_from_bc_reader = new QueueReadAdapter<MulticastCmdEventMan>(this.queue_multicastcmd_from_bc);

				if (this.queue_multicastcmd_from_bc_reader == null)
				{
					break;
				}

				this.queue_multicastcmd_from_bc_writer = new QueueWriteAdapter<MulticastCmdEventMan>(this.queue_multicastcmd_from_bc);

				if (this.queue_multicastcmd_from_bc_writer == null)
				{
					break;
				}

				// Wired like discovery; results end in hMulticastCmdEvent or, during a blocking
				// call, in hMulticastCmd_ReturnEvent.
				this.multicastcmd_man = MulticastCmdManager.Create(this.queue_multicastcmd_to_bc_reader, this.queue_multicastcmd_from_bc_writer, broadcasters, 2);
				if (this.multicastcmd_man == null)
				{
					break;
				}


				this.broadcaster.queue_multicastcmd_from_bc.RegisterConsumer(this.multicastcmd_man);
				this.broadcaster_old.queue_multicastcmd_from_bc.RegisterConsumer(this.multicastcmd_man);
				this.queue_multicastcmd_to_bc.RegisterConsumer(this.multicastcmd_man);
				this.queue_multicastcmd_from_bc.RegisterConsumer(this);

				this.queue_to_fingerprint = new XF_CoreShared.Queue<FingerPrintEvent>("CORE.TO.FINGERPRINT.QUEUE",
					delegate (FingerPrintEvent p) { onRemoveFingerPrintData(ref p); });

				if (this.queue_to_fingerprint == null)
				{
					break;
				}

				this.queue_to_fingerprint_reader = new QueueReadAdapter<FingerPrintEvent>(this.queue_to_fingerprint);

				if (this.queue_to_fingerprint_reader == null)
				{
					break;
				}

				this.queue_to_fingerprint_writer = new QueueWriteAdapter<FingerPrintEvent>(this.queue_to_fingerprint);

				if (this.queue_to_fingerprint_writer == null)
				{
					break;
				}


				this.queue_from_fingerprint = new XF_CoreShared.Queue<FingerPrintEvent>("FINGERPRINT.TO.CORE.QUEUE",
					delegate (FingerPrintEvent p) { onRemoveFingerPrintData(ref p); });

				if (this.queue_from_fingerprint == null)
				{
					break;
				}

				this.queue_from_fingerprint_reader = new QueueReadAdapter<FingerPrintEvent>(this.queue_from_fingerprint);

				if (this.queue_from_fingerprint_reader == null)
				{
					break;
				}

				this.queue_from_fingerprint_writer = new QueueWriteAdapter<FingerPrintEvent>(this.queue_from_fingerprint);

				if (this.queue_from_fingerprint_writer == null)
				{
					break;
				}


				// The fingerprint checker takes no broadcasters; it reads queue_to_fingerprint and
				// writes queue_from_fingerprint.
				this.fingerprint_man = FingerPrintChecker.Create(this.queue_to_fingerprint_reader, this.queue_from_fingerprint_writer);
				if (this.fingerprint_man == null)
				{
					break;
				}

				queue_to_fingerprint.RegisterConsumer(this.fingerprint_man);
				queue_from_fingerprint.RegisterConsumer(this);

				// Started last so Process never waits on a handle or reads a queue that is not yet
				// built; the thread receives this object as its parameter.
				this.hManager = new Thread(new ParameterizedThreadStart(Manager));
				if (this.hManager == null)
				{
					break;
				}
				this.hManager.Start(this);

				this.bInit = true;

			} while (false);
		}

		/// <summary>
		/// Stops the manager thread first and joins it, so Process is no longer waiting on the
		/// handles closed below.
		/// </summary>
		~CommunicationCore()
		{
			if (this.hManager != null)
			{
				this.hStopEvent.Set();

				this.hManager.Join();
				this.hManager = null;
			}


			if (this.hListenThreadExit != null)
			{
				this.hListenThreadExit.Close();
			}
			hListenThreadExit = null;

			if (this.hStopEvent != null)
			{
				this.hStopEvent.Close();
			}
			hStopEvent = null;

			if (this.hGUIEvent != null)
			{
				this.hGUIEvent.Close();
			}
			hGUIEvent = null;

			if (this.hDiscoveryEvent != null)
			{
				this.hDiscoveryEvent.Close();
			}
			this.hDiscoveryEvent = null;


			if (this.hMulticastCmdEvent != null)
			{
				this.hMulticastCmdEvent.Close();
			}
			this.hMulticastCmdEvent = null;

			if (this.hDeviceCmdEvent != null)
			{
				this.hDeviceCmdEvent.Close();
			}
			this.hDeviceCmdEvent = null;

			if (this.hFingerPrintEvent != null)
			{
				this.hFingerPrintEvent.Close();
			}
			this.hFingerPrintEvent = null;

			// Walks from the end because DeleteDeviceCmdManager removes each entry from
			// devcmdman_list.
			int count = this.devcmdman_list.Count;
			for (int j = count - 1; j >= 0; j--)
			{
				this.DeleteDeviceCmdManager(this.devcmdman_list[j].obj.handle_ref);
			}



			// Broadcaster queues are torn down before the core queues whose managers consume them.
			this.FreeQueueBroadcaster(ref this.broadcaster);
			this.FreeQueueBroadcaster(ref this.broadcaster_old);

			// Each writer is disabled before its queue's consumer is unregistered;
			// FreeQueueBroadcaster and DeleteDeviceCmdManager keep the same order.
			if (this.queue_discovery_to_bc_writer != null)
			{
				this.queue_discovery_to_bc_writer.Disable();
			}

			if (this.queue_discovery_to_bc != null)
			{
				this.queue_discovery_to_bc.UnregisterConsumer(this.discovery_man);
			}

			if (this.queue_discovery_from_bc_writer != null)
			{
				this.queue_discovery_from_bc_writer.Disable();
			}

			if (this.queue_discovery_from_bc != null)
			{
				this.queue_discovery_from_bc.UnregisterConsumer(this);
			}
			
			this.discovery_man = null;

			this.queue_discovery_to_bc_reader = null;
			this.queue_discovery_to_bc_writer = null;
			this.queue_discovery_to_bc = null;

			this.queue_discovery_from_bc_reader = null;
			this.queue_discovery_from_bc_writer = null;
			this.queue_discovery_from_bc = null;

			if (this.queue_multicastcmd_to_bc_writer != null)
			{
				this.queue_multicastcmd_to_bc_writer.Disable();
			}

			if (this.queue_multicastcmd_to_bc != null)
			{
				this.queue_multicastcmd_to_bc.UnregisterConsumer(this.multicastcmd_man);
			}

			if (this.queue_multicastcmd_from_bc_writer != null)
			{
				this.queue_multicastcmd_from_bc_writer.Disable();
			}

			if (this.queue_multicastcmd_from_bc != null)
			{
				this.queue_multicastcmd_from_bc.UnregisterConsumer(this);
			}

			
			this.multicastcmd_man = null;

			this.queue_multicastcmd_to_bc_reader = null;
			this.queue_multicastcmd_to_bc_writer = null;
			this.queue_multicastcmd_to_bc = null;

			this.queue_multicastcmd_from_bc_reader = null;
			this.queue_multicastcmd_from_bc_writer = null;
			this.queue_multicastcmd_from_bc = null;


			if (this.queue_to_fingerprint_writer != null)
			{
				this.queue_to_fingerprint_writer.Disable();
			}

			if (this.queue_to_fingerprint != null)
			{
				this.queue_to_fingerprint.UnregisterConsumer(this.fingerprint_man);
			}



			if (this.queue_from_fingerprint_writer != null)
			{
				this.queue_from_fingerprint_writer.Disable();
			}

			if (this.queue_from_fingerprint != null)
			{
				this.queue_from_fingerprint.UnregisterConsumer(this);
			}




			this.fingerprint_man = null;

			this.queue_to_fingerprint_reader = null;
			this.queue_to_fingerprint_writer = null;
			this.queue_to_fingerprint = null;

			this.queue_from_fingerprint_reader = null;
			this.queue_from_fingerprint_writer = null;
			this.queue_from_fingerprint = null;

			this.incomingQueue = null;
			this.csIncomingQueueAccess = null;
		}

		/// <summary>
		/// Use instead of new: returns null when any constructor step failed, since a constructor
		/// cannot report failure.
		/// </summary>
		public static CommunicationCore Create(RenmeRelCommClass obj)
		{
			bool success = false;

			CommunicationCore core = null;

			core = new CommunicationCore(obj);
			if (core != null)
			{
				success = core.bInit;
			}

			if (!success && core != null)
			{
				core = null;
			}

			return core;
		}

		/// <summary>
		/// Builds a queue pair for one device handle, creates a DeviceCmdManager on it, wires the
		/// consumers and adds the record; returns false when a step fails, having added nothing.
		/// Every device gets the same queue names. Any name match in NotifyMe sets the one
		/// hDeviceCmdEvent, and Process then drains every device's reply queue.
		/// </summary>
		private bool CreateDeviceCmdManager(IntPtr handle)
		{
			bool success = false;

			DeviceCmdManagerDataMan dev = new DeviceCmdManagerDataMan();

			do
			{
				dev.queue_to_cmdman = new XF_CoreShared.Queue<DeviceCmdEventMan>("CORE.TO.DEVICECMD.QUEUE",
					delegate (DeviceCmdEventMan p) { onRemoveDeviceCmdData(ref p); });

				if (dev.queue_to_cmdman == null)
				{
					break;
				}

				dev.queue_to_cmdman_reader = new QueueReadAdapter<DeviceCmdEventMan>(dev.queue_to_cmdman);

				if (dev.queue_to_cmdman_reader == null)
				{
					break;
				}

				dev.queue_to_cmdman_writer = new QueueWriteAdapter<DeviceCmdEventMan>(dev.queue_to_cmdman);

				if (dev.queue_to_cmdman_writer == null)
				{
					break;
				}

				dev.queue_from_cmdman = new XF_CoreShared.Queue<DeviceCmdEventMan>("DEVICECMD.TO.CORE.QUEUE",
					delegate (DeviceCmdEventMan p) { onRemoveDeviceCmdData(ref p); });

				if (dev.queue_from_cmdman == null)
				{
					break;
				}

				dev.queue_from_cmdman_reader = new QueueReadAdapter<DeviceCmdEventMan>(dev.queue_from_cmdman);

				if (dev.queue_from_cmdman_reader == null)
				{
					break;
				}

				dev.queue_from_cmdman_writer = new QueueWriteAdapter<DeviceCmdEventMan>(dev.queue_from_cmdman);

				if (dev.queue_from_cmdman_writer == null)
				{
					break;
				}

				dev.obj = DeviceCmdManager.Create(handle, dev.queue_to_cmdman_reader, dev.queue_from_cmdman_writer);
				if (dev.obj == null)
				{
					break;
				}

				dev.queue_to_cmdman.RegisterConsumer(dev.obj);
				dev.queue_from_cmdman.RegisterConsumer(this);

				devcmdman_list.Add(dev);

				success = true;

			} while (false);
				
			return success;
		}

		/// <summary>
		/// Tears down the first record whose manager currently holds handle, does nothing for an
		/// unknown handle, and always returns true. The break right after Remove leaves the foreach
		/// before the changed list is enumerated again.
		/// </summary>
		private bool DeleteDeviceCmdManager(IntPtr handle)
		{
			foreach (DeviceCmdManagerDataMan tmp in this.devcmdman_list)
			{
				if (tmp.obj.handle_ref == handle)
				{
					if (tmp.queue_to_cmdman_writer != null)
					{
						tmp.queue_to_cmdman_writer.Disable();
					}

					if (tmp.queue_to_cmdman != null)
					{
						tmp.queue_to_cmdman.UnregisterConsumer(tmp.obj);
					}
					
					if (tmp.queue_from_cmdman_writer != null)
					{
						tmp.queue_from_cmdman_writer.Disable();
					}

					if (tmp.queue_from_cmdman != null)
					{
						tmp.queue_from_cmdman.UnregisterConsumer(this);
					}

					tmp.obj = null;

					tmp.queue_to_cmdman_reader = null;
					tmp.queue_to_cmdman_writer = null;
					tmp.queue_to_cmdman = null;

					tmp.queue_from_cmdman_reader = null;
					tmp.queue_from_cmdman_writer = null;
					tmp.queue_from_cmdman = null;

					this.devcmdman_list.Remove(tmp);

					break;
				}

			}

			return true;
		}

		/// <summary>
		/// Creates four MulticastMsgMan queues for one broadcaster, named with idx, plus its event
		/// and BroadCaster object. Example: idx 0 gives DISCOVER.TO.BROADCASTER_0.QUEUE. The
		/// BroadCaster reads both to-queues and writes both from-queues. It is registered only on
		/// the to-queues; the constructor registers the managers on the from-queues.
		/// </summary>
		bool InitAllocQueueBroadcaster(int idx, ref BroadcasterData bcdata)
		{
			bool success = false;

			String token = String.Format("DISCOVER.TO.BROADCASTER_{0}.QUEUE", idx);

			do
			{
				bcdata.queue_discovery_to_bc = new XF_CoreShared.Queue<MulticastMsgMan>(token,
					delegate (MulticastMsgMan p) { onRemoveBroadcasterData(ref p); });

				if (bcdata.queue_discovery_to_bc == null)
				{
					break;
				}

				bcdata.queue_discovery_to_bc_reader = new QueueReadAdapter<MulticastMsgMan>(bcdata.queue_discovery_to_bc);

				if (bcdata.queue_discovery_to_bc_reader == null)
				{
					break;
				}

				bcdata.queue_discovery_to_bc_writer = new QueueWriteAdapter<MulticastMsgMan>(bcdata.queue_discovery_to_bc);

				if (bcdata.queue_discovery_to_bc_writer == null)
				{
					break;
				}

				token = String.Format("DISCOVER.FROM.BROADCASTER_{0}.QUEUE", idx);

				bcdata.queue_discovery_from_bc = new XF_CoreShared.Queue<MulticastMsgMan>(token,
					delegate (MulticastMsgMan p) { onRemoveBroadcasterData(ref p); });

				if (bcdata.queue_discovery_from_bc == null)
				{
					break;
				}

				bcdata.queue_discovery_from_bc_reader = new QueueReadAdapter<MulticastMsgMan>(bcdata.queue_discovery_from_bc);

				if (bcdata.queue_discovery_from_bc_reader == null)
				{
					break;
				}

				bcdata.queue_discovery_from_bc_writer = new QueueWriteAdapter<MulticastMsgMan>(bcdata.queue_discovery_from_bc);

				if (bcdata.queue_discovery_from_bc_writer == null)
				{
					break;
				}

				token = String.Format("MULTICASTCMD.TO.BROADCASTER_{0}.QUEUE", idx);

				bcdata.queue_multicastcmd_to_bc = new XF_CoreShared.Queue<MulticastMsgMan>(token,
						delegate (MulticastMsgMan p) { onRemoveBroadcasterData(ref p); });

				if (bcdata.queue_multicastcmd_to_bc == null)
				{
					break;
				}

				bcdata.queue_multicastcmd_to_bc_reader = new QueueReadAdapter<MulticastMsgMan>(bcdata.queue_multicastcmd_to_bc);

				if (bcdata.queue_multicastcmd_to_bc_reader == null)
				{
					break;
				}

				bcdata.queue_multicastcmd_to_bc_writer = new QueueWriteAdapter<MulticastMsgMan>(bcdata.queue_multicastcmd_to_bc);

				if (bcdata.queue_multicastcmd_to_bc_writer == null)
				{
					break;
				}

				token = String.Format("MULTICASTCMD.FROM.BROADCASTER_{0}.QUEUE", idx);

				bcdata.queue_multicastcmd_from_bc = new XF_CoreShared.Queue<MulticastMsgMan>(token,
						delegate (MulticastMsgMan p) { onRemoveBroadcasterData(ref p); });

				if (bcdata.queue_multicastcmd_from_bc == null)
				{
					break;
				}

				bcdata.queue_multicastcmd_from_bc_reader = new QueueReadAdapter<MulticastMsgMan>(bcdata.queue_multicastcmd_from_bc);

				if (bcdata.queue_multicastcmd_from_bc_reader == null)
				{
					break;
				}

				bcdata.queue_multicastcmd_from_bc_writer = new QueueWriteAdapter<MulticastMsgMan>(bcdata.queue_multicastcmd_from_bc);

				if (bcdata.queue_multicastcmd_from_bc_writer == null)
				{
					break;
				}

				bcdata.hEvent = new AutoResetEvent(false);

				if (bcdata.hEvent == null)
				{
					break;
				}

				//create broadcaster obj
				bcdata.obj = BroadCaster.Create(bcdata.queue_discovery_to_bc_reader, bcdata.queue_discovery_from_bc_writer,
					bcdata.queue_multicastcmd_to_bc_reader, bcdata.queue_multicastcmd_from_bc_writer);
				if (bcdata.obj == null)
				{
					break;
				}

				bcdata.queue_discovery_to_bc.RegisterConsumer(bcdata.obj);
				bcdata.queue_multicastcmd_to_bc.RegisterConsumer(bcdata.obj);

				success = true;

			} while (false);
			
			return success;
		}




		/// <summary>
		/// Undoes InitAllocQueueBroadcaster member by member, skipping null members; always returns
		/// true.
		/// </summary>
		bool FreeQueueBroadcaster(ref BroadcasterData bcdata)
		{
			if (bcdata.queue_discovery_to_bc_writer != null)
			{
				bcdata.queue_discovery_to_bc_writer.Disable();
			}

			if (bcdata.queue_discovery_to_bc != null)
			{
				bcdata.queue_discovery_to_bc.UnregisterConsumer(bcdata.obj);
			}
			
			if (bcdata.queue_discovery_from_bc_writer != null)
			{
				bcdata.queue_discovery_from_bc_writer.Disable();
			}

			if (bcdata.queue_discovery_from_bc != null)
			{
				bcdata.queue_discovery_from_bc.UnregisterConsumer(this);
			}


			bcdata.queue_discovery_to_bc_reader = null;
			bcdata.queue_discovery_to_bc_writer = null;
			bcdata.queue_discovery_to_bc = null;

			bcdata.queue_discovery_from_bc_reader = null;
			bcdata.queue_discovery_from_bc_writer = null;
			bcdata.queue_discovery_from_bc = null;

			if (bcdata.queue_multicastcmd_to_bc_writer != null)
			{
				bcdata.queue_multicastcmd_to_bc_writer.Disable();
			}

			if (bcdata.queue_multicastcmd_to_bc != null)
			{
				bcdata.queue_multicastcmd_to_bc.UnregisterConsumer(bcdata.obj);
			}
			
			if (bcdata.queue_multicastcmd_from_bc_writer != null)
			{
				bcdata.queue_multicastcmd_from_bc_writer.Disable();
			}

			if (bcdata.queue_multicastcmd_from_bc != null)
			{
				bcdata.queue_multicastcmd_from_bc.UnregisterConsumer(this);
			}


			bcdata.queue_multicastcmd_to_bc_reader = null;
			bcdata.queue_multicastcmd_to_bc_writer = null;
			bcdata.queue_multicastcmd_to_bc = null;

			bcdata.queue_multicastcmd_from_bc_reader = null;
			bcdata.queue_multicastcmd_from_bc_writer = null;
			bcdata.queue_multicastcmd_from_bc = null;


			if (bcdata.hEvent != null)
			{
				bcdata.hEvent.Close();
			}
			bcdata.hEvent = null;


			bcdata.obj = null;
			
			return true;
		}



		/// <summary>
		/// Wraps a GUI blocking message as a DEVICECMD blocking call for that device's manager and
		/// returns without waiting.
		/// </summary>
		void EnqueueDevCmd(DeviceCmdManagerDataMan dev, BlockingMsgMan msg)
		{
			DeviceCmdEventMan evt = new DeviceCmdEventMan();

			evt.type = DeviceCmdEventType.DEVICECMD_TYPE_BLOCKING_CALL;
			evt.blkmsg.Copy(msg);

			dev.queue_to_cmdman_writer.Push(evt);
		}

		/// <summary>
		/// Builds a connect request: destination, port, attempts and flags come from the GUI, the
		/// source IP from network_info. href is the manager's current handle, so an earlier
		/// DEVICECMD_SWITCH is reflected. Copies 4 IP bytes and 5 ret_info bytes; shorter arrays
		/// make Array.Copy throw.
		/// </summary>
		void Connect_toIP(DeviceCmdManagerDataMan dev, ConnectionInfoMan info)
		{
			DeviceCmdEventMan evt = new DeviceCmdEventMan();

			evt.type = DeviceCmdEventType.DEVICECMD_TYPE_CONNECTTO_IP;

			Array.Copy(info.dstIP, evt.connectInfo.dstIP, 4);

			Array.Copy(this.network_info.IP, evt.connectInfo.srcIP, 4);

			evt.connectInfo.href = dev.obj.handle_ref;

			evt.connectInfo.port = info.port;
			evt.connectInfo.nAttempt = info.nAttempt;
			
			evt.connectInfo.SN = info.SN;

			evt.connectInfo.isNew = info.isNew;
			evt.connectInfo.sm_opcode = info.sm_opcode;
			evt.connectInfo.bResetTCP = info.bResetTCP;
			evt.connectInfo.bDisconnectFirst = info.bDisconnectFirst;
			
			Array.Copy(info.ret_info, evt.connectInfo.ret_info, 5);

			dev.queue_to_cmdman_writer.Push(evt);
		}

		/// <summary>
		/// Starts the main broadcaster and, only if bUseOldMulticastGroup, the old one. Returns
		/// true when the main one started and the old one is either off or also started. If the
		/// main start fails, the old one is left disabled and never started.
		/// </summary>
		bool StartBroadcasters(Byte[] ip, Boolean bUseOldMulticastGroup)
		{
			this.broadcaster.bEnable = false;
			this.broadcaster_old.bEnable = false;

			this.broadcaster.bEnable = true;
			if (this.broadcaster.obj.Start(ip, CommonDef.MULTICASTGROUP))
			{
				this.broadcaster_old.bEnable = bUseOldMulticastGroup;
				if (!this.broadcaster_old.bEnable || this.broadcaster_old.obj.Start(ip, CommonDef.MULTICASTGROUP_OLD))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stops both broadcasters whatever their bEnable flags.
		/// </summary>
		bool StopBroadcasters()
		{
			this.broadcaster.obj.Stop();
			this.broadcaster_old.obj.Stop();

			return true;
		}




		/// <summary>
		/// Removal callbacks passed to the queues at construction; each clears the removed event
		/// with its own type's Clear method.
		/// </summary>
		void onRemoveDiscoverData(ref DiscoverEvent e)
		{
			DiscoverEvent.ClearDiscoverEvent(ref e);
		}

		void onRemoveFingerPrintData(ref FingerPrintEvent e)
		{
			FingerPrintEvent.ClearFingerPrintEvent(ref e);
		}

		void onRemoveMulticastCmdData(ref MulticastCmdEventMan e)
		{
			MulticastCmdEventMan.ClearMulticastCmdEvent(ref e);
		}

		void onRemoveBroadcasterData(ref AtomicMsgMan e)
		{
			AtomicMsgMan.ClearAtomicMsg(ref e);
		}

		void onRemoveBroadcasterData(ref MulticastMsgMan e)
		{
			MulticastMsgMan.ClearMulticastMsg(ref e);
		}

		void onRemoveDeviceCmdData(ref DeviceCmdEventMan e)
		{
			DeviceCmdEventMan.ClearDeviceCmdEvent(ref e);
		}

		/// <summary>
		/// Worker for PING_RANGEIP: pings each address in the inclusive range, each octet looping
		/// over its own span. It reports replies and progress to the GUI as PING_IP events. It runs
		/// alongside UnicastPingIPsManager and shares bPingIPStop and the range arrays with it.
		/// </summary>
		void PingIPsManager(Object pParam)
		{

			CommunicationCore core = (CommunicationCore)pParam;

			if (core == null)
			{
				return;
			}

			int tot = (core.pingIP_stopIP[0] - core.pingIP_startIP[0] + 1) * (core.pingIP_stopIP[1] - core.pingIP_startIP[1] + 1) * (core.pingIP_stopIP[2] - core.pingIP_startIP[2] + 1) * (core.pingIP_stopIP[3] - core.pingIP_startIP[3] + 1);

			int done = 0;

			Double oldProgressValue = 0;

			core.bPingIPStop = false;

			

			for (int a = core.pingIP_startIP[0]; a <= core.pingIP_stopIP[0]; a++)
			{
				for (int b = core.pingIP_startIP[1]; b <= core.pingIP_stopIP[1]; b++)
				{
					for (int c = core.pingIP_startIP[2]; c <= core.pingIP_stopIP[2]; c++)
					{
						for (int d = core.pingIP_startIP[3]; d <= core.pingIP_stopIP[3]; d++)
						{

							if (core.bPingIPStop)
							{
								break;
							}

							// Progress is taken before done is incremented, so the first address
							// reports 0 and the last (tot-1)/tot; the closing event sends 1.0.
							Double progressValue = ((Double)done / (Double)tot);

							String s = String.Format("{0}.{1}.{2}.{3}", a, b, c, d);

							// Up to two tries per address with a 100 ms sleep after each failure;
							// a reply sends a PING_IP event carrying the address and stops the
							// retries.
							var t = 2;
							for (int resend = 0; resend < t; resend++)
							{
								if (NativeCommunication.PingIP(s))
								{
									GUIEvent ethernet_scan_complete = new GUIEvent();
									ethernet_scan_complete.type = GUIEventType.GUIEVENT_TYPE_PING_IP;
									ethernet_scan_complete.pingip.waitbarvalue = progressValue;
									ethernet_scan_complete.pingip.currIP[0] = (Byte)a;
									ethernet_scan_complete.pingip.currIP[1] = (Byte)b;
									ethernet_scan_complete.pingip.currIP[2] = (Byte)c;
									ethernet_scan_complete.pingip.currIP[3] = (Byte)d;

									core.NotifyToGUI(ref ethernet_scan_complete);
									break;
								}
								else
								{
									Thread.Sleep(100);
								}
							}

							done++;

							// Sent for the first address and whenever the fraction moved by more
							// than 0.0001. Example: with tot 254 each step is about 0.0039, so
							// every address reports. With tot 65536 a step is about 0.000015, so
							// about every seventh address reports.
							if ((done == 1) || (Math.Abs(progressValue - oldProgressValue) > 0.0001))
							{
								oldProgressValue = progressValue;

								GUIEvent ethernet_scan_complete = new GUIEvent();
								ethernet_scan_complete.type = GUIEventType.GUIEVENT_TYPE_PING_IP;
								ethernet_scan_complete.pingip.waitbarvalue = progressValue;

								core.NotifyToGUI(ref ethernet_scan_complete);
							}
						}
					}
				}
			}

			// Sent after the loops end, cancelled or not, with the value 1.0.
			GUIEvent ethernet_scan_complete2 = new GUIEvent();
			ethernet_scan_complete2.type = GUIEventType.GUIEVENT_TYPE_PING_IP;
			ethernet_scan_complete2.pingip.waitbarvalue = 1.0;
			core.NotifyToGUI(ref ethernet_scan_complete2);
		}

		/// <summary>
		/// Thread entry for hManager; the parameter is this object, passed by Start in the
		/// constructor.
		/// </summary>
		void Manager(Object pParam)
		{
			CommunicationCore core = (CommunicationCore)pParam;
			if (core == null)
			{
				return;
			}

			core.Process();
		}

		/// <summary>
		/// Second PING_RANGEIP worker. It sends a WhoIsThere packet to each address as a blocking
		/// unicast through the multicast command queue and reports addresses whose reply succeeds.
		/// Progress works as in PingIPsManager.
		/// </summary>
		void UnicastPingIPsManager(Object pParam)
		{

			CommunicationCore core = (CommunicationCore)pParam;

			if (core == null)
			{
				return;
			}

			int tot = (core.pingIP_stopIP[0] - core.pingIP_startIP[0] + 1) * (core.pingIP_stopIP[1] - core.pingIP_startIP[1] + 1) * (core.pingIP_stopIP[2] - core.pingIP_startIP[2] + 1) * (core.pingIP_stopIP[3] - core.pingIP_startIP[3] + 1);

			int done = 0;

			Double oldProgressValue = 0;

			core.bPingIPStop = false;

			for (int a = core.pingIP_startIP[0]; a <= core.pingIP_stopIP[0]; a++)
			{
				for (int b = core.pingIP_startIP[1]; b <= core.pingIP_stopIP[1]; b++)
				{
					for (int c = core.pingIP_startIP[2]; c <= core.pingIP_stopIP[2]; c++)
					{
						for (int d = core.pingIP_startIP[3]; d <= core.pingIP_stopIP[3]; d++)
						{
							if (core.bPingIPStop)
							{
								break;
							}

							Double progressValue = ((Double)done / (Double)tot);

							byte[] packetData = null;
							int packetSize = 0;
							int type = 0;

							// The factory fills packetData, its length and type; when no packet
							// comes back, the address is skipped but still counts toward progress.
							MsgFactoryWrap.Create_WhoIsThere(out packetData, ref packetSize, ref type);
							if ((packetData != null) && (packetSize != 0))
							{

								Byte[] IP = new byte[4] { (byte)a, (byte)b, (byte)c, (byte)d };
								uint dstIP = 0;

								// BitConverter reads the bytes in machine order, so the uint's
								// bytes in memory stay a,b,c,d; every address held as a uint in
								// this class uses the same conversion.
								dstIP = BitConverter.ToUInt32(IP, 0);

								MulticastCmdEventMan evt = new MulticastCmdEventMan();

								evt.type = MulticastCmdEventType.MULTICASTCMD_TYPE_BLOCKING_CALL;

								evt.blockmsg.sndmsg.msg.data = packetData;
								evt.blockmsg.sndmsg.msg.len = packetSize;

								evt.blockmsg.sndmsg.timeout = 500;
								evt.blockmsg.sndmsg.unicast_addr = dstIP;
								evt.blockmsg.sndmsg.protocol_type = ProtocolTypeMan.Standard;

								// Reply buffer length is the header size plus the type value from
								// the factory plus one.
								evt.blockmsg.rcvmsg.msg.len = CommonDef.SIZEOFHEADER + type + 1;
								evt.blockmsg.rcvmsg.msg.data = new byte[evt.blockmsg.rcvmsg.msg.len];
								Array.Clear(evt.blockmsg.rcvmsg.msg.data, 0, (int)evt.blockmsg.rcvmsg.msg.len);

								// This runs on its own thread and shares the flag and return
								// event with SendAndRcvMulticastMsg; csBlockingCallAccess lets
								// only one of them wait at a time.
								Monitor.Enter(this.csBlockingCallAccess);
								bWaitForBlockingReturn = true;
								hMulticastCmd_ReturnEvent.Reset();


								queue_multicastcmd_to_bc_writer.Push(evt);

								bool tmpbool = false;
								while (!tmpbool)
								{
									// Waits up to 500 ms per round. A signal whose reply lacks
									// Addresses.PC_ADDRESS in byte 0 is ignored and the wait
									// repeats; only a matching reply or a timeout ends the loop.
									// The flag is cleared after the first round, so later signals
									// come through HandleMulticastCmdEvent.
									int rv = WaitHandle.WaitAny(new WaitHandle[] { hMulticastCmd_ReturnEvent }, (int)evt.blockmsg.sndmsg.timeout);
									bWaitForBlockingReturn = false;
									if (rv == 0)
									{
										if (evt.blockmsg.rcvmsg.msg.data[0] == Addresses.PC_ADDRESS)
										{
											tmpbool = true;

											// Only a reply whose err equals ErrorLog.Success is
											// reported as a found address.
											if (evt.blockmsg.rcvmsg.err == (int)ErrorLog.Success)
											{
												GUIEvent ethernet_scan_complete = new GUIEvent();
												ethernet_scan_complete.type = GUIEventType.GUIEVENT_TYPE_PING_IP;
												ethernet_scan_complete.pingip.waitbarvalue = progressValue;
												ethernet_scan_complete.pingip.currIP[0] = (Byte)a;
												ethernet_scan_complete.pingip.currIP[1] = (Byte)b;
												ethernet_scan_complete.pingip.currIP[2] = (Byte)c;
												ethernet_scan_complete.pingip.currIP[3] = (Byte)d;

												core.NotifyToGUI(ref ethernet_scan_complete);
											}

										}
									}
									else
									{
										tmpbool = true;
									}
								}
								// Released after each address, so SendAndRcvMulticastMsg on the
								// manager thread can take the lock between probes.
								Monitor.Exit(this.csBlockingCallAccess);
							}


							done++;

							if ((done == 1) || (Math.Abs(progressValue - oldProgressValue) > 0.0001))
							{
								oldProgressValue = progressValue;

								GUIEvent ethernet_scan_complete = new GUIEvent();
								ethernet_scan_complete.type = GUIEventType.GUIEVENT_TYPE_PING_IP;
								ethernet_scan_complete.pingip.waitbarvalue = progressValue;

								core.NotifyToGUI(ref ethernet_scan_complete);
							}



						}
					}
				}
			}



			GUIEvent ethernet_scan_complete2 = new GUIEvent();
			ethernet_scan_complete2.type = GUIEventType.GUIEVENT_TYPE_PING_IP;
			ethernet_scan_complete2.pingip.waitbarvalue = 1.0;
			
			core.NotifyToGUI(ref ethernet_scan_complete2);
		}





		/// <summary>
		/// Event loop of the manager thread. WaitAny reports the lowest signalled index, so
		/// hStopEvent at index 0 wins over pending work, and the other auto-reset handles stay set
		/// for later rounds. The 100 ms timeout returns WaitHandle.WaitTimeout, which matches no
		/// branch, and the loop waits again. Drain loops test hStopEvent after each item. Always
		/// returns false.
		/// </summary>
		bool Process()
		{
			WaitHandle[] waitHandles = new WaitHandle[] { hStopEvent, hGUIEvent, 
				hDiscoveryEvent, hMulticastCmdEvent, hFingerPrintEvent, 
				hDeviceCmdEvent};

			const Int32 PERIOD_MS = 100;

			int rv = 0;

			bool bexit = false;

			while (!bexit)
			{

				rv = WaitHandle.WaitAny(waitHandles, PERIOD_MS);
				if (rv == 0)
				{
					bexit = true;
					break;
				}
				else if (rv == 1)
				{
					//GUI REQ
					Monitor.Enter(this.csIncomingQueueAccess);
					// The lock is held only to test and remove the head item and is released
					// during HandleGUIEvent, so EnqueueIncomingMessage can add meanwhile. On stop
					// it is re-entered before breaking so the Exit below stays balanced.
					while (this.incomingQueue.Count != 0)
					{
						GUIEvent evt = this.incomingQueue[0];
						this.incomingQueue.RemoveAt(0);

						Monitor.Exit(this.csIncomingQueueAccess);
						this.HandleGUIEvent(ref evt);
						GUIEvent.ClearGUIEvent(ref evt);

						if (this.hStopEvent.WaitOne(0))
						{
							bexit = true;
							Monitor.Enter(this.csIncomingQueueAccess);
							break;
						}

						Monitor.Enter(this.csIncomingQueueAccess);

					}
					Monitor.Exit(this.csIncomingQueueAccess);
				}
				else if (rv == 2)
				{
					//DISCOVERY
					while (!this.queue_discovery_from_bc_reader.IsEmpty())
					{

						DiscoverEvent evt = null;
						// A failed Pop just returns to the emptiness test; every popped event is
						// cleared after handling.
						if (this.queue_discovery_from_bc_reader.Pop(out evt))
						{
							this.HandleDiscoverEvent(ref evt);
							DiscoverEvent.ClearDiscoverEvent(ref evt);
						}

						if (hStopEvent.WaitOne(0))
						{
							bexit = true;
							break;
						}

					}

				}
				else if (rv == 3)
				{
					//MULTICAST COMMANDS
					while (!this.queue_multicastcmd_from_bc_reader.IsEmpty())
					{

						MulticastCmdEventMan evt = null;
						if (this.queue_multicastcmd_from_bc_reader.Pop(out evt))
						{
							this.HandleMulticastCmdEvent(ref evt);
							MulticastCmdEventMan.ClearMulticastCmdEvent(ref evt);
						}

						if (hStopEvent.WaitOne(0))
						{
							bexit = true;
							break;
						}

					}

				}
				else if (rv == 4)
				{
					//FINGERPRINT
					while (!this.queue_from_fingerprint_reader.IsEmpty())
					{
						FingerPrintEvent evt = null;
						if (this.queue_from_fingerprint_reader.Pop(out evt))
						{
							this.HandleFingerPrintEvent(ref evt);
							FingerPrintEvent.ClearFingerPrintEvent(ref evt);
						}

						if (hStopEvent.WaitOne(0))
						{
							bexit = true;
							break;
						}

					}
				}
				else if (rv == 5)
				{
					//DEVICE CMD
					foreach (DeviceCmdManagerDataMan tmp in this.devcmdman_list)
					{
						// Counts events drained from one device in this round; more than one is
						// logged with the device handle. As a Byte the count wraps after 255.
						Byte numdiver = 0;
						while (!tmp.queue_from_cmdman_reader.IsEmpty())
						{
							numdiver++;
							DeviceCmdEventMan evt = null;
							if (tmp.queue_from_cmdman_reader.Pop(out evt))
							{
								this.HandleDeviceCmdEvent(tmp, ref evt);
								DeviceCmdEventMan.ClearDeviceCmdEvent(ref evt);
							}

							if (hStopEvent.WaitOne(0))
							{
								bexit = true;
								break;
							}

						}
						if (numdiver > 1)
						{
							LogManager.Instance.Log(0, tmp.obj.handle_ref.ToInt32(), numdiver, 0, 0, null, 0, null, null, null);

							String tmpOut = String.Format("\n----------COUNT {0}", numdiver);
							LogManager.Instance.OutDebugString(tmpOut, false);
						}
					}
				}

			}




			return false;
		}

		/// <summary>
		/// Turns discovery results into GUI text and list updates. Found devices accumulate in
		/// ipdev_list until DISCOVERY_ENDED, which resolves conflicts and sends the list. The
		/// blocking-return case is a separate if, tested after the chain above.
		/// </summary>
		private void HandleDiscoverEvent(ref DiscoverEvent evt)
		{
			if (evt.type == DiscoverEventType.DISCOVER_TYPE_DEVICERCV)
			{
				String s = String.Format("Device: {0}.{1}.{2}.{3} SN: {4:x8} FW rev = {5}",
					evt.device.address[0], evt.device.address[1], evt.device.address[2], evt.device.address[3], (uint)evt.device.SN, evt.device.fw_rev);
				NotifyEvent(s);

				ipdev_list.Add(evt.device);
			}
			else if (evt.type == DiscoverEventType.DISCOVER_TYPE_STATERCV)
			{
				String s = String.Format("Discovery State = {0}", evt.discoveryState.state);
				NotifyEvent(s);
			}
			else if (evt.type == DiscoverEventType.DISCOVER_TYPE_DISCOVERY_ENDED)
			{
				String s = String.Format("Discovery Ended");
				NotifyEvent(s);


				// Runs for every mode but FastUDP and FastUDP_noList, before NotifyIPList, so the
				// list sent carries any address it reassigned.
				if (evt.discoveryParam.mode != DiscoveryMode.FastUDP &&
					evt.discoveryParam.mode != DiscoveryMode.FastUDP_noList)
				{
					ResolvesIPConflict();
				}


				NotifyIPList();
			}
			else if (evt.type == DiscoverEventType.DISCOVER_TYPE_START_ACK)
			{
				String s = String.Format("\nStart ACK {0}", evt.ack.bRes);
				NotifyEvent(s);
			}
			else if (evt.type == DiscoverEventType.DISCOVER_TYPE_STOP_ACK)
			{
				String s = String.Format("\nStop ACK {0}", evt.ack.bRes);
				NotifyEvent(s);
			}

			if (evt.type == DiscoverEventType.DISCOVER_TYPE_BLOCKING_CALL_RETURN)
			{
				GUIEvent guievt = new GUIEvent();

				guievt.type = GUIEventType.GUIEVENT_TYPE_MSGRCV;


				guievt.msg.sndmsg.unicast_addr = evt.rcvmsg.unicast_addr;
				guievt.msg.rcvmsg.msg.Copy(evt.rcvmsg.msg);

				this.NotifyToGUI(ref guievt);

				// The reply buffer is cleared once its bytes are copied into the GUI event.
				AtomicMsgMan.ClearAtomicMsg(ref evt.rcvmsg.msg);
			}
		}

		/// <summary>
		/// Sends one CORETX text event per fingerprint result. A detected server is matched on all
		/// six MAC bytes. A match gets its sw_rev and man_id updated, anything else is appended,
		/// and the whole list is then sent.
		/// </summary>
		private void HandleFingerPrintEvent(ref FingerPrintEvent evt)
		{
			GUIEvent guievt = new GUIEvent();
			guievt.type = GUIEventType.GUIEVENT_TYPE_CORETX;

			if (evt.type == FingerPrintEventType.FINGERPRINT_TYPE_SERVER_DETECTED)
			{



				bool bFound = false;
				foreach (FingerprintInfoMsg tmp in this.server_list)
				{
					if (tmp.mac[0] == evt.server.mac[0] &&
						tmp.mac[1] == evt.server.mac[1] &&
						tmp.mac[2] == evt.server.mac[2] &&
						tmp.mac[3] == evt.server.mac[3] &&
						tmp.mac[4] == evt.server.mac[4] &&
						tmp.mac[5] == evt.server.mac[5] )
					{
						tmp.sw_rev = evt.server.sw_rev;
						tmp.man_id = evt.server.man_id;
						bFound = true;
						break;
					}
				}

				if (!bFound)
				{
					this.server_list.Add(evt.server);
				}

				this.NotifyServerList();

				guievt.coreDebugString.stringa = String.Format("---> Another server detected on the network <---");
			}
			else if (evt.type == FingerPrintEventType.FINGERPRINT_TYPE_START_ACK)
			{
				guievt.coreDebugString.stringa = String.Format("Fingerprint Start ACK {0}", evt.ack.bRes);
			}
			else if (evt.type == FingerPrintEventType.FINGERPRINT_TYPE_STOP_ACK)
			{
				guievt.coreDebugString.stringa = String.Format("Fingerprint Stop ACK {0}", evt.ack.bRes);
			}

			this.NotifyToGUI(ref guievt);
		}

		/// <summary>
		/// A blocking-call return still signals hMulticastCmd_ReturnEvent when it arrives here
		/// after the waiter's flag was cleared. An unsolicited reply goes to the GUI as MSGRCV and
		/// its buffer is then cleared.
		/// </summary>
		private void HandleMulticastCmdEvent(ref MulticastCmdEventMan evt)
		{
			if (evt.type == MulticastCmdEventType.MULTICASTCMD_TYPE_BLOCKING_CALL_RETURN)
			{
				hMulticastCmd_ReturnEvent.Set();
			}

			if (evt.type == MulticastCmdEventType.MULTICASTCMD_TYPE_BLOCKING_CALL_UNSOLICITED_RCV)
			{
				GUIEvent guievt = new GUIEvent();

				guievt.type = GUIEventType.GUIEVENT_TYPE_MSGRCV;


				guievt.msg.Copy(evt.blockmsg);

				this.NotifyToGUI(ref guievt);

				AtomicMsgMan.ClearAtomicMsg(ref evt.blockmsg.rcvmsg.msg);
			}
		}

		/// <summary>
		/// Dispatches one GUI request on the manager thread; each branch returns, so one type runs
		/// one branch and unknown types do nothing. Broadcasting, fingerprinting, resets, connects
		/// and conflict handling read network_info, so SET_NETWORK_INFO has to come first. Device
		/// requests for a handle with no manager are dropped silently.
		/// </summary>
		private void HandleGUIEvent(ref GUIEvent evt)
		{
			if (evt.type == GUIEventType.GUIEVENT_TYPE_SET_NETWORK_INFO)
			{
				this.network_info.Copy(evt.network_info);

				return;
			}


			if (evt.type == GUIEventType.GUIEVENT_TYPE_RESET_ALL)
			{
				// Every device manager gets a reset request carrying the local IP and mask.
				foreach (DeviceCmdManagerDataMan tmp in this.devcmdman_list)
				{
					DeviceCmdEventMan devcmdevt = new DeviceCmdEventMan();

					devcmdevt.type = DeviceCmdEventType.DEVICECMD_TYPE_RESETDEVICES;

					Array.Copy(network_info.IP, devcmdevt.restartInfo.srcIP, 4);
					Array.Copy(network_info.Submask, devcmdevt.restartInfo.submask, 4);

					tmp.queue_to_cmdman_writer.Push(devcmdevt);
				}
				return;
			}


			if (evt.type == GUIEventType.GUIEVENT_TYPE_START_BROADCASTERS)
			{
				// Without a valid local IP the broadcasters are not started and the GUI gets a
				// text event instead.
				if (!Utility.IsValidIP(network_info.IP))
				{
					NotifyEvent("No adapter network or IP address is set");
					return;
				}

				StartBroadcasters(network_info.IP, evt.broadcastParam.bOldMultiCastGroup);

				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_STOP_BROADCASTERS)
			{
				StopBroadcasters();

				return;
			}
			


			if (evt.type == GUIEventType.GUIEVENT_TYPE_DISCOVERY_EVENT_START)
			{
				DiscoverEvent discovery_start_event = new DiscoverEvent();
				discovery_start_event.type = DiscoverEventType.DISCOVER_TYPE_START;
				discovery_start_event.discoveryParam.mode = evt.discoveryParam.mode;
				Array.Copy(evt.discoveryParam.data, discovery_start_event.discoveryParam.data, 8);
				// These settings drive ResolvesIPConflict when this discovery ends; the list is
				// cleared so only devices found in this run are checked and sent.
				bUseDHCP = evt.discoveryParam.bUseDHCP;
				bLockIPChange = evt.discoveryParam.bLockIPChange;
				manID = evt.discoveryParam.manID;

				this.ipdev_list.Clear();

				queue_discovery_to_bc_writer.Push(discovery_start_event);

				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_DISCOVERY_EVENT_STOP)
			{
				DiscoverEvent discovery_stop_event = new DiscoverEvent();
				discovery_stop_event.type = DiscoverEventType.DISCOVER_TYPE_STOP;
				discovery_stop_event.discoveryParam.Copy(evt.discoveryParam);

				queue_discovery_to_bc_writer.Push(discovery_stop_event);

				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_CACELPING_RANGEIP)
			{
				// Only raises the flag; each ping worker sees it before its next address.
				this.bPingIPStop = true;
				return;
			}


			if (evt.type == GUIEventType.GUIEVENT_TYPE_PING_RANGEIP)
			{
				Array.Copy(evt.pingip.startIP, this.pingIP_startIP, 4);
				Array.Copy(evt.pingip.stopIP, this.pingIP_stopIP, 4);

				//start iterative ping
				if (this.pingIP_stopIP[0] != 0 || this.pingIP_stopIP[3] != 0 || this.pingIP_stopIP[1] != 0 || this.pingIP_stopIP[2] != 0)
				{
					// Started only when the stop address is not all zeros; the unicast worker
					// below starts in every case.
					this.hPingIPsThread = new Thread(new ParameterizedThreadStart(PingIPsManager));
					this.hPingIPsThread.Start(this);
				}

				//unicast packet
				this.hUnicastPingIPsThread = new Thread(new ParameterizedThreadStart(UnicastPingIPsManager));
				this.hUnicastPingIPsThread.Start(this);



				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_FINGERPRINT_START)
			{
				FingerPrintEvent start_event = new FingerPrintEvent();
				start_event.type = FingerPrintEventType.FINGERPRINT_TYPE_START;

				// IP and MAC come from network_info, and manID, swrev and the UDP flag from the
				// GUI event; the stop branch builds the same payload.
				Array.Copy(network_info.IP, start_event.fingerprintParam.ip, 4);
				Array.Copy(network_info.MAC, start_event.fingerprintParam.mac, 6);

				start_event.fingerprintParam.manID = evt.fingerprintParam.manID;
				start_event.fingerprintParam.swrev = evt.fingerprintParam.swrev;
				start_event.fingerprintParam.bDisableUDP = evt.fingerprintParam.bDisableUDP;

				queue_to_fingerprint_writer.Push(start_event);

				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_FINGERPRINT_STOP)
			{
				FingerPrintEvent stop_event = new FingerPrintEvent();
				stop_event.type = FingerPrintEventType.FINGERPRINT_TYPE_STOP;

				Array.Copy(network_info.IP, stop_event.fingerprintParam.ip, 4);
				Array.Copy(network_info.MAC, stop_event.fingerprintParam.mac, 6);

				stop_event.fingerprintParam.manID = evt.fingerprintParam.manID;
				stop_event.fingerprintParam.swrev = evt.fingerprintParam.swrev;
				stop_event.fingerprintParam.bDisableUDP = evt.fingerprintParam.bDisableUDP;

				queue_to_fingerprint_writer.Push(stop_event);

				return;
			}


			if (evt.type == GUIEventType.GUIEVENT_TYPE_CONNECTTO)
			{
				DeviceCmdManagerDataMan dev = null;

				if (FindDevCmdManager(evt.connectInfo.href, out dev))
				{

					Connect_toIP(dev, evt.connectInfo);
					
				}
				return;
			}
			
			if (evt.type == GUIEventType.GUIEVENT_TYPE_SENDMULTICASTCMD)
			{

				MulticastCmdEventMan multicast_event = new MulticastCmdEventMan();

				multicast_event.type = MulticastCmdEventType.MULTICASTCMD_TYPE_MULTICAST_CMD;

				multicast_event.sndmsg.Copy(evt.msg.sndmsg.msg);

				queue_multicastcmd_to_bc_writer.Push(multicast_event);



				return;
			}


			if (evt.type == GUIEventType.GUIEVENT_TYPE_SENDBLOCKINGMULTICASTCMD)
			{

				// Runs the blocking call on the manager thread itself, so Process handles nothing
				// else until the reply or the timeout; NotifyMe wakes it through
				// hMulticastCmd_ReturnEvent. A non-zero result marks the reply as WaitobjTimeout.
				MulticastCmdEventMan multicast_event = new MulticastCmdEventMan();

				multicast_event.type = MulticastCmdEventType.MULTICASTCMD_TYPE_BLOCKING_CALL;

				multicast_event.blockmsg.sndmsg.msg.data = new byte[evt.msg.sndmsg.msg.len];
				Array.Copy(evt.msg.sndmsg.msg.data, multicast_event.blockmsg.sndmsg.msg.data, evt.msg.sndmsg.msg.len);
				multicast_event.blockmsg.sndmsg.msg.len = evt.msg.sndmsg.msg.len;
				multicast_event.blockmsg.sndmsg.timeout = evt.msg.sndmsg.timeout;
				multicast_event.blockmsg.sndmsg.unicast_addr = evt.msg.sndmsg.unicast_addr;
				multicast_event.blockmsg.sndmsg.protocol_type = evt.msg.sndmsg.protocol_type;

				multicast_event.blockmsg.rcvmsg.msg.len = evt.msg.rcvmsg.msg.len;

				if (SendAndRcvMulticastMsg(ref multicast_event) != 0)
					multicast_event.blockmsg.rcvmsg.err = (int)ErrorLog.WaitobjTimeout;

				// The request event is reused as the answer. It copies rcvmsg.msg.len reply bytes
				// into the GUI's own receive buffer, so the request must carry a buffer at least
				// that long.
				evt.type = GUIEventType.GUIEVENT_TYPE_BLOCKINGMULTICASTCMD_RCV;
				evt.msg.rcvmsg.err = multicast_event.blockmsg.rcvmsg.err;
				evt.msg.rcvmsg.protocol_type = multicast_event.blockmsg.rcvmsg.protocol_type;
				Array.Copy(multicast_event.blockmsg.rcvmsg.msg.data, evt.msg.rcvmsg.msg.data, evt.msg.rcvmsg.msg.len);
				
				this.NotifyToGUI(ref evt);


				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_SENDBLOCKINGCMD)
			{
				DeviceCmdManagerDataMan dev = null;

				if (FindDevCmdManager(evt.msg.sndmsg.href, out dev))
				{
					EnqueueDevCmd(dev, evt.msg);
				}
				return;
			}


			//DEVICECMD_SETUP,
			if (evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_SETUP)
			{
				DeviceCmdManagerDataMan dev = null;

				// A manager is created only when none holds this handle, so repeated setups for
				// one handle are ignored.
				if (!FindDevCmdManager(evt.deviceCmdManInfo.handle, out dev))
				{
					CreateDeviceCmdManager(evt.deviceCmdManInfo.handle);

				}

				return;
			}


			//DEVICECMD_SWITCH,
			if (evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_SWITCH)
			{
				DeviceCmdManagerDataMan dev1 = null;

				bool bRes1 = FindDevCmdManager(evt.deviceCmdManInfo.handle, out dev1);

				DeviceCmdManagerDataMan dev2 = null;

				bool bRes2 = FindDevCmdManager(evt.deviceCmdManInfo.handle2, out dev2);

				// Swaps the handles of two existing managers, so later lookups and connects by
				// either handle reach the other manager; nothing changes unless both are found.
				if (bRes1 && bRes2)
				{
					IntPtr tmp = dev1.obj.handle_ref;

					dev1.obj.handle_ref = dev2.obj.handle_ref;
					dev2.obj.handle_ref = tmp;
				}


				return;
			}


			//DEVICECMD_ENABLEKA,
			//DEVICECMD_DISABLEKA,
			if (
				(evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_ENABLEKA) ||
				(evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_DISABLEKA)
				)
			{
				DeviceCmdManagerDataMan dev = null;

				if (FindDevCmdManager(evt.deviceCmdManInfo.handle, out dev))
				{
					DeviceCmdEventMan ka_evt = new DeviceCmdEventMan();

					if (evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_ENABLEKA)
					{
						ka_evt.type = DeviceCmdEventType.DEVICECMD_TYPE_KA_ENABLE;
					}
					else
					{
						ka_evt.type = DeviceCmdEventType.DEVICECMD_TYPE_KA_DISABLE;
					}

					ka_evt.kaParams.Copy(evt.kaParams);

					dev.queue_to_cmdman_writer.Push(ka_evt);

				}
				return;
			}


			//DEVICECMD_PROPERTIES,
			if (evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_PROPERTIES)
			{
				DeviceCmdManagerDataMan dev = new DeviceCmdManagerDataMan();

				if (FindDevCmdManager(evt.deviceCmdManInfo.handle, out dev))
				{
					DeviceCmdEventMan pp_evt = new DeviceCmdEventMan();

					pp_evt.type = DeviceCmdEventType.DEVICECMD_TYPE_PROPERTIES;

					dev.queue_to_cmdman_writer.Push(pp_evt);
				}

				return;
			}
			

			//GUIEVENT_TYPE_DEVICECMD_KA_MOD
			if (evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_KA_MOD)
			{
				DeviceCmdManagerDataMan dev = null;

				if (FindDevCmdManager(evt.kaParams.hRef, out dev))
				{
					DeviceCmdEventMan devcmdevt = new DeviceCmdEventMan();

					devcmdevt.type = DeviceCmdEventType.DEVICECMD_TYPE_KA_MODIFY;

					devcmdevt.kaParams.Copy(evt.kaParams);

					dev.queue_to_cmdman_writer.Push(devcmdevt);
				}

				return;
			}


			//GUIEVENT_TYPE_DEVICECMD_UPD_MOD,
			if (evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_UPD_MOD)
			{
				DeviceCmdManagerDataMan dev = null;

				if (FindDevCmdManager(evt.updfw.hRef, out dev))
				{
					DeviceCmdEventMan devcmdevt = new DeviceCmdEventMan();

					devcmdevt.type = DeviceCmdEventType.DEVICECMD_TYPE_UPD;

					devcmdevt.updfw.Copy(evt.updfw);

					dev.queue_to_cmdman_writer.Push(devcmdevt);
				}

				return;
			}
			

			//	GUIEVENT_TYPE_DEVICECMD_DESTROY,

			if (evt.type == GUIEventType.GUIEVENT_TYPE_DEVICECMD_DESTROY)
			{
				DeleteDeviceCmdManager(evt.deviceCmdManInfo.handle);


				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_NETLISTENING_START)
			{
				StartAllListenThreads(evt.netlisteningParam.dstIPrange, evt.netlisteningParam.subMask);
				return;
			}

			if (evt.type == GUIEventType.GUIEVENT_TYPE_NETLISTENING_STOP)
			{
				StopAllListenThreads();
				return;
			}
		}

		/// <summary>
		/// Maps each result type from a device manager to its GUI event type and raises it; only
		/// the BLOCKINGCMD_RCV case clears the received buffer after copying.
		/// </summary>
		private void HandleDeviceCmdEvent(DeviceCmdManagerDataMan elem, ref DeviceCmdEventMan evt)
		{
			if (evt.type == DeviceCmdEventType.DEVICECMD_TYPE_CONNECTTO_IP_RET)
			{
				{
					GUIEvent guievt = new GUIEvent();

					guievt.type = GUIEventType.GUIEVENT_TYPE_CONNECTTO_IP_RET;

					guievt.connectInfo.Copy(evt.connectInfo);
					this.NotifyToGUI(ref guievt);
				}
			}

			if (evt.type == DeviceCmdEventType.DEVICECMD_TYPE_DISCONNECT_IP_RET)
			{
				GUIEvent guievt = new GUIEvent();

				guievt.type = GUIEventType.GUIEVENT_TYPE_DISCONNECT_IP_RET;

				guievt.connectInfo.Copy(evt.connectInfo);
				this.NotifyToGUI(ref guievt);
			}


			if (evt.type == DeviceCmdEventType.DEVICECMD_TYPE_BLOCKINGCMD_RET)
			{
				{
					GUIEvent guievt = new GUIEvent();

					guievt.type = GUIEventType.GUIEVENT_TYPE_BLOCKINGCMD;

					guievt.msg.Copy(evt.blkmsg);
					this.NotifyToGUI(ref guievt);
				}

				return;
			}

			
			if (evt.type == DeviceCmdEventType.DEVICECMD_TYPE_BLOCKINGCMD_RCV)
			{
				{
					GUIEvent guievt = new GUIEvent();
					guievt.type = GUIEventType.GUIEVENT_TYPE_BLOCKINGCMD_RCV;
					
					guievt.msg.Copy(evt.blkmsg);
					this.NotifyToGUI(ref guievt);
					AtomicMsgMan.ClearAtomicMsg(ref evt.blkmsg.rcvmsg.msg);
				}

				return;
			}


			if (evt.type == DeviceCmdEventType.DEVICECMD_TYPE_RTINFOSTATUS)
			{
				GUIEvent guievt = new GUIEvent();

				guievt.type = GUIEventType.GUIEVENT_TYPE_RTSTATUS_INFO;

				guievt.rtInfo.Copy(evt.rtInfo);
				this.NotifyToGUI(ref guievt);

				return;
			}


			if (evt.type == DeviceCmdEventType.DEVICECMD_TYPE_UPD_INFOSTATUS)
			{
				GUIEvent guievt = new GUIEvent();

				guievt.type = GUIEventType.GUIEVENT_TYPE_UPD_INFOSTATUS;

				guievt.updfw.Copy(evt.updfw);
				this.NotifyToGUI(ref guievt);

				return;
			}


			if (evt.type == DeviceCmdEventType.DEVICECMD_TYPE_PROCESSESDATA_INFO)
			{
				GUIEvent guievt = new GUIEvent();

				guievt.type = GUIEventType.GUIEVENT_TYPE_PROCESSESDATA_INFO;

				guievt.proc.Copy(evt.proc);
				this.NotifyToGUI(ref guievt);

				return;
			}

		}



		/// <summary>
		/// Fills one entry per last-octet value and starts a ListenThread for 1 to 254, all sharing
		/// hListenThreadExit. Both arguments must be four-byte arrays, otherwise nothing happens.
		/// </summary>
		private void StartAllListenThreads(Byte[] dstIPrange, Byte[] subMask)
		{
			if (dstIPrange == null || dstIPrange.Length != 4)
			{
				return;
			}

			if (subMask == null || subMask.Length != 4)
			{
				return;
			}

			// Reset first so threads from this call do not find a Set left by the last stop and
			// exit at once.
			hListenThreadExit.Reset();

			Byte[] tmpIP = new byte[4];
			Array.Copy(dstIPrange, tmpIP, 4);
			uint tmpsubmask = BitConverter.ToUInt32(subMask, 0);
			bool bMultiSearch = false;
			if (tmpsubmask < 0x00FFFFFF)
			{
				bMultiSearch = true;
			}
			else
			{
				bMultiSearch = false;
			}


			for (int a = 0; a < NETWRORKLIST_NUMTHREAD; a++)
			{
				curr_network_table[a] = new NetworkListInfo();
				Array.Copy(tmpIP, curr_network_table[a].srcIP, 4);
				Array.Copy(dstIPrange, curr_network_table[a].dstIP, 4);

				// Entries differ only in the last octet of dstIP, which is set to the entry's own
				// index.
				curr_network_table[a].dstIP[3] = (byte)a;

				curr_network_table[a].idx = (byte)a;
				curr_network_table[a].core = this;

				curr_network_table[a].bMultiSearch = bMultiSearch;

				curr_network_table[a].hThreadExit = hListenThreadExit;

				bool bCreate = false;

				// bCreate marks the last octets 0 and 255, for which no thread starts.
				if (curr_network_table[a].dstIP[3] == 0)
				{
					bCreate = true;
				}
				else if (curr_network_table[a].dstIP[3] == 0xFF)
				{
					bCreate = true;
				}

				if (!bCreate)
				{
					curr_network_table[a].hThread = new Thread(new ParameterizedThreadStart(ListenThread));
					curr_network_table[a].hThread.Start(curr_network_table[a]);
				}
			}
		}

		/// <summary>
		/// One Set on the manual-reset event stops every listen thread within about 500 ms.
		/// </summary>
		private void StopAllListenThreads()
		{
			hListenThreadExit.Set();
		}

		void ListenThread(Object p)
		{
			if (p == null)
			{
				return;
			}

			NetworkListInfo curr = (NetworkListInfo)p;

			if (curr == null)
			{
				return;
			}

			bool bExit = false;
			while (!bExit)
			{
				if (curr.bMultiSearch)
				{
					if (curr.dstIP[2] + 1 == 256)
					{
						curr.dstIP[2] = 0;
					}
					else
					{
						curr.dstIP[2] = (byte)(curr.dstIP[2] + 1);
					}
				}



				int rv = curr.hThreadExit.WaitOne(500) == true ? 0 : WaitHandle.WaitTimeout;
				if (rv == 0)
				{
					bExit = true;
				}
			}


		}

		/// <summary>
		/// Entry for GUI requests: appends under the lock, sets hGUIEvent only if the add
		/// succeeded, and returns whether it did.
		/// </summary>
		public bool EnqueueIncomingMessage(ref GUIEvent msg)
		{
			bool success = false;

			Monitor.Enter(this.csIncomingQueueAccess);

			Boolean bres = false;

			try
			{
				this.incomingQueue.Add(msg);
				bres = true;
			}
			catch (Exception)
			{
			}

			if (bres)
			{
				this.hGUIEvent.Set();
			}

			Monitor.Exit(this.csIncomingQueueAccess);

			if (bres)
			{
				success = true;
			}

			return success;
		}

		/// <summary>
		/// Called with the token of a queue this object consumes. It compares the token with each
		/// reply-queue reader in turn and sets the one wait handle Process watches for that queue;
		/// unmatched tokens are ignored.
		/// </summary>
		public override void NotifyMe(String token)
		{
			if (this.queue_discovery_from_bc_reader != null)
			{
				if (this.queue_discovery_from_bc_reader.IsMyToken(token))
				{
					this.hDiscoveryEvent.Set();

					return;
				}
			}

			if (this.queue_multicastcmd_from_bc_reader != null)
			{
				if (this.queue_multicastcmd_from_bc_reader.IsMyToken(token))
				{
					// During a blocking multicast call the reply wakes the waiting caller
					// directly, since that caller may be the manager thread, which then cannot run
					// Process.
					if (bWaitForBlockingReturn)
					{
						this.hMulticastCmd_ReturnEvent.Set();
					}
					else
					{
						this.hMulticastCmdEvent.Set();
					}

					return;
				}
			}

			if (this.queue_from_fingerprint_reader != null)
			{
				if (this.queue_from_fingerprint_reader.IsMyToken(token))
				{
					hFingerPrintEvent.Set();

					return;
				}
			}

			// Walks backwards and checks the index against Count before each access, since
			// DeleteDeviceCmdManager removes entries.
			for (int i = this.devcmdman_list.Count - 1; i >= 0; i--)
			{
				if (i < this.devcmdman_list.Count)
				{
					if (this.devcmdman_list[i].queue_from_cmdman_reader != null)
					{
						if (this.devcmdman_list[i].queue_from_cmdman_reader.IsMyToken(token))
						{
							hDeviceCmdEvent.Set();
							return;
						}
					}
				}
			}
		}

		

		private void NotifyEvent(String text)
		{
			GUIEvent evt_to_gui = new GUIEvent();

			evt_to_gui.type = GUIEventType.GUIEVENT_TYPE_CORETX;

			evt_to_gui.coreDebugString.stringa = text;

			this.NotifyToGUI(ref evt_to_gui);
		}

		/// <summary>
		/// Puts the ipdev_list object itself into the event rather than a copy; that list is
		/// cleared at the next discovery start.
		/// </summary>
		private void NotifyIPList()
		{
			GUIEvent evt_to_gui = new GUIEvent();

			evt_to_gui.type = GUIEventType.GUIEVENT_TYPE_DISCOVERED_LIST;

			evt_to_gui.ipdev_list = this.ipdev_list;

			this.NotifyToGUI(ref evt_to_gui);
		}

		private void NotifyServerList()
		{
			GUIEvent evt_to_gui = new GUIEvent();

			evt_to_gui.type = GUIEventType.GUIEVENT_TYPE_FOUNDSERVER_LIST;

			evt_to_gui.server_list = this.server_list;

			this.NotifyToGUI(ref evt_to_gui);
		}




		/// <summary>
		/// Sole route to the GUI: marshals the event with
		/// RenmeRelCommClass.MarshalAsCoreMessageManaged and raises it on obj. Returns false,
		/// raising nothing, when marshalling fails or yields null.
		/// </summary>
		private bool NotifyToGUI(ref GUIEvent msg)
		{
			bool success = false;

			GUIMessage coreEventMsg = null;


			if (RenmeRelCommClass.MarshalAsCoreMessageManaged(msg, out coreEventMsg))
			{
				if (coreEventMsg != null)
				{
					obj.Raise(coreEventMsg);

					success = true;
				}
			}


			return success;
		}







		/// <summary>
		/// Allocates the reply buffer at rcvmsg.msg.len, pushes the request and waits on
		/// hMulticastCmd_ReturnEvent for up to sndmsg.timeout ms. Returns 0 when signalled and
		/// WaitHandle.WaitTimeout otherwise; callers then read the reply from evt's receive fields.
		/// </summary>
		private int SendAndRcvMulticastMsg(ref XF_CoreShared.MulticastCmdEventMan evt)
		{
			evt.blockmsg.rcvmsg.msg.data = new Byte[evt.blockmsg.rcvmsg.msg.len];

			int rv;


			Monitor.Enter(this.csBlockingCallAccess);
			bWaitForBlockingReturn = true;
			// Reset drops any signal left from an earlier return, so the wait ends on this call's
			// return or its timeout.
			hMulticastCmd_ReturnEvent.Reset();


			queue_multicastcmd_to_bc_writer.Push(evt);

			rv = (hMulticastCmd_ReturnEvent.WaitOne((int)evt.blockmsg.sndmsg.timeout) == true ? 0 : WaitHandle.WaitTimeout);
			bWaitForBlockingReturn = false;
			Monitor.Exit(this.csBlockingCallAccess);

			return rv;
		}


		/// <summary>
		/// Linear search on each manager's current handle_ref; returns the first match, or false
		/// with item null.
		/// </summary>
		private bool FindDevCmdManager(IntPtr handle_ref, out DeviceCmdManagerDataMan item)
		{
			item = null;

			foreach (DeviceCmdManagerDataMan tmp in this.devcmdman_list)
			{
				if (tmp.obj.handle_ref == handle_ref)
				{
					item = tmp;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// After a discovery ends, moves idle, non-mock, compatible static-IP devices onto the
		/// local subnet and off addresses in use, sending each one a new IP through a blocking
		/// multicast call. Taken addresses gather in ip_list: busy devices first, then addresses
		/// found by ping, assigned or kept. Does nothing when the list is empty or IP changes are
		/// locked.
		/// </summary>
		private void ResolvesIPConflict()
		{
			if (this.ipdev_list == null)
			{
				return;
			}


			if (this.ipdev_list.Count == 0)
			{
				return;
			}


			if (bLockIPChange)
			{
				return;
			}


			int ip_cnt = 0;
			UInt32 [] ip_list = new UInt32[NETWRORKLIST_NUMTHREAD];
			// Busy devices keep their addresses and count as taken.
			foreach (DiscoverdDeviceInfoMsgMan dev in this.ipdev_list)
			{
				if (dev != null)
				{
					{
						if (dev.bBusy)
						{

							ip_list[ip_cnt] = BitConverter.ToUInt32(dev.address, 0);
							ip_cnt++;
						}
					}

				}

			}

			foreach (DiscoverdDeviceInfoMsgMan dev in this.ipdev_list)
			{
				
				{
					// Only idle, real devices are candidates; manID compatibility and DHCP use are
					// checked next.
					if (!dev.bBusy && !dev.isMock)
					{
						//do not touch other FW Types
						if (Utility.IsDeviceIDCompatible(dev.fw_type, dev.man_id, this.manID, true) == false)
						{
							continue;
						}



						//check bDHCP
						if (dev.bDHCP)
						{
							continue;
						}

						bool bConflict = false;
						// checksub is a copy of dev.address. The adjustments below do not change
						// the address stored in ipdev_list, which NotifyIPList then sends.
						Byte[] checksub = (Byte[])dev.address.Clone();



						if ((checksub[0] & network_info.Submask[0]) != (network_info.IP[0] & network_info.Submask[0]))
						{
							checksub[0] = (Byte)((network_info.IP[0]) & (network_info.Submask[0]));
							bConflict = true;
						}

						if ((checksub[1] & network_info.Submask[1]) != (network_info.IP[1] & network_info.Submask[1]))
						{
							checksub[1] = (Byte)((network_info.IP[1]) & (network_info.Submask[1]));
							bConflict = true;
						}

						if ((checksub[2] & network_info.Submask[2]) != (network_info.IP[2] & network_info.Submask[2]))
						{
							checksub[2] = (Byte)((network_info.IP[2]) & (network_info.Submask[2]));
							bConflict = true;
						}

						if ((checksub[3] & network_info.Submask[3]) != (network_info.IP[3] & network_info.Submask[3]))
						{
							checksub[3] = (Byte)((network_info.IP[3]) & (network_info.Submask[3]));
							bConflict = true;
						}

						//No FF and 00 as last byte IP4
						if (checksub[3] < CommonDef.RANGEIP_MIN)
						{
							checksub[3] = (Byte)CommonDef.RANGEIP_MIN;
							bConflict = true;
						}

						bool bAssigned = false;
						while (!bAssigned)
						{

							bool bFound = Utils.FindDataInVect(BitConverter.ToUInt32(checksub, 0), ip_list, ip_cnt);


							if (!bFound && bConflict)
							{
								Byte[] checkip = new byte[4];
								// Octets under a 0xFF mask byte come from the local IP, the rest
								// from the candidate; a host that answers the ping is recorded as
								// taken.
								checkip[0] = (network_info.Submask[0] == 0xFF) ? network_info.IP[0] : checksub[0];
								checkip[1] = (network_info.Submask[1] == 0xFF) ? network_info.IP[1] : checksub[1];
								checkip[2] = (network_info.Submask[2] == 0xFF) ? network_info.IP[2] : checksub[2];
								checkip[3] = (network_info.Submask[3] == 0xFF) ? network_info.IP[3] : checksub[3];

								String s = String.Format("{0}.{1}.{2}.{3}", checkip[0], checkip[1], checkip[2], checkip[3]);

								bFound = NativeCommunication.PingIP(s);

								if (bFound)
								{
									ip_list[ip_cnt] = BitConverter.ToUInt32(checkip, 0);
									ip_cnt++;
								}
							}

							// Stops once the 256-entry table of taken addresses is full.
							if (ip_cnt >= NETWRORKLIST_NUMTHREAD)
							{
								bAssigned = true;
							}

							if (bFound)
							{
								checksub[3]++;

								// Past RANGEIP_MAX the octet goes back to RANGEIP_MIN; the second
								// check also catches a byte that overflowed from 255 to 0.
								if (checksub[3] > CommonDef.RANGEIP_MAX)
								{
									checksub[3] = (Byte)CommonDef.RANGEIP_MIN;
								}

								if (checksub[3] < CommonDef.RANGEIP_MIN)
								{
									checksub[3] = (Byte)CommonDef.RANGEIP_MIN;
								}

								bConflict = true;
							}
							else
							{
								// A free candidate is either sent to the device, when it had to
								// move, or recorded as kept.
								if (ip_cnt < NETWRORKLIST_NUMTHREAD)
								{
									if (bConflict)
									{

										Byte[] packetData = null;
										int packetSize = 0;
										int type = 0;

										// The request names the device by SN and goes out with
										// unicast address 0. Its wait is unlimited or
										// MULTICASTREQ_TIMEOUT, as the admin setting chooses.
										MsgFactory.Create_SendNewIP(network_info, dev.SN, checksub, bUseDHCP, false, out packetData, ref packetSize, ref type);

										XF_CoreShared.MulticastCmdEventMan evt = new XF_CoreShared.MulticastCmdEventMan();

										evt.type = XF_CoreShared.MulticastCmdEventType.MULTICASTCMD_TYPE_BLOCKING_CALL;

										evt.blockmsg.sndmsg.msg.data = packetData;
										evt.blockmsg.sndmsg.msg.len = packetSize;

										evt.blockmsg.sndmsg.unicast_addr = 0;
										evt.blockmsg.sndmsg.protocol_type = ProtocolTypeMan.Standard;

										evt.blockmsg.sndmsg.timeout = XF_CoreShared.AdminSettingsManager.Instance.InfiniteTimeout ? CommonDef.INFINITE_TIMEOUT : CommonDef.MULTICASTREQ_TIMEOUT;
										evt.blockmsg.rcvmsg.msg.len = CommonDef.SIZEOFHEADER + type + 1;

										if (SendAndRcvMulticastMsg(ref evt) == 0 && evt.blockmsg.rcvmsg.err == (int)ErrorLog.Success)
										{
											Byte[] IPassigned = new Byte[4];
											bool bDHCP = false;

											// Only a success reply that parses for this SN updates
											// the stored address and marks it taken; on failure
											// nothing is recorded and the loop still ends.
											if (MsgParserWrap.Parse_SendNewIP(true, dev.SN, evt.blockmsg.rcvmsg.msg.data, (int)Broadcaster.MAXDATALEN, ref IPassigned, ref bDHCP) == (int)ErrorLog.Success)
											{
												Array.Copy(IPassigned, dev.address, 4);

												ip_list[ip_cnt] = BitConverter.ToUInt32(IPassigned, 0);
												ip_cnt++;
											}

										}

									}
									else
									{
										// An address that needed no change is recorded so later
										// devices avoid it.
										ip_list[ip_cnt] = BitConverter.ToUInt32(checksub, 0);
										ip_cnt++;
									}
								}

								bAssigned = true;
							}


						}


					}
				}


			}
		}
	}
}
