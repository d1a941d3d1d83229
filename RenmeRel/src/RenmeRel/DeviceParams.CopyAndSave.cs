/*
 * Copies DSP block settings between devices, live memories and channels, and writes a device's
 * full state to a positional binary stream. SetBlockLock, GetEQType and SetEqType each route a
 * call to one block chosen by its ApplicationTab. CopyParams also walks the block list. It takes
 * each source block's settings plus an alignment value, copies them, repeats the copy for the gain
 * blocks behind routed crossover bands, and then may push enable, bypass or mute commands to the
 * DSP. SaveSystemSetup and the three Save…InFile methods write fields in a fixed order with no
 * tags. Whatever reads the stream must consume them in the same order and use the counts written
 * ahead of each repeated group.
 */
using System;
using System.IO;
using System.ComponentModel;
using RenmeRel.DataBlocks;
using XF_CoreCommon;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;

namespace RenmeRel
{
    public partial class DeviceParams : INotifyPropertyChanged
    {
        /// <summary>
        /// Sets the password-level lock for one block by matching the tab against a fixed else-if
        /// chain. The speaker tab stores into the field named speakerblock. A tab that is not in
        /// the chain, such as all or other, leaves every lock unchanged and does not fail.
        /// </summary>
        public void SetBlockLock(ApplicationTab tab, LockType val)
        {
            if (tab == ApplicationTab.eqin1) this.devinfo.security.lock_functions_pswdlvl.blocks.eqin1 = val;
            else if (tab == ApplicationTab.eqin2) this.devinfo.security.lock_functions_pswdlvl.blocks.eqin2 = val;
            else if (tab == ApplicationTab.xover) this.devinfo.security.lock_functions_pswdlvl.blocks.xover = val;
            else if (tab == ApplicationTab.eqout1) this.devinfo.security.lock_functions_pswdlvl.blocks.eqout1 = val;
            else if (tab == ApplicationTab.eqout2) this.devinfo.security.lock_functions_pswdlvl.blocks.eqout2 = val;
            else if (tab == ApplicationTab.delayin) this.devinfo.security.lock_functions_pswdlvl.blocks.delayin = val;
            else if (tab == ApplicationTab.gainin) this.devinfo.security.lock_functions_pswdlvl.blocks.gainin = val;
            else if (tab == ApplicationTab.delayout) this.devinfo.security.lock_functions_pswdlvl.blocks.delayout = val;
            else if (tab == ApplicationTab.gainout) this.devinfo.security.lock_functions_pswdlvl.blocks.gainout = val;
            else if (tab == ApplicationTab.phaseinv) this.devinfo.security.lock_functions_pswdlvl.blocks.phaseinv = val;
            else if (tab == ApplicationTab.limiter) this.devinfo.security.lock_functions_pswdlvl.blocks.limiter = val;
            else if (tab == ApplicationTab.multilim) this.devinfo.security.lock_functions_pswdlvl.blocks.multilim = val;
            else if (tab == ApplicationTab.compressor) this.devinfo.security.lock_functions_pswdlvl.blocks.compressor = val;
            else if (tab == ApplicationTab.eqdyn) this.devinfo.security.lock_functions_pswdlvl.blocks.eqdyn = val;
            else if (tab == ApplicationTab.firin) this.devinfo.security.lock_functions_pswdlvl.blocks.firin = val;
            else if (tab == ApplicationTab.firout) this.devinfo.security.lock_functions_pswdlvl.blocks.firout = val;
            else if (tab == ApplicationTab.percept) this.devinfo.security.lock_functions_pswdlvl.blocks.percept = val;
            else if (tab == ApplicationTab.mixer) this.devinfo.security.lock_functions_pswdlvl.blocks.mixer = val;
            else if (tab == ApplicationTab.vbass) this.devinfo.security.lock_functions_pswdlvl.blocks.vbass = val;
            else if (tab == ApplicationTab.nmasking) this.devinfo.security.lock_functions_pswdlvl.blocks.nmasking = val;
            else if (tab == ApplicationTab.iir) this.devinfo.security.lock_functions_pswdlvl.blocks.iir = val;
            else if (tab == ApplicationTab.anc) this.devinfo.security.lock_functions_pswdlvl.blocks.anc = val;
            else if (tab == ApplicationTab.audio3D) this.devinfo.security.lock_functions_pswdlvl.blocks.audio3D = val;
            else if (tab == ApplicationTab.delayoverlay) this.devinfo.security.lock_functions_pswdlvl.blocks.delayoverlay = val;
            else if (tab == ApplicationTab.gainoverlay) this.devinfo.security.lock_functions_pswdlvl.blocks.gainoverlay = val;
            else if (tab == ApplicationTab.speaker) this.devinfo.security.lock_functions_pswdlvl.blocks.speakerblock = val;
        }

