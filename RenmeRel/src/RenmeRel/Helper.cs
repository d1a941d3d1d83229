/*
 * Collects helper types for the app's networking and UI. NetworkAdapterManager scans the system
 * interfaces into a list of adapters with their addresses, masks, gateway, MAC and DHCP server,
 * and hands the chosen address to the app through SetMyIP. At construction it restores the adapter
 * and address saved in the app settings, or falls back to the first usable one.
 * WaitingParamsInterface keeps wait-bar state and notifies the main page on each real change. The
 * remaining classes hold update and parameter flags, route splash-screen calls onto the main
 * thread, and wrap delegates as an ICommand.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;
using XF_CoreShared;
using XF_CoreCommon;
using Xamarin.Forms;
using XF_CoreMessages;
using XF_FWUpdaterSOLNEREX;
using Xamarin.Essentials;
using System.Windows.Input;

namespace RenmeRel
{
    /// <summary>
    /// Keeps a snapshot of adapters in adapter_list plus the selected adapter and address indexes;
    /// the indexes point into adapter_list and that adapter's address_list, so they only have
    /// meaning against the current snapshot.
    /// </summary>
    public class NetworkAdapterManager
    {
        private List<AdapterInfo> adapter_list;
        private RenmeRelApp renmerel;
        private int curridx_adapter;
        private int curridx_ip;

        public NetworkAdapterManager(RenmeRelApp _renmerel) {
            adapter_list = new List<AdapterInfo>();
            curridx_adapter = 0;
            curridx_ip = 0;
            renmerel = _renmerel;
            // renmerel must be assigned before this call, because FindCurrentAdapter reads its
            // swsettings and calls SetMyIP.
            FindCurrentAdapter();
        }

        public int SelectedAdapterIdx { get { return curridx_adapter; } }
        public int AdapterListCount { get { return adapter_list.Count; } }
        /// <summary>
        /// Returns 0 rather than throwing for a negative or out-of-range adapter index or a null
        /// address list.
        /// </summary>
        public int GetIPListCount(int iAdapt)
        {
            if (adapter_list == null)
                return 0;
            if(iAdapt < 0)
                return 0;
            if (iAdapt >= adapter_list.Count)
                return 0;
            if (adapter_list[iAdapt].address_list == null)
                return 0;

            return adapter_list[iAdapt].address_list.Count;
        }
        public int SelectedIPIdx { get { return curridx_ip; } }

        public bool AdapterHasDHCP(int idx, byte[] ip)
        {
            if (idx >= adapter_list.Count)
                return false;
            if (adapter_list[idx].dhcp == null)
                return false;
            if (adapter_list[idx].dhcp[0] == 0 && adapter_list[idx].dhcp[1] == 0 && adapter_list[idx].dhcp[2] == 0 && adapter_list[idx].dhcp[3] == 0)
                return false;
            if(ip != null)
                Array.Copy(adapter_list[idx].dhcp, ip, ip.Length);
            return true;
        }
        public string GetAdapterDescription(int idx)
        {
            if (idx >= adapter_list.Count)
                return String.Empty;
            return adapter_list[idx].description;
        }
        /// <summary>
        /// Indexes past the end give an empty string; otherwise the stored bytes are formatted by
        /// Utility.ConvertIP2String.
        /// </summary>
        public string GetIPString(int iAdapt, int iIP)
        {
            if (iAdapt >= adapter_list.Count)
                return String.Empty;
            if (iIP >= adapter_list[iAdapt].address_list.Count)
                return String.Empty;
            return Utility.ConvertIP2String(adapter_list[iAdapt].address_list[iIP]);
        }
        /// <summary>
        /// Returns the stored array itself, so a caller that writes into it changes the
        /// adapter_list entry.
        /// </summary>
        public byte[] GetIP(int iAdapt, int iIP)
        {
            if (iAdapt >= adapter_list.Count)
                return null;
            if (iIP >= adapter_list[iAdapt].address_list.Count)
                return null;
            return adapter_list[iAdapt].address_list[iIP];
        }
        /// <summary>
        /// Indexes past the end are silently ignored. Otherwise the selection is stored and
        /// address, mask, gateway and MAC go to SetMyIP with the last flag true, while the startup
        /// selection in FindCurrentAdapter passes false.
        /// </summary>
        public void SetNewAdapter(int iAdapt, int iIP)
        {
            if (iAdapt >= adapter_list.Count)
                return;
            if (iIP >= adapter_list[iAdapt].address_list.Count)
                return;
            curridx_adapter   = iAdapt;
            curridx_ip        = iIP;
            renmerel.SetMyIP(adapter_list[curridx_adapter].address_list[curridx_ip], adapter_list[curridx_adapter].submask_list[curridx_ip], adapter_list[curridx_adapter].gateway,adapter_list[curridx_adapter].macaddr,true);
        }

        /// <summary>
        /// Picks the adapter whose description equals the saved NetAdapter name, then the address
        /// in it whose first four bytes equal the saved IPAdapter. If no address matches, the first
        /// address is used and saved back. If no name matches, the first adapter with any nonzero
        /// address wins and the settings are left unchanged.
        /// </summary>
        private void FindCurrentAdapter()
        {
            string name = renmerel.swsettings.NetAdapter;
            // The saved address is read as one 32-bit value so each candidate needs a single
            // comparison; it must have at least four bytes, and 0 means there is no address to
            // look for.
            uint ip = BitConverter.ToUInt32(renmerel.swsettings.IPAdapter, 0);
            bool bexist = false;
            curridx_adapter = 0;

            // The list is refreshed first, so the search runs against the interfaces present right
            // now.
            UpdateAdapterList();
            int numa = adapter_list.Count;
            for (int a = 0; a < numa; a++)
            {
                if (name == adapter_list[a].description)
                {
                    bexist = true;
                    curridx_adapter = a;
                    break;
                }
            }
            if (bexist)
            {
                curridx_ip = 0;
                if (adapter_list[curridx_adapter].address_list != null && adapter_list[curridx_adapter].address_list.Count > 0)
                {
                    bool bFound = false;
                    if (ip != 0)
                    {
                        int cnt = 0;
                        foreach (byte[] eip in adapter_list[curridx_adapter].address_list)
                        {
                            if (eip != null && eip.Length >= 4)
                            {
                                if (BitConverter.ToUInt32(eip, 0) == ip)
                                {
                                    bFound = true;
                                    curridx_ip = cnt;
                                    // submask_list is indexed with the same position as
                                    // address_list, because UpdateAdapterList always adds an
                                    // address and its mask together.
                                    renmerel.SetMyIP(eip, adapter_list[curridx_adapter].submask_list == null ? null : adapter_list[curridx_adapter].submask_list[curridx_ip], adapter_list[curridx_adapter].gateway, adapter_list[curridx_adapter].macaddr, false);
                                    break;
                                }
                                cnt++;
                            }
                        }
                    }
                    if (!bFound)
                    {
                        // Falls back to the first address and stores it as IPAdapter, so the next
                        // start matches it directly.
                        byte[] eip = adapter_list[curridx_adapter].address_list[0];
                        curridx_ip = 0;
                        renmerel.swsettings.IPAdapter = eip;
                        renmerel.SetMyIP(eip, adapter_list[curridx_adapter].submask_list == null ? null : adapter_list[curridx_adapter].submask_list[curridx_ip], adapter_list[curridx_adapter].gateway, adapter_list[curridx_adapter].macaddr, false);
                        return;
                    }
                }
            }
            else
            {
                // No adapter name matched, so every adapter is scanned. If no address qualifies,
                // SetMyIP is never called and both indexes stay 0.
                bool bBreak = false;
                for (int a = 0; a < numa; a++)
                {
                    if (adapter_list[a].address_list != null && adapter_list[a].address_list.Count > 0)
                    {
                        int cnt = 0;
                        foreach (byte[] eip in adapter_list[a].address_list)
                        {
                            if (eip != null && eip.Length >= 4)
                            {
                                if (BitConverter.ToUInt32(eip, 0) != 0)
                                {
                                    bBreak = true;
                                    curridx_ip = cnt;
                                    renmerel.SetMyIP(eip, adapter_list[a].submask_list == null ? null : adapter_list[a].submask_list[curridx_ip], adapter_list[a].gateway, adapter_list[a].macaddr, false);
                                    curridx_adapter = a;
                                    break;
                                }
                                cnt++;
                            }
                        }
                    }
                    // bBreak carries the inner match outward so the adapter loop stops as well.
                    if (bBreak)
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds adapter_list in place from the system interfaces. Returns true if the count
        /// changed, or if any entry differs from the old entry at the same position by CompareWith.
        /// Example: 3 adapters before and 2 now returns true without comparing entries.
        /// </summary>
        public bool UpdateAdapterList()
        {
            bool changed;
            List<AdapterInfo> alist = new List<AdapterInfo>();

            // Each old entry is copied into a new AdapterInfo before the list is cleared and
            // refilled, because the comparison at the end needs the previous snapshot.
            foreach (AdapterInfo info in adapter_list)
            {
                AdapterInfo cpy = new AdapterInfo();
                cpy.Copy(info);
                alist.Add(cpy);
            }

            adapter_list.Clear();

            // The platform service may be absent; without it, display names and the DHCP fallback
            // are skipped.
            IUtils utilsInterface = DependencyService.Get<IUtils>();

            foreach (NetworkInterface netif in NetworkInterface.GetAllNetworkInterfaces())
            {
                AdapterInfo adapt = new AdapterInfo();
                // A name that GetExtendedInterfaceName does not classify gives null and the
                // interface is skipped, unless the platform supplies a display name; the
                // description then becomes "display: name".
                string nicName = GetExtendedInterfaceName(netif.Name);
                if (utilsInterface != null)
                {
                    string friendlyName = utilsInterface.GetInterfaceDisplayName(netif.Name);
                    if (friendlyName != null)
                        nicName = friendlyName + ": " + netif.Name;
                }

                if (nicName != null)
                {
                    adapt.description = nicName;
                    // Clearing first leaves the unused bytes at zero when the physical address is
                    // shorter than macaddr or empty; longer addresses are cut to macaddr's size.
                    Array.Clear(adapt.macaddr, 0, adapt.macaddr.Length);
                    byte[] addr_mac = netif.GetPhysicalAddress().GetAddressBytes();
                    int l = Math.Min(addr_mac.Length, adapt.macaddr.Length);
                    if (l > 0)
                        Array.Copy(addr_mac, adapt.macaddr, l);

                    IPInterfaceProperties adapterProperties = netif.GetIPProperties();
                    foreach (UnicastIPAddressInformation addr in adapterProperties.UnicastAddresses)
                    {
                        // Entries whose mask is all zero are skipped, so every stored address has
                        // a nonzero mask at the same index.
                        byte[] submask = addr.IPv4Mask.GetAddressBytes();
                        byte[] ip = addr.Address.GetAddressBytes();
                        if (submask[0] != 0 || submask[1] != 0 || submask[2] != 0 || submask[3] != 0)
                        {
                            adapt.address_list.Add(ip);
                            adapt.submask_list.Add(submask);
                        }
                    }
                    // Adapters left with no address are not added, so every listed adapter has at
                    // least one address and mask.
                    if (adapt.address_list.Count != 0)
                    {
                        // Only the first gateway and the first DHCP server reported are kept.
                        if (adapterProperties.GatewayAddresses.Count > 0)
                        {
                            byte[] gw = adapterProperties.GatewayAddresses[0].Address.GetAddressBytes();
                            adapt.gateway = gw;
                        }

                        if (adapterProperties.DhcpServerAddresses.Count > 0)
                        {
                            byte[] dhcpip = adapterProperties.DhcpServerAddresses[0].GetAddressBytes();
                            adapt.dhcp = dhcpip;
                        }
                        else
                        {
                            // With no DHCP server from the system, the platform service is asked;
                            // a return of 0 counts as success and its bytes are stored.
                            if (utilsInterface != null)
                            {
                                byte[] dhcip;
                                if (utilsInterface.GetDHCPServer(netif.Name, out dhcip) == 0)
                                    adapt.dhcp = dhcip;
                            }
                        }
                        adapter_list.Add(adapt);
                    }
                }
            }

            changed = false;

            if (adapter_list.Count != alist.Count)
                changed = true;
            else
            {
                for (int i = 0, num = adapter_list.Count; i < num; i++)
                {
                    if (!adapter_list[i].CompareWith(alist[i]))
                    {
                        changed = true;
                        break;
                    }
                }
            }

            return changed;
        }

        public bool SetAdapterforIP(byte[] IP)
        {
            int numad = 0;
            foreach (AdapterInfo ai in adapter_list)
            {
                int numip = 0;
                foreach (byte[] a in ai.address_list)
                {
                    byte[] ip = new byte[4];
                    ip[0] = (byte)(IP[0] & ai.submask_list[numip][0]);
                    ip[1] = (byte)(IP[1] & ai.submask_list[numip][1]);
                    ip[2] = (byte)(IP[2] & ai.submask_list[numip][2]);
                    ip[3] = (byte)(IP[3] & ai.submask_list[numip][3]);
                    byte[] cur = new byte[4];
                    cur[0] = (byte)(a[0] & ai.submask_list[numip][0]);
                    cur[1] = (byte)(a[1] & ai.submask_list[numip][1]);
                    cur[2] = (byte)(a[2] & ai.submask_list[numip][2]);
                    cur[3] = (byte)(a[3] & ai.submask_list[numip][3]);
                    if (cur[0] == ip[0] && cur[1] == ip[1] && cur[2] == ip[2] && cur[3] == ip[3])
                    {
                        SetNewAdapter(numad, numip);
                        return true;
                    }
                    numip++;
                }
                numad++;
            }
            return false;
        }

        /// <summary>
        /// The substring tests run in order and the first match wins, so a name containing both
        /// "lo" and "en" is labelled Loopback, while "en0" gives "Physical Wired/Wireless : en0".
        /// Anything else gives null, which drops the interface unless the platform supplies a
        /// display name.
        /// </summary>
        private string GetExtendedInterfaceName(string name)
        {
            if (name == null)
                return null;

            if (name.Contains("lo"))       return "Loopback : " + name;
            if (name.Contains("en"))       return "Physical Wired/Wireless : " + name;
            if (name.Contains("p2p"))      return "PointToPoint : " + name;
            if (name.Contains("stf"))      return "IPv6 To IPv4 : " + name;
            if (name.Contains("bridge"))   return "Bridge : " + name;
            if (name.Contains("utun"))     return "VPN : " + name;
            if (name.Contains("XHC"))      return "USB Network Interface : " + name;
            if (name.Contains("awdl"))     return "Apple Wireless Direct Link : " + name;
            return null;
        }
    }

    /// <summary>
    /// Because these are const, their values are copied into any code that uses them at build time.
    /// </summary>
    public class SWInfo
    {
        public const string oslabel = "mac";
        public const int swcode = 2;
    }

    /// <summary>
    /// Wait-bar state for one device. Each setter calls mainui.NotifyWaitBar only when the value
    /// really changes, passing dev and this so the page can read the whole state.
    /// </summary>
    public class WaitingParamsInterface
    {
        private bool enable;
        private bool bMarquee;
        private double val;
        public bool bInfo;

        private int curr_phase;
        private int tot_phase;
        private int curr_conn;
        private int tot_conn;
        private bool bGenericWait;

        private MainPage mainui;
        private DeviceParams dev;

        public WaitingParamsInterface(MainPage _mainui, DeviceParams _dev)
        {
            enable = false;
            val = 0;
            bInfo = false;

            curr_phase = 0;
            tot_phase = 0;
            curr_conn = 0;
            tot_conn = 0;
            bGenericWait = true;
            mainui = _mainui;
            dev = _dev;
        }

        /// <summary>
        /// Turning the bar off first sets Value to 0 and then clears the flag, so it can notify
        /// twice: once for a nonzero Value and once for the flag. Turning it on leaves Value
        /// untouched.
        /// </summary>
        public bool IsEnabled { get { return enable; } set { if (enable != value) { if (enable) Value = 0; enable = value; mainui.NotifyWaitBar(dev, this); } } }

        public int TotPhase { get { return tot_phase; } set { if (tot_phase != value) { tot_phase = value; mainui.NotifyWaitBar(dev, this); } } }
        public int CurrPhase { get { return curr_phase; } set { if (curr_phase != value) { curr_phase = value; mainui.NotifyWaitBar(dev, this); } } }

        public int TotConn { get { return tot_conn; } set { if (tot_conn != value) { tot_conn = value; mainui.NotifyWaitBar(dev, this); } } }
        public int CurrConn { get { return curr_conn; } set { if (curr_conn != value) { curr_conn = value; mainui.NotifyWaitBar(dev, this); } } }

        public bool IsWaitBar { get { return bGenericWait; } set { if (bGenericWait != value) { bGenericWait = value; mainui.NotifyWaitBar(dev, this); } } }

        public bool IsMarquee { get { return bMarquee; } set { if (bMarquee != value) { bMarquee = value; mainui.NotifyWaitBar(dev, this); } } }

        /// <summary>
        /// The comparison is exact, so any change to the double, however small, notifies.
        /// </summary>
        public double Value { get { return val; } set { if (val != value) { val = value; mainui.NotifyWaitBar(dev, this); } } }

        /// <summary>
        /// Each setter notifies on its own, so the page can get up to three updates, in the order
        /// mode, enabled, marquee.
        /// </summary>
        public void StartWaitBar()
        {
            IsWaitBar = true;
            IsEnabled = true;
            IsMarquee = true;
        }
        /// <summary>
        /// Only the enabled flag, and through it Value, is reset; mode and marquee keep their
        /// values for the next start.
        /// </summary>
        public void StopWaitBar()
        {
            IsEnabled = false;
        }
    }

    public class GenericUsedParams
    {
        public bool bFIRAlign;
        public bool bLimAlign;
        public bool bLimHWAlign; 
        public SourceGeneralSettings source;

        /// <summary>
        /// source is created here, so it is never null on a new instance.
        /// </summary>
        public GenericUsedParams()
        {
            source = new SourceGeneralSettings();
        }
    }

    /// <summary>
    /// bStandby and bFIR are nullable; ResetFlag returns only these two to null and leaves every
    /// other field as it is.
    /// </summary>
    public class NewChangedParams
    {
        public bool bValid;

        public bool? bStandby;
        public bool? bFIR;
        public bool bFIR_onDevice;
        public bool bStandbyDefParams;                      // Standby with some defaults params, that means set standby and set all the settings linked to that.
        public bool bStandbyDefParams_onDevice;             // Standby with some defaults params, that means set standby and set all the settings linked to that.
        public bool bLimiterSWBypass;
        public bool bOutCodecGainOK;
        public CodecOutInfo[] outcodec_onDevice;             // Reference to the Codec Output device

        public NewChangedParams()
        {
            bValid = false;
            bFIR_onDevice = false;
            bStandbyDefParams = false;
            bStandbyDefParams_onDevice = false;
            bLimiterSWBypass = false;
            bOutCodecGainOK = false;
            outcodec_onDevice = null;
            ResetFlag();
        }

        public void ResetFlag()
        {
            bStandby = null;
            bFIR = null;
        }
    }

    public class UpdateFWFunctionFlagInterface
    {
        public bool bShowWaitBar;
        public bool bManualReset;
        public bool bRestorOnTarget;
        public bool bReconnect;
        public bool bShowWarning;
        public bool bFromAutoInit;
        public bool bRemoveDevice;
        public bool bOnlyExtractAdminDev;

        public bool bExit_ifReset;
        public bool bExit_ifChangeFWType;

        public int autoExportImport;            // 0 = Standard, 1 = Export, 2 = Import


        public UpdateFW_UpgradeRuleEnum bOnlyUpgrade;
        public UpdateFW_CheckHWFixEnum CheckHWFix;

        public DeviceManElemInfo man_info;

        public WaitingParamsInterface hWaitBar;

        public SOLNEREXModel model_ref;

        public UpdateFWFunctionFlagInterface()
        {
            bShowWaitBar = true;                // if at the end a warning occurs (i.e. FW not fine) show the wait bar to notify that the function is finished
            bManualReset = false;               // if the device is correctly updated the pop-up for manual reset for device will be shown if this flag is set

            bRestorOnTarget = true;             // middle chck
            bReconnect = true;                  // when (re-)starting up RenmeRel connects to device first -> The device shall be automatically connected. Only when device is shown in manager list then it is connected.
            bShowWarning = true;                // final check show warning if upgrade process wasn't fine
            bFromAutoInit = false;              // when the auto init function is calling we have to set true
            bRemoveDevice = true;               // as we are forcing a device reset we need to also remove the device so that user cannot do nothing while updating

            bExit_ifReset = false;              // middle check if during the update process there've been any reset of the device exit from the process
            bExit_ifChangeFWType = false;       // middle check if there is a major upgrade step exit from the process

            man_info = null;                    // if we are colling the update process from the device manager the reference to the entry in the device manager shall be given
            bOnlyExtractAdminDev = false;
            autoExportImport = 0;               // Standard way of updating a device

            bOnlyUpgrade = UpdateFW_UpgradeRuleEnum.Undefined;
            CheckHWFix = UpdateFW_CheckHWFixEnum.Undefined;

            hWaitBar = null;                    // Reference to the wait bar interface of the main page

            model_ref = SOLNEREXModel.Undefined;    // Force the check of the model of the HW
        }
    }

    /// <summary>
    /// Static wrapper around one SplashScreenPage. Every call does nothing when no page is set or
    /// once Close has started, and calls made off the main thread are posted to it.
    /// </summary>
    class SplashScreenHelper
    {
        public static SplashScreenPage SplashScreen { get; set; }
        /// <summary>
        /// Set by Close and never cleared, so after the first Close every later call is ignored,
        /// including another Close.
        /// </summary>
        private static bool closing;

        public static void Show()
        {
            if (SplashScreen == null) return;

            if (closing) return;

            if (!MainThread.IsMainThread)
            {
                // Off the main thread, Show starts a separate thread only to post the call, so it
                // returns before the splash screen is shown.
                Thread thread = new Thread(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SplashScreen.Show();
                    });

                });

                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                return;
            }

            SplashScreen.Show();

        }

        public static void Close()
        {
            if (SplashScreen == null) return;

            if (closing) return;

            closing = true;

            if (!MainThread.IsMainThread)
            {
                Thread thread = new Thread(() =>
                {
                    // Off the main thread, closing waits 2000 ms before it is posted; on the main
                    // thread it closes at once. Either way closing is already true, so calls made
                    // during the wait are ignored.
                    Thread.Sleep(2000);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SplashScreen.Close();
                    });
                });

                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();

                return;
            }

            SplashScreen.Close();

        }

        public static void Hide()
        {
            if (SplashScreen == null) return;

            if (closing) return;

            if (!MainThread.IsMainThread)
            {
                // Hide, ShowText and SetReady post straight to the main thread, with no helper
                // thread and no delay.
                Device.BeginInvokeOnMainThread(() =>
                {
                    SplashScreen.Hide();
                });

                return;
            }

            SplashScreen.Hide();

        }

        public static void ShowText(string text)
        {
            if (SplashScreen == null) return;

            if (closing) return;

            if (!MainThread.IsMainThread)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    SplashScreen.ViewModel.SplashScreenText = text;
                });

                return;
            }

            SplashScreen.ViewModel.SplashScreenText = text;
        }

        internal static void SetReady()
        {
            if (SplashScreen == null) return;

            if (closing) return;
            
            if (!MainThread.IsMainThread)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    SplashScreen.ViewModel.Ready = true;
                });

                return;
            }

            SplashScreen.ViewModel.Ready = true;
        }
    };

    /// <summary>
    /// ICommand backed by delegates; the command parameter is ignored by both CanExecute and
    /// Execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private Action methodToExecute;
        private Func<bool> canExecuteEvaluator;

        public event EventHandler CanExecuteChanged;

        public RelayCommand(Action methodToExecute, Func<bool> canExecuteEvaluator)
        {
            this.methodToExecute = methodToExecute;
            this.canExecuteEvaluator = canExecuteEvaluator;
        }

        /// <summary>
        /// With no evaluator, CanExecute always returns true.
        /// </summary>
        public RelayCommand(Action methodToExecute) : this(methodToExecute, null) { }

        public bool CanExecute(object parameter)
        {
            if (this.canExecuteEvaluator == null)
            {
                return true;
            }
            else
            {
                bool result = this.canExecuteEvaluator.Invoke();
                return result;
            }
        }

        public void Execute(object parameter)
        {
            // Execute does not check CanExecute itself, so the caller decides whether the command
            // may run.
            this.methodToExecute.Invoke();
        }
    }

}
