/*
 * Tracks the host's network interfaces and which adapter and address the application uses,
 * reporting the choice to renmerel through SetMyIP. UpdateAdapterList rebuilds the adapter list
 * from NetworkInterface.GetAllNetworkInterfaces and reports whether it changed. The constructor
 * runs FindCurrentAdapter, which calls UpdateAdapterList and then restores the saved adapter
 * description and IP from renmerel.swsettings, or falls back to the first usable address. The
 * accessors read that list by index, and SetNewAdapter and SetAdapterforIP change the selection
 * later. Within each AdapterInfo, address_list and submask_list are filled together, so index i of
 * one belongs to index i of the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Xamarin.Forms;

using XF_CoreShared;

namespace XF_FWUpdaterSOLNEREX.DataManager
{
    public class NetworkAdapterManager
    {
    #region -------------------------- Member variables -------------------
        /// <summary>
        /// ネットワークアダプタの管理リスト
        /// </summary>
        List<AdapterInfo> adapter_list;

        /// <summary>
        /// 現在選択中のアダプタのインデックス
        /// </summary>
        int curridx_adapter;

        /// <summary>
        /// 現在選択中のアダプタのIP行インデックス
        /// </summary>
        int curridx_ip;

        /// <summary>
        /// RenmeRel.
        /// </summary>
        RenmeRel.RenmeRelApp renmerel;
    #endregion

    #region -------------------------- Public Methods

        /// <summary>
        /// CTor.
        /// </summary>
        public NetworkAdapterManager(RenmeRel.RenmeRelApp _renmerel)
        {
            // The list must exist before FindCurrentAdapter runs, because UpdateAdapterList
            // snapshots and clears it.
            adapter_list = new List<AdapterInfo>();
            curridx_adapter = 0;
            curridx_ip = 0;
            // renmerel has to be set before the adapter search, which reads swsettings and calls
            // SetMyIP on it.
            renmerel = _renmerel;

            // 現在のアダプタを初期化する
            FindCurrentAdapter();
        }

        /// <summary>
        /// 選択されたアダプタのインデックス
        /// </summary>
        public int SelectedAdapterIdx
        {
            get { return curridx_adapter; }
        }

        /// <summary>
        /// アダプタ毎の個数を取得する
        /// </summary>
        public int AdapterListCount
        {
            get { return adapter_list.Count; }
        }


        /// <summary>
        /// IP毎の個数を取得する
        /// </summary>
        public int GetIPListCount(int iAdapt)
        {
            // Returns 0 for a missing list, a negative index, an index past the end, or an adapter
            // without an address list.
            if (adapter_list == null) { return 0; }
            if (iAdapt < 0) { return 0; }
            if (iAdapt >= adapter_list.Count) { return 0; }
            if (adapter_list[iAdapt].address_list == null) { return 0; }

            return adapter_list[iAdapt].address_list.Count;
        }

        /// <summary>
        /// 選択されたIPのインデックス
        /// </summary>
        public int SelectedIPIdx
        {
            get { return curridx_ip; }
        }

        /// <summary>
        /// DHCP状態
        /// </summary>
        public bool AdapterHasDHCP(int idx, byte[] ip)
        {
            // An all-zero DHCP server address counts as no DHCP.
            if (idx >= adapter_list.Count) { return false; }
            if (adapter_list[idx].dhcp == null) { return false; }

            if (adapter_list[idx].dhcp[0] == 0 &&
                adapter_list[idx].dhcp[1] == 0 &&
                adapter_list[idx].dhcp[2] == 0 &&
                adapter_list[idx].dhcp[3] == 0)
        {
                return false;
            }
            // ip may be null to only test for DHCP; otherwise ip.Length bytes are copied, so a
            // 4-byte buffer receives the DHCP server address.
            if (ip != null)
            {
                System.Array.Copy(adapter_list[idx].dhcp, ip, ip.Length);
            }

            return true;
        }

        /// <summary>
        /// アダプタの詳細を取得
        /// </summary>
        public string GetAdapterDescription(int idx)
        {
            if (idx >= adapter_list.Count) { return string.Empty; }

            return adapter_list[idx].description;
        }

        /// <summary>
        /// IPの文字列を取得する
        /// </summary>
        public string GetIPString(int iAdapt, int iIP)
        {
            if (iAdapt >= adapter_list.Count) { return string.Empty; }
            // An empty string is returned for an address index past the end of that adapter's
            // list.
            if (iIP >= adapter_list[iAdapt].address_list.Count) { return string.Empty; }

            return Utility.ConvertIP2String(adapter_list[iAdapt].address_list[iIP]);
        }

        /// <summary>
        /// IPアドレスを取得する
        /// </summary>
        public byte[] GetIP(int iAdapt, int iIP)
        {
            if (iAdapt >= adapter_list.Count) { return null; }
            if (iIP >= adapter_list[iAdapt].address_list.Count) { return null; }
            if (iIP < 0) { return null; }

            // Returns the stored array itself, so changes made by the caller also change the list
            // entry.
            return adapter_list[iAdapt].address_list[iIP];
        }


        /// <summary>
        /// アダプタを変更する
        /// </summary>
        public void SetNewAdapter(int iAdapt, int iIP)
        {
            // Out-of-range indexes leave the selection unchanged and skip SetMyIP.
            if (iAdapt >= adapter_list.Count) { return; }
            if (iIP >= adapter_list[iAdapt].address_list.Count) { return; }
            if (iIP < 0) { return; }

            curridx_adapter = iAdapt;
            curridx_ip = iIP;
            // Address and mask come from the same index of the two parallel lists, while gateway
            // and MAC are per adapter. The last argument is true here, whereas the startup
            // selection in FindCurrentAdapter passes false.
            renmerel.SetMyIP(adapter_list[curridx_adapter].address_list[curridx_ip], 
                            adapter_list[curridx_adapter].submask_list[curridx_ip],
                            adapter_list[curridx_adapter].gateway, 
                            adapter_list[curridx_adapter].macaddr, 
                            true);
        }

        /// <summary>
        /// 現在のアダプタを取得します
        /// </summary>
        private void FindCurrentAdapter()
        {
            //
            // 保存している設定値を取得する
            string devDesc = renmerel.swsettings.NetAdapter;
            // The saved IP is turned into a uint with BitConverter, and adapter addresses are
            // converted the same way below, so byte order does not affect the comparison. An
            // all-zero saved IP gives 0, which skips the IP search.
            uint iAD = System.BitConverter.ToUInt32(renmerel.swsettings.IPAdapter, 0);

            bool bFound = false;
            // Index 0 is what remains if neither the saved description nor any usable address is
            // found.
            curridx_adapter = 0;

            // ネットワークアダプタを検索する
            UpdateAdapterList();

            // 名称が一致するものを探す
            int iCnt = adapter_list.Count;
            // The saved adapter is recognised only by an exact match of its description text.
            for (int iA = 0; iA < iCnt; iA++ )
            {
                if( devDesc == adapter_list[iA].description)
                {
                    // 一致するものを発見した
                    bFound = true;
                    curridx_adapter = iA;

                    break;
                }
            }

            //
            // 既に登録済みのものがあるか
            //
            if (bFound)
            {
                curridx_ip = 0;

                // アダプタ内の他のIPで検索してみる
                if ( adapter_list[curridx_adapter].address_list != null &&
                     adapter_list[curridx_adapter].address_list.Count > 0)
                {
                    bool bFindSameIP = false;
                    if (iAD != 0)
                    {
                        // IPv4 のビュッパ順にIPを取得する
                        int iIndex = 0;
                        // iIndex is advanced only for addresses of at least four bytes, which is
                        // how it stays in step with the list index.
                        foreach (var addr in adapter_list[curridx_adapter].address_list)
                        {
                            if (addr != null && addr.Length >= 4)
                            {
                                uint ip = BitConverter.ToUInt32(addr, 0);
                                if (ip == iAD)
                                {
                                    // 一致するIPを発見した
                                    bFindSameIP = true;
                                    curridx_ip = iIndex;

                                    // submask_list is read at the same index as the address,
                                    // relying on the two lists being filled together.
                                    renmerel.SetMyIP(addr, adapter_list[curridx_adapter].submask_list == null ? null : adapter_list[curridx_adapter].submask_list[curridx_ip],
                                                         adapter_list[curridx_adapter].gateway,
                                                         adapter_list[curridx_adapter].macaddr, false);


                                    break;
                                }
                                else
                                {
                                    iIndex++;
                                }
                            }
                        }
                    }
                    // When the saved IP is no longer on that adapter, its first address is used
                    // and written back to swsettings.IPAdapter, so the next start looks for that
                    // address; NetAdapter is not rewritten here.
                    if (!bFindSameIP)
                    {
                        // 以前設定されていた値がなかった場合
                        // 先頭の値をセットする
                        byte[] addr = adapter_list[curridx_adapter].address_list[0];
                        curridx_ip = 0;
                        renmerel.swsettings.IPAdapter = addr;

                        renmerel.SetMyIP(addr, adapter_list[curridx_adapter].submask_list == null ? null : adapter_list[curridx_adapter].submask_list[curridx_ip],
                                                             adapter_list[curridx_adapter].gateway,
                                                             adapter_list[curridx_adapter].macaddr, false);
                    }
                }
            }
            else
            {
                // 他のアダプタを探す
                bool bFoundOtherAdapter = false;
                // Without a description match, the first adapter in list order with an address
                // whose first four bytes are not all zero is chosen. curridx_adapter changes only
                // when such an address is found, and neither setting is saved in this branch.
                for (int iA = 0; iA < iCnt; iA++)
                {
                    // アダプタ内の他のIPで検索してみる
                    if (adapter_list[iA].address_list != null &&
                         adapter_list[iA].address_list.Count > 0)
                    {
                        // IPの最初の数字として0以外の値が取得された場合、Configがある場所の使用できている
                        // アダプタとみなす

                        // IPv4 のビュッパ順にIPを取得する
                        int iIndex = 0;
                        foreach (var addr in adapter_list[iA].address_list)
                        {
                            if (addr != null && addr.Length >= 4)
                            {
                                uint ip = BitConverter.ToUInt32(addr, 0);

                                if (ip != 0)
                                {
                                    // 有効なIPを発見した
                                    bFoundOtherAdapter = true;
                                    curridx_ip = iIndex;

                                    renmerel.SetMyIP(addr, adapter_list[iA].submask_list == null ? null : adapter_list[iA].submask_list[curridx_ip],
                                                         adapter_list[iA].gateway,
                                                         adapter_list[iA].macaddr, false);

                                    curridx_adapter = iA;
                                    break;
                                }
                                else
                                {
                                    iIndex++;
                                }
                            }
                        }
                    }

                    // 見つかったら、ループを抜ける
                    if (bFoundOtherAdapter)
                    {
                        break;
                    }
                }
                // それでも見つからない場合は、0 で初期化された値を使用する
            }
        }

        /// <summary>
        /// アダプタの情報を更新する
        /// </summary>
        public bool UpdateAdapterList()
        {
            //
            // 現在のネットワークアダプタの状態を取得する
            //

            // リストの値を退避する（変更の有無を判断するため）
            List<AdapterInfo> envlist = new List<AdapterInfo>();
            // Copies made with AdapterInfo.Copy into new objects keep the old state for the
            // comparison below, since adapter_list itself is cleared and refilled.
            foreach (var info in adapter_list)
            {
                AdapterInfo adapter = new AdapterInfo();
                adapter.Copy(info);
                envlist.Add(adapter);
            }


            adapter_list.Clear();

            System.Net.NetworkInformation.NetworkInterface[] lnearr = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface aInterface in lnearr)
            {
                AdapterInfo adapter = new AdapterInfo();

                adapter.description = aInterface.Description;

                // MACアドレス取得
                System.Array.Clear(adapter.macaddr, 0, adapter.macaddr.Length);
                // MAC bytes beyond the length of the preallocated macaddr are dropped, and a
                // shorter physical address leaves the remaining bytes zero from the clear above.
                byte[] macaddr = aInterface.GetPhysicalAddress().GetAddressBytes();
                int iLen = System.Math.Min(macaddr.Length, adapter.macaddr.Length);
                if (iLen > 0)
                {
                    System.Array.Copy(macaddr, adapter.macaddr, iLen);
                }

                IPInterfaceProperties properties = aInterface.GetIPProperties();
                foreach (UnicastIPAddressInformation ip in properties.UnicastAddresses)
                {
                    byte[] submask = ip.IPv4Mask.GetAddressBytes();
                    byte[] addr = ip.Address.GetAddressBytes();

                    // Only addresses whose IPv4 mask is not all zero are kept, and address and
                    // mask are added together, which keeps the two lists aligned by index.
                    if (submask[0] != 0 ||
                        submask[1] != 0 ||
                        submask[2] != 0 ||
                        submask[3] != 0)
                    {
                        adapter.address_list.Add(addr);
                        adapter.submask_list.Add(submask);
                    }

                }
                // ゲートウェイ
                if (properties.GatewayAddresses.Count > 0)
                {
                    // Only the first gateway and the first DHCP server are recorded; adapters
                    // without them keep whatever AdapterInfo starts with.
                    byte[] addr = properties.GatewayAddresses[0].Address.GetAddressBytes();
                    adapter.gateway = addr;
                }

                // DHCPアドレス
                if (properties.DhcpServerAddresses.Count > 0)
                {
                    byte[] addr = properties.DhcpServerAddresses[0].GetAddressBytes();
                    adapter.dhcp = addr;
                }
                // Every interface is added, even one with no kept address.
                adapter_list.Add(adapter);
            }

            //
            // リストが更新されているか確認する
            //
            bool bNewAdapter = false;
            // A change in count, or any pair at the same position that CompareWith finds
            // different, reports a change; the same adapters in a new order therefore also count
            // as changed.
            if (adapter_list.Count != envlist.Count)
            {
                // リストの数違う
                bNewAdapter = true;
            }
            else
            {
                int iAdapt = adapter_list.Count;
                for (int iA = 0; iA < iAdapt; iA++)
                {
                    if (!adapter_list[iA].CompareWith(envlist[iA]))
                    {
                        bNewAdapter = true;
                        break;
                    }
                }
            }

            return bNewAdapter;
        }


        /// <summary>
        /// 送信先と違うネットワークアダプタを使用していないか検索し
        /// 自動でアダプタを切り替える
        /// アダプタが見つかったか
        /// </summary>
        /// <returns></returns>
        public bool SetAdapterforIP(byte[] IP)
        {
            int iA = 0;
            // Adapters and their addresses are scanned in list order, and the first one on the
            // same subnet as IP wins.
            foreach (var adapter in adapter_list)
            {
                int iIP = 0;
                foreach (var ip in adapter.address_list)
                {
                    // 同じネットワークのアドレスを除外するためにmask
                    // mask処理結果を比較する
                    byte[] setip = new byte[4];
                    setip[0] = (byte)(IP[0] & adapter.submask_list[iIP][0]);
                    setip[1] = (byte)(IP[1] & adapter.submask_list[iIP][1]);
                    setip[2] = (byte)(IP[2] & adapter.submask_list[iIP][2]);
                    setip[3] = (byte)(IP[3] & adapter.submask_list[iIP][3]);

                    byte[] adaptip = new byte[4];
                    adaptip[0] = (byte)(ip[0] & adapter.submask_list[iIP][0]);
                    adaptip[1] = (byte)(ip[1] & adapter.submask_list[iIP][1]);
                    adaptip[2] = (byte)(ip[2] & adapter.submask_list[iIP][2]);
                    adaptip[3] = (byte)(ip[3] & adapter.submask_list[iIP][3]);

                    if ((adaptip[0] == setip[0]) &&
                        (adaptip[1] == setip[1]) &&
                        (adaptip[2] == setip[2]) &&
                        (adaptip[3] == setip[3]))
                    {
                        // サブネットマスクを比較したが、互いのネットワークと一致する
                        SetNewAdapter(iA, iIP);

                        return true;
                    }

                    iIP++;
                }

                iA++;
            }
            // No match leaves the current selection untouched.
            return false;
        }
    #endregion
    }
}