        /// <summary>
        /// Finds the first block in block_list whose my_tab equals the tab and asks it for the EQ
        /// type at the given preset/live memory and channel. If that block is not an
        /// EQFilterParams, or no block matches, the result is Unknown rather than an exception.
        /// CopyParams uses this to carry the source EQ type as the alignment value.
        /// </summary>
        public XF_CoreCommon.EQType GetEQType(int pr, int ch, ApplicationTab tab)
        {
            foreach (GenericBlockParams p in this.block_list)
            {
                if (p.my_tab == tab)
                {
                    EQFilterParams eqp;
                    eqp = p as EQFilterParams;
                    // The as-cast yields null for a non-EQ block, so this line turns a mismatched
                    // tab into Unknown.
                    if (eqp == null) return WCommon.EQType.Unknown;
                    return eqp.GetEQType(pr, ch);
                }
            }
            return WCommon.EQType.Unknown;
        }

        /// <summary>
        /// Unlike GetEQType, this method does not stop at the first match. It calls SetEQType on
        /// every block whose my_tab equals the tab.
        /// </summary>
        public void SetEqType(int pr, int ch, XF_CoreCommon.EQType eqtype, ApplicationTab tab)
        {
            foreach (GenericBlockParams p in this.block_list)
            {
                if (p.my_tab == tab)
                {
                    EQFilterParams eqp;
                    eqp = p as EQFilterParams;
                    eqp.SetEQType(pr, ch, eqtype);

                }
            }
        }

        /// <summary>
        /// Copies one block's settings, or every block's when dsttab is all, from srcdev at (srclv,
        /// srcch) to this device at (dstlv, dstch). srcdev may be this same device. For a crossover
        /// destination it also copies the gainout settings of each routed band. It then copies the
        /// bypass flag and, when bSendDSP is set, sends the DSP command that matches the block.
        /// </summary>
        public void CopyParams(DeviceParams srcdev, int srclv, int srcch, XF_CoreCommon.ApplicationTab srctab, int dstlv, int dstch, XF_CoreCommon.ApplicationTab dsttab, bool bSendDSP)
        {
            foreach (GenericBlockParams p in this.block_list)
            {
                // With dsttab all, every block is processed and the break at the end of the loop
                // is skipped. With a single tab, only the first matching block is handled.
                if(p.my_tab == dsttab || dsttab == ApplicationTab.all)
                {
                    // Blocks that are not EQ, crossover, limiter or FIR-out receive a boxed int 0
                    // as their alignment argument.
                    object newalign = 0;
                    // When srctab is all, each destination block reads from the source block of
                    // its own tab. Otherwise every destination block reads from the one named
                    // source tab.
                    XF_CoreCommon.ApplicationTab actualsrctab = (srctab == ApplicationTab.all) ? p.my_tab : srctab;
                    // For the four EQ tabs, the alignment is the source EQ type, found through the
                    // source device's block list by GetEQType.
                    if (p.my_tab == ApplicationTab.eqin1 || p.my_tab == ApplicationTab.eqin2 || p.my_tab == ApplicationTab.eqout1 || p.my_tab == ApplicationTab.eqout2)
                    {
                        newalign = srcdev.GetEQType(srclv, srcch, actualsrctab);
                    }
                    else if (p.my_tab == ApplicationTab.xover)
                    {
                        // The crossover alignment is a bool. It is false only when copying within
                        // the same device ID and the same live memory, for example a
                        // channel-to-channel copy inside live memory 0. Any copy across devices or
                        // live memories passes true.
                        bool userouting = true;
                        if (srcdev.ID == this.ID)
                        {    // if id is same, source & target didn't changed.
                            if (srclv == dstlv) userouting = false;
                        }
                        newalign = userouting;
                    }
                    else if (p.my_tab == ApplicationTab.limiter)
                    {
                        // Limiter and FIR-out alignments are taken from the source device, not
                        // from this one.
                        newalign = srcdev.GetLimiterAlignment();
                    }
                    else if (p.my_tab == ApplicationTab.firout)
                    {
                        newalign = srcdev.GetFIRAlignment();
                    }

                    // The source parameters are fetched with actualsrctab, so with srctab all each
                    // block receives the source data of the matching tab.
                    p.CopyParams(dstlv, dstch, newalign, srcdev.GetCurrentParams(srclv, srcch, actualsrctab), bSendDSP);
                    // This only runs for an explicit xover destination, never for all. For each
                    // source band j whose output channel is 0 or higher, the destination's band j
                    // is checked in the same way. When both are routed, gainout is copied from the
                    // source band's channel to the destination band's channel. For example, source
                    // band 0 on channel 3 and destination band 0 on channel 5 copy gainout from
                    // channel 3 to channel 5.
                    if (dsttab == ApplicationTab.xover)
                    {
                        XOVERChannelParams xp = srcdev.GetCurrentParams(srclv, srcch, actualsrctab) as XOVERChannelParams;
                        if (xp != null)
                        {
                            for (int j = 0, n = xp.out_map.band_outch.Length; j < n; j++)
                            {
                                if (xp.out_map.band_outch[j] >= 0)
                                {
                                    // The destination crossover map is read after p.CopyParams
                                    // above, so it reflects the routing just copied from the
                                    // source.
                                    XoverMap localoutmap = GetXoOutMap(dstlv, dstch);
                                    if (localoutmap != null)
                                    {
                                        // The recursive call uses gainout for both tabs, so it
                                        // never re-enters this crossover branch. It passes
                                        // bSendDSP through, so it may send its own DSP commands.
                                        if (localoutmap.band_outch[j] >= 0)
                                            CopyParams(srcdev, srclv, xp.out_map.band_outch[j], WCommon.ApplicationTab.gainout, dstlv, localoutmap.band_outch[j], WCommon.ApplicationTab.gainout, bSendDSP);
                                    }
                                }
                            }
                        }
                    }
                    // Bypass is copied after the parameters and after any gain copy. It is read
                    // from the source device at actualsrctab.
                    p.SetBypass(dstlv, dstch, srcdev.GetBypass(actualsrctab, srclv, srcch));
                    // Commands are chosen by comparing against dsttab, not p.my_tab. With dsttab
                    // all, input blocks therefore always fall to the PEQ_MUTING command.
                    if (bSendDSP == true)
                    {
                        // Input blocks get a block-specific bypass opcode that carries the new
                        // bypass value. A crossover destination gets OUTMOD_SET_ENABLE for each
                        // output channel of 0 or higher in this device's crossover map. Any other
                        // input block gets PEQ_MUTING with value 0.
                        if (p.direction == WCommon.DataFlow.input)
                        {
                            if(dsttab == ApplicationTab.iir)renmerel.DSPSendCommand(ID, false, WCommon.DevOpcode.PEQ_BYPASS, dstlv, dstch, 0, p.GetBypass(dstlv, dstch));
                            else if (dsttab == ApplicationTab.vbass) renmerel.DSPSendCommand(ID, false, WCommon.DevOpcode.VIRTUAL_BASS_BYPASS, dstlv, dstch, 0, p.GetBypass(dstlv, dstch));
                            else if (dsttab == ApplicationTab.nmasking) renmerel.DSPSendCommand(ID, false, WCommon.DevOpcode.NOISE_MASKING_BYPASS, dstlv, dstch, 0, p.GetBypass(dstlv, dstch));
                            else if (dsttab == ApplicationTab.anc) renmerel.DSPSendCommand(ID, false, WCommon.DevOpcode.ANC_BYPASS, dstlv, dstch, 0, p.GetBypass(dstlv, dstch));
                            else if (dsttab == ApplicationTab.audio3D) renmerel.DSPSendCommand(ID, false, WCommon.DevOpcode.AUDIO3D_BYPASS, dstlv, dstch, 0, p.GetBypass(dstlv, dstch));
                            else if (dsttab == ApplicationTab.xover)
                            {
                                // This reads the destination's own crossover map at (dstlv,
                                // dstch), so enable commands target this device's output channels.
                                XOVERChannelParams xp = this.GetCurrentParams(dstlv, dstch, actualsrctab) as XOVERChannelParams;
                                if (xp != null)
                                {
                                    for (int j = 0, n = xp.out_map.band_outch.Length; j < n; j++)
                                    {
                                        int val = xp.out_map.band_outch[j];
                                        if(val >= 0)renmerel.DSPSendCommand(this.ID, false, WCommon.DevOpcode.OUTMOD_SET_ENABLE, dstlv, val, 0, 0);
                                    }
                                }
                            }
                            else renmerel.DSPSendCommand(ID, false, WCommon.DevOpcode.PEQ_MUTING, dstlv, dstch, 0, 0);
                        }
                        else
                        {
                            // Every output-direction block sends OUTMOD_SET_ENABLE for the
                            // destination channel, whatever the tab.
                            renmerel.DSPSendCommand(ID, false, WCommon.DevOpcode.OUTMOD_SET_ENABLE, dstlv, dstch, 0, 0);
                        }
                    }
                    // Leaves after the first matching block, so a single-tab copy never touches a
                    // later block with the same tab.
                    if(dsttab != ApplicationTab.all)break;
                }
            }
        }
        /// <summary>
        /// Writes the device state as a positional binary record. First come the I/O counts, then
        /// per-live-memory pin and module data. Next, unless bOnlyPrData is set, come the global
        /// amplifier, firmware, board and pin tables. The preset table and live-memory flags
        /// follow. Then, again unless bOnlyPrData is set, come the network, security, lock,
        /// Bluetooth, state and licence fields. Last come per-block bypass and hidden flags,
        /// sources and zones. Booleans are written as 1/0 integers, and mainid is used only when
        /// saving the zones.
        /// </summary>
        public void SaveSystemSetup(BinaryWriter bw, int mainid, bool bOnlyPrData = false)
        {
            // n is the number of live memories. It bounds the per-live-memory sections here and
            // the live_info and bypass/hidden loops further down, so all of them cover the same
            // count.
            int n = this.NumLiveMem;

            // dynamic data
            bw.Write(n);
            // These pin and module counts are written before the loops they size, so a reader
            // knows how many records follow. Several of them are written again in the global
            // section.
            bw.Write((Int32)NumPinIn);
            bw.Write((Int32)NumPinOut);
            bw.Write((Int32)NumModIn);
            bw.Write((Int32)NumModOut);
            bw.Write((Int32)this.devinfo.boardInfo.num_HW_in);
            bw.Write((Int32)this.devinfo.boardInfo.num_HW_out);
            bw.Write((Int32)this.devinfo.boardInfo.num_aux_ad);
            bw.Write((Int32)this.devinfo.boardInfo.num_aux_in);
            bw.Write((Int32)this.devinfo.boardInfo.num_aux_out);

            // For each live memory, input pins, output pins, input modules and output modules are
            // written in that order. After them, a second pass over the input and output pins adds
            // codec fields.
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < NumPinIn; j++)
                {
                    bw.Write((int)(pin_input[i][j].enable ? 1 : 0));
                    bw.Write((int)(pin_input[i][j].mute ? 1 : 0));
                    bw.Write((int)(pin_input[i][j].solo ? 1 : 0));
                    bw.Write((double)pin_input[i][j].codec.gain);
                    bw.Write((int)(pin_input[i][j].codec.bLineBoost ? 1 : 0));
                    // Labels are written by Utility.SaveStringInFile with the DSPNAME_MAXLEN
                    // limit, the same as the output pin and device name fields.
                    Utility.SaveStringInFile(bw, pin_input[i][j].label, WCommon.CommonDef.DSPNAME_MAXLEN);
                    bw.Write((int)pin_input[i][j].source_idx);
                    bw.Write((int)pin_input[i][j].source_side);
                }
                for (int j = 0; j < NumPinOut; j++)
                {
                    bw.Write((int)(pin_output[i][j].enable ? 1 : 0));
                    bw.Write((int)(pin_output[i][j].mute ? 1 : 0));
                    bw.Write((int)(pin_output[i][j].solo ? 1 : 0));
                    Utility.SaveStringInFile(bw, pin_output[i][j].label, WCommon.CommonDef.DSPNAME_MAXLEN);
                    bw.Write((Int32)(pin_output[i][j].ampl.bLimiterEnable ? 1 : 0));   // override limiter enable flag
                    bw.Write((double)pin_output[i][j].ampl.limiter.thPeak);
                    bw.Write((double)pin_output[i][j].ampl.limiter.thRMS);
                    // Each limiter time is stored twice: first as milliseconds in a double, then
                    // as the raw sample count, also in a double.
                    double delayms = Utility.ConvertDelay(UMType.ms, pin_output[i][j].ampl.limiter.release_time, UMType.smpl, 0);
                    bw.Write(delayms);
                    bw.Write((double)pin_output[i][j].ampl.limiter.release_time);
                    delayms = Utility.ConvertDelay(UMType.ms, pin_output[i][j].ampl.limiter.lookahead_time, UMType.smpl, 0);
                    bw.Write(delayms);
                    bw.Write((double)pin_output[i][j].ampl.limiter.lookahead_time);
                    delayms = Utility.ConvertDelay(UMType.ms, pin_output[i][j].ampl.limiter.attack_time, UMType.smpl, 0);
                    bw.Write(delayms);
                    bw.Write((double)pin_output[i][j].ampl.limiter.attack_time);
                    bw.Write((int)pin_output[i][j].outmod);
                    bw.Write((Int32)pin_output[i][j].pt_index);
                }

                for (int j = 0; j < NumModIn; j++)
                {
                    // Module mute flags are written as UInt32 1/0 values, while the pin booleans
                    // above use int. Both are four bytes, but the declared type differs per field.
                    bw.Write((UInt32)(module_input[i][j].bMute ? 1 : 0));
                    bw.Write((int)module_input[i][j].zone_id);
                    bw.Write((UInt32)module_input[i][j].zone_type);
                    bw.Write((UInt32)module_input[i][j].zone_xotype);
                }
                for (int j = 0; j < NumModOut; j++)
                {
                    bw.Write((UInt32)(module_output[i][j].bMute ? 1 : 0));
                    bw.Write((int)module_output[i][j].zone_id);
                    bw.Write((UInt32)module_output[i][j].zone_type);
                    bw.Write((UInt32)module_output[i][j].zone_xotype);
                }
                // This second pin pass comes after the module records inside the same live-memory
                // iteration, not after all live memories. A reader must interleave it in the same
                // way.
                for (int j = 0; j < NumPinIn; j++)
                {
                    bw.Write((double)pin_input[i][j].codec.phGain);
                    bw.Write((int)(pin_input[i][j].codec.bPhantom ? 1 : 0));
                    bw.Write((int)(pin_input[i][j].codec.bPhReduction ? 1 : 0));
                    bw.Write((int)(pin_input[i][j].codec.bSPDIFtoslink ? 1 : 0));
                    bw.Write((int)(pin_input[i][j].codec.bBalanced ? 1 : 0));
                }
                for (int j = 0; j < NumPinOut; j++)
                {
                    bw.Write((double)pin_output[i][j].codec.gain);
                    bw.Write((int)(pin_output[i][j].codec.bSPDIFtoslink ? 1 : 0));
                    bw.Write((int)(pin_output[i][j].codec.bBalanced ? 1 : 0));
                }
            }
            // Everything inside this block is global to the device. With bOnlyPrData true, the
            // record goes straight from the per-live-memory data to the preset table.
            if (bOnlyPrData == false)
            {
                // global parameters
                bw.Write((int)(GetHWLimiterAlignment() ? 1 : 0));

                // One amplifier record is written per output pin, indexed by NumPinOut. It is not
                // indexed by pin_amplifier.Length, unlike the board pin tables further down.
                for (int i = 0; i < NumPinOut; i++)
                {
                    bw.Write((double)pin_amplifier[i].gain);
                    bw.Write((double)pin_amplifier[i].maxvolt);
                    bw.Write((int)pin_amplifier[i].mode);
                    bw.Write((int)pin_amplifier[i].resistance);
                    bw.Write((double)pin_amplifier[i].impedance);
                    bw.Write((int)(pin_amplifier[i].powermute ? 1 : 0));
                    bw.Write((int)(pin_amplifier[i].powerdown ? 1 : 0));
                    bw.Write((int)(pin_amplifier[i].enable ? 1 : 0));
                }

                bw.Write((int)this.devinfo.Gender);
                bw.Write((int)this.devinfo.Inconsistent);
                bw.Write((int)(this.devinfo.IsSync ? 1 : 0));
                //----- firmware revision info-----
                this.devinfo.fwInfo.version.Save(bw);
                bw.Write((int)this.devinfo.fwInfo.patch_rev);
                bw.Write((int)this.devinfo.fwInfo.bootloader_rev);
                //------serial number info------
                bw.Write((UInt64)this.devinfo.boardInfo.SN);
                bw.Write((UInt64)this.devinfo.boardInfo.daughterSN);
                bw.Write((Int32)this.devinfo.boardInfo.num_HW_in);
                bw.Write((Int32)this.devinfo.boardInfo.num_HW_out);
                bw.Write((Int32)this.NumPinIn);
                bw.Write((Int32)this.NumPinOut);
                bw.Write((Int32)this.NumModIn);
                bw.Write((Int32)this.NumModOut);
                bw.Write((Int32)this.NumModInLight);
                bw.Write((Int32)this.NumModOutLight);
                bw.Write(this.devinfo.fwInfo.available_LCD);
                bw.Write(this.devinfo.fwInfo.available_standBy_manual);
                bw.Write(this.devinfo.fwInfo.available_standBy_auto);
                bw.Write(this.devinfo.fwInfo.available_amplistandBy_auto);
                bw.Write(this.devinfo.fwInfo.available_LowPowerRTInfo);
                bw.Write(this.devinfo.fwInfo.available_thermalMonitor);
                bw.Write(this.devinfo.fwInfo.available_logevent);
                bw.Write((Int32)this.devinfo.fwInfo.available_perceptblock);
                bw.Write(this.devinfo.fwInfo.available_HLProtocol);
                bw.Write((Int32)this.devinfo.fwInfo.num_preset);
                bw.Write((Int32)this.devinfo.fwInfo.fir_ordermax);
                bw.Write((Int32)this.devinfo.fwInfo.maxsweep_len);
                bw.Write((Int32)this.devinfo.fwInfo.testloopIO_maxpath);
                bw.Write((double)this.devinfo.fwInfo.out_level_deprecated);
                // The codec references are written per pin, so incodec_ref and outcodec_ref must
                // hold at least NumPinIn and NumPinOut entries.
                for (int i = 0; i < NumPinIn; i++)
                    this.devinfo.fwInfo.incodec_ref[i].SaveInFile(bw);
                for (int i = 0; i < NumPinOut; i++)
                    this.devinfo.fwInfo.outcodec_ref[i].SaveInFile(bw);
                //------board info------
                bw.Write((byte)this.devinfo.boardInfo.CoreVer);
                bw.Write((byte)this.devinfo.boardInfo.BoardVer);
                bw.Write((byte)this.devinfo.boardInfo.BoardFamily);
                bw.Write((UInt32)this.devinfo.boardInfo.HWFix_Revision);
                bw.Write((UInt32)this.FWType);
                bw.Write((UInt32)this.devinfo.ID);
                Utility.SaveStringInFile(bw, this.devinfo.Name, WCommon.CommonDef.DSPNAME_MAXLEN);
                bw.Write((UInt32)this.devinfo.audio_settings.SampleRate);
                bw.Write((float)this.devinfo.master_gain);
                bw.Write((byte)this.devinfo.boardInfo.DSPModel);
                bw.Write((byte)this.devinfo.boardInfo.MCUModel);
                bw.Write((byte)this.devinfo.boardInfo.FlashModel);
                bw.Write((byte)this.devinfo.boardInfo.clock);
                bw.Write((byte)this.devinfo.boardInfo.BTModel);
                bw.Write((int)this.devinfo.boardInfo.manufacturer_id);
                // The model name is written with a fixed limit of 20, not DSPNAME_MAXLEN.
                Utility.SaveStringInFile(bw, this.devinfo.boardInfo.model_name, 20);
                bw.Write((Int32)((this.devinfo.boardInfo.comm_interface.bRS232 == true) ? 1 : 0));
                bw.Write((Int32)((this.devinfo.boardInfo.comm_interface.bRS485 == true) ? 1 : 0));
                bw.Write((Int32)((this.devinfo.boardInfo.comm_interface.bUSB == true) ? 1 : 0));
                bw.Write((Int32)((this.devinfo.boardInfo.comm_interface.bEthernet == true) ? 1 : 0));
                bw.Write((Int32)((this.devinfo.boardInfo.comm_interface.bBluetooth == true) ? 1 : 0));
                // Each board pin table writes three UInt32 values per entry and no count. The
                // reader must already know each table's length. The aux tables below write only
                // two values per entry.
                for (int i = 0; i < this.devinfo.boardInfo.pin_amplifier.Length; i++)
                {
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_amplifier[i].IDtype);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_amplifier[i].idx);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_amplifier[i].ch);
                }
                for (int i = 0; i < this.devinfo.boardInfo.pin_dac.Length; i++)
                {
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_dac[i].IDtype);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_dac[i].idx);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_dac[i].ch);
                }
                for (int i = 0; i < this.devinfo.boardInfo.pin_adc.Length; i++)
                {
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_adc[i].IDtype);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_adc[i].idx);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_adc[i].ch);
                }
                for (int i = 0; i < this.devinfo.boardInfo.pin_premic.Length; i++)
                {
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_premic[i].IDtype);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_premic[i].idx);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_premic[i].ch);
                }
                // GPIO, external hardware control and both standby settings serialize themselves
                // in this order.
                this.gpio.SaveInFile(bw);
                this.extHWctr.SaveInFile(bw);
                this.devinfo.audio_settings.standby.SaveInFile(bw);
                this.devinfo.audio_settings.amplistandby.SaveInFile(bw);
                bw.Write((Int32)this.devinfo.audio_settings.FrameSize);
                // The frame-size and sample-rate availability flags are written as exactly 20 ints
                // each, whatever the array lengths.
                for (int i = 0; i < 20; i++)
                {
                    if (this.devinfo.fwInfo.availableFS[i] == true) bw.Write((Int32)(1));
                    else bw.Write((Int32)(0));
                }
                for (int i = 0; i < 20; i++)
                {
                    if (this.devinfo.fwInfo.availableSR[i] == true) bw.Write((Int32)(1));
                    else bw.Write((Int32)(0));
                }
                bw.Write((Int32)((this.devinfo.audio_settings.bMicFront == true) ? 1 : 0));
                bw.Write((Int32)(this.devinfo.audio_settings.bSRDante ? 1 : 0));
                bw.Write((Int32)this.devinfo.boardInfo.num_aux_ad);
                bw.Write((Int32)this.devinfo.boardInfo.num_aux_in);
                bw.Write((Int32)this.devinfo.boardInfo.num_aux_out);
                for (int i = 0; i < this.devinfo.boardInfo.pin_aux_in.Length; i++)
                {
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_aux_in[i].IDtype);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_aux_in[i].ch);
                }
                for (int i = 0; i < this.devinfo.boardInfo.pin_aux_out.Length; i++)
                {
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_aux_out[i].IDtype);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_aux_out[i].ch);
                }
                for (int i = 0; i < this.devinfo.boardInfo.pin_aux_ad.Length; i++)
                {
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_aux_ad[i].IDtype);
                    bw.Write((UInt32)this.devinfo.boardInfo.pin_aux_ad[i].ch);
                }

                bw.Write((double)this.devinfo.PositionLeft);
                bw.Write((double)this.devinfo.PositionTop);
            }
            // A null preset table writes a count of 0 so the reader sees no presets. Otherwise
            // num_preset is written and that many entries follow, so preset_info must have at
            // least num_preset entries.
            if (this.devinfo.preset_info == null)
            {
                bw.Write((Int32)(0));
            }
            else
            {
                bw.Write((Int32)this.devinfo.fwInfo.num_preset);
                for (int i = 0; i < this.devinfo.fwInfo.num_preset; i++)
                {
                    Utility.SaveStringInFile(bw, this.devinfo.preset_info[i].label, WCommon.CommonDef.DSPNAME_MAXLEN);
                    bw.Write((Int32)((this.devinfo.preset_info[i].bEmpty == true) ? 1 : 0));
                    bw.Write((Int32)this.devinfo.preset_info[i].id);
                    bw.Write((Int32)this.devinfo.preset_info[i].map_size);
                    // Each preset map entry writes four length-prefixed arrays: mixer inputs,
                    // crossover band output channels, crossover outputs and crossover inputs. For
                    // example, 4 mixer inputs write the value 4 followed by four 1/0 ints.
                    for (int j = 0; j < this.devinfo.preset_info[i].map_size; j++)
                    {
                        int cnt = this.devinfo.preset_info[i].map[j].mixer.input.Length;
                        bw.Write((Int32)cnt);
                        for (int k = 0; k < cnt; k++)
                        {
                            bw.Write((Int32)((this.devinfo.preset_info[i].map[j].mixer.input[k] == true) ? 1 : 0));
                        }
                        cnt = this.devinfo.preset_info[i].map[j].xo_out.band_outch.Length;
                        bw.Write((Int32)cnt);
                        for (int k = 0; k < cnt; k++)
                        {
                            // Band output channels are written as raw ints, so negative values are
                            // stored unchanged, unlike the boolean arrays.
                            bw.Write((Int32)(this.devinfo.preset_info[i].map[j].xo_out.band_outch[k]));
                        }
                        cnt = this.devinfo.preset_info[i].map[j].xo_out.output.Length;
                        bw.Write((Int32)cnt);
                        for (int k = 0; k < cnt; k++)
                        {
                            bw.Write((Int32)((this.devinfo.preset_info[i].map[j].xo_out.output[k] == true) ? 1 : 0));
                        }
                        cnt = this.devinfo.preset_info[i].map[j].xo_in.input.Length;
                        bw.Write((Int32)cnt);
                        for (int k = 0; k < cnt; k++)
                        {
                            bw.Write((Int32)((this.devinfo.preset_info[i].map[j].xo_in.input[k] == true) ? 1 : 0));
                        }
                    }
                }
            }
            // Live-memory info is always written, even with bOnlyPrData, as one preset index plus
            // two flags for each of the n live memories.
            for (int i = 0; i < n; i++)
            {
                bw.Write((Int32)this.devinfo.live_info[i].preset);
                bw.Write((Int32)(this.devinfo.live_info[i].bModified == true ? 1 : 0));
                bw.Write((Int32)((this.devinfo.live_info[i].bEmpty == true) ? 1 : 0));
            }
            if (bOnlyPrData == false)
            {

                // A fixed UInt32 is written ahead of the communication fields. It is written as it
                // stands and not computed from anything.
                bw.Write((uint)2);
                bw.Write((UInt32)this.devinfo.comm_info.handle);
                for (int i = 0; i < 4; i++)
                    bw.Write((UInt32)this.devinfo.comm_info.Address[i]);
                bw.Write((this.devinfo.comm_info.subnetmask));
                bw.Write((this.devinfo.comm_info.gateway));
                bw.Write((Int32)(this.devinfo.comm_info.bUseDHCP == true ? 1 : 0));
                bw.Write((this.devinfo.comm_info.macaddress));
                bw.Write((this.devinfo.security.Password));
                bw.Write((Int32)(this.devinfo.security.IsLocked == true ? 1 : 0));
                // Password-level block locks are written for 20 positions. The tab at each
                // position comes from the firmware tab list. A position that resolves to other
                // writes LockType.none instead of calling GetBlockLock.
                for (int i = 0; i < 20; i++)
                {
                    XF_CoreCommon.ApplicationTab tab = renmerel.GetCurrentFWTAbList_byPos(this, i, false);
                    LockType lt = LockType.none;
                    if (tab != ApplicationTab.other)
                        lt = GetBlockLock(tab, true);
                    bw.Write((Int32)lt);
                }
                // The speaker block lock is written separately, after the positional list.
                bw.Write((Int32)this.devinfo.security.lock_functions_pswdlvl.blocks.speakerblock);
                this.devinfo.security.lock_functions_pswdlvl.features.SaveInFile(bw);

                // Manager-level block locks are saved per position by their own SaveInFile, which
                // receives the resolved tab, including other.
                for (int i = 0; i < 20; i++)
                {
                    XF_CoreCommon.ApplicationTab tab = renmerel.GetCurrentFWTAbList_byPos(this, i, false);
                    this.devinfo.security.lock_functions_manlvl.blocks.SaveInFile(bw, tab);
                }
                this.devinfo.security.lock_functions_manlvl.features.SaveInFile(bw);
                this.devinfo.fwInfo.lock_features.SaveInFile(bw);
                bw.Write((int)this.devinfo.security.LCDpswd);
                bw.Write((int)this.bluetooth.pincode);
                bw.Write((int)((this.bluetooth.bEnable == true) ? 1 : 0));
                bw.Write((int)((this.bluetooth.bAutoVisible == true) ? 1 : 0));
                bw.Write((int)((this.devinfo.state.bRTInfo_LowPower == true) ? 1 : 0));
                bw.Write((int)((this.devinfo.state.bCPUOverload == true) ? 1 : 0));
                bw.Write((int)((this.devinfo.state.bStreaming == true) ? 1 : 0));
                bw.Write((int)((this.devinfo.bFinalized == true) ? 1 : 0));
                bw.Write((int)((this.devinfo.state.bSPDIF_datapresent == true) ? 1 : 0));
                bw.Write((int)((this.devinfo.state.bIdentify == true) ? 1 : 0));
                bw.Write((int)((this.keepalive.Disabled == true) ? 1 : 0));
                bw.Write((int)((this.devinfo.state.bExtConnected == true) ? 1 : 0));
                bw.Write((float)this.devinfo.state.cpu_load);
                // A fixed 13 licence entries are written as UInt64, so lic_array must have at
                // least 13 elements.
                for (int i = 0; i < 13; i++)
                    bw.Write((UInt64)this.devinfo.lic_array[i]);
            }
            // Bypass flags are written per block in block_list order, with n times NumModMax ints
            // per block and no count. For example, 3 blocks, 2 live memories and NumModMax 8 give
            // 48 ints. Changing block_list order or contents changes this layout.
            foreach (GenericBlockParams p in this.block_list)
            {
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < this.NumModMax; j++)
                    {
                        bool val = p.GetBypass(i, j);
                        bw.Write((Int32)(val == true ? 1 : 0));
                    }
                }
            }
            // Hidden flags repeat the bypass layout exactly and follow only after all bypass flags
            // are written.
            foreach (GenericBlockParams p in this.block_list)
            {
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < this.NumModMax; j++)
                    {
                        bool val = p.GetHidden(i, j);
                        bw.Write((Int32)(val == true ? 1 : 0));
                    }
                }
            }
            // Sources and zones close the record. Only the zone writer receives mainid.
            this.sources.SaveInFile(bw);
            this.zones.SaveInFile(bw, (int)mainid);
        }
        /// <summary>
        /// Writes live-memory data for the blocks selected by tab, one after another in block_list
        /// order. With all, every block is written; with allinput or alloutput, only blocks of that
        /// direction. Otherwise the first block whose my_tab equals tab is written and the loop
        /// stops. The default is a cast integer that is compared in the same way.
        /// </summary>
        public void SaveLiveMemDataInFile(BinaryWriter bw, int lv, int ch, ApplicationTab tab = (ApplicationTab)(-99))
        {
            foreach (GenericBlockParams p in this.block_list)
            {
                // The group cases do not break, so every qualifying block is written. A direct tab
                // match breaks on the first hit, so a later block with the same tab is never
                // written.
                if (tab == ApplicationTab.all || (tab == ApplicationTab.allinput && p.direction == DataFlow.input) || (tab == ApplicationTab.alloutput && p.direction == DataFlow.output)) p.SaveLiveMemDataInFile_Binary(bw, lv, ch);
                else if (p.my_tab == tab)
                {
                    p.SaveLiveMemDataInFile_Binary(bw, lv, ch);
                    break;
                }
            }

        }
        /// <summary>
        /// Uses the same tab selection as SaveLiveMemDataInFile, but writes each selected block's
        /// hardware preset data for one channel, with no live-memory index.
        /// </summary>
        public void SaveHWPresetDataInFile(BinaryWriter bw, int ch, ApplicationTab tab = (ApplicationTab)(-99))
        {
            foreach (GenericBlockParams p in this.block_list)
            {
                if (tab == ApplicationTab.all || (tab == ApplicationTab.allinput && p.direction == DataFlow.input) || (tab == ApplicationTab.alloutput && p.direction == DataFlow.output)) p.SaveHWPresetDataInFile_Binary(bw, ch);
                else if (p.my_tab == tab)
                {
                    p.SaveHWPresetDataInFile_Binary(bw, ch);
                    break;
                }
            }
        }
        /// <summary>
        /// Uses the same tab selection again, but writes each selected block's link manager state
        /// instead of channel data.
        /// </summary>
        public void SaveLinkBlockInFile(BinaryWriter bw, ApplicationTab tab = (ApplicationTab)(-99))
        {
            foreach (GenericBlockParams p in this.block_list)
            {
                if (tab == ApplicationTab.all || (tab == ApplicationTab.allinput && p.direction == DataFlow.input) || (tab == ApplicationTab.alloutput && p.direction == DataFlow.output)) p.linkman.SaveInFile_Binary(bw);
                else if (p.my_tab == tab)
                {
                    p.linkman.SaveInFile_Binary(bw);
                    break;
                }
            }
        }
    }
}
