/*
 * Restores a device's saved system setup from a binary stream into this DeviceParams instance,
 * with the revision number `rev` deciding which fields are present, which are read and dropped,
 * and which get default values. The reads run in a fixed order: live-memory and channel counts,
 * then per-live-memory pin and module parameters, then the firmware and board description, preset
 * headers and zone maps, live-memory states, communication and security settings, per-block bypass
 * and hidden flags, and finally sources and zones. BinaryReader has no framing, so each
 * revision-gated read must match the stored layout exactly, or every later field is misread.
 * Allocation helpers are called at fixed points between reads, so moving a call changes which
 * counts it sees.
 */
using System;

using System.ComponentModel;
using System.IO;
using System.Linq;

using static XF_CoreCommon.WCommon;
using XF_CoreShared;
using RenmeRel;
using RenmeRel.DataBlocks;

namespace RenmeRel
{
	public partial class DeviceParams : INotifyPropertyChanged
	{

		/// <summary>
		/// `rev` is compared against RevChange thresholds throughout. `maxch_legacy` is the channel
		/// count used by older layouts and the cap on default counts. `mainid` is only passed on to
		/// zones.LoadFromFile. When `bOnlyPrData` is true, the hardware and security sections are
		/// not read at all, so the stream must not contain them.
		/// </summary>
		public void LoadSystemSetup(BinaryReader br, int rev, int mainid, int maxch_legacy, bool bOnlyPrData = false)
		{
			
			//avant il y avait 3 modules 24 canaux, mais on ne lisais en fait que 6 modules!
			int nInMods = br.ReadInt32();
			// Scratch variable. It receives values that are read only to move the stream past
			// fields this method does not keep.
			int iTemp;
			if (rev < RevChange.M22COMPATIBILITY)
            {
				// The count is always read, which consumes its four bytes, but for older revisions
				// it is replaced by 6. Every per-live-memory loop below then runs six times.
				nInMods = 6;
            }
			devinfo.fwInfo.num_livemem = nInMods;

			//allocation défaut
			int NumPinIn = Math.Min(32, maxch_legacy);
			// Defaults are capped at both 32 and maxch_legacy. For example, maxch_legacy = 24
			// gives 24 for all six pin, module and converter counts, while the three aux counts
			// stay at 16.
			int	NumPinOut = Math.Min(32, maxch_legacy);
			int	NumModIn = Math.Min(32, maxch_legacy);
			int	NumModOut = Math.Min(32, maxch_legacy);
			int	NumAdc = Math.Min(32, maxch_legacy);
			int	NumDac = Math.Min(32, maxch_legacy);
			int	NumAuxAd = 16;
			int NumAuxIn = 16;
			int NumAuxOut = 16;

			// From this revision on, nine counts are stored explicitly in this order: pin in, pin
			// out, module in, module out, ADC, DAC, aux AD, aux in, aux out.
			if (rev >= RevChange.NUMCHSW_MAX_OPT)
			{
				NumPinIn = br.ReadInt32();
				NumPinOut = br.ReadInt32();
				NumModIn = br.ReadInt32();
				NumModOut = br.ReadInt32();
				NumAdc = br.ReadInt32();
				NumDac = br.ReadInt32();

				NumAuxAd = br.ReadInt32();
				NumAuxIn = br.ReadInt32();
				NumAuxOut = br.ReadInt32();
			}
			devinfo.fwInfo.num_pinin = NumPinIn;
			devinfo.fwInfo.num_pinout = NumPinOut;
			devinfo.fwInfo.num_inmod = NumModIn;
			devinfo.fwInfo.num_outmod = NumModOut;
			devinfo.boardInfo.num_HW_in = NumAdc;
			devinfo.boardInfo.num_HW_out = NumDac;

			devinfo.boardInfo.num_aux_ad = NumAuxAd;
			devinfo.boardInfo.num_aux_in = NumAuxIn;
			devinfo.boardInfo.num_aux_out = NumAuxOut;

			// Runs only after the counts are written into fwInfo and boardInfo, so any sizing
			// these calls derive from them sees the values from this stream.
			if (bNUMCHSW_MAX_default)
            {
				InitAlloc_NUMCHSW_MAX_Depending();
				devinfo.fwInfo.InitAllocVect();
				devinfo.boardInfo.InitAllocVect();
			}


			//loading paramters
			for ( int nlive=0; nlive<nInMods; nlive++)
			{
                // The local counts drive these loops. pin_input[nlive] and pin_output[nlive] must
                // hold at least that many entries, or an IndexOutOfRangeException is thrown
                // partway through the read.
                for ( int i=0; i<NumPinIn; i++)
				{ 			
					// Booleans are stored as 32-bit integers. Only the value 1 gives true; 0 and
					// any other value give false.
					pin_input[nlive][i].enable = br.ReadInt32() == 1 ? true:false;
					pin_input[nlive][i].mute = br.ReadInt32() == 1 ? true : false;
					if (rev >= RevChange.MATRIX_MOD)
					{ 
						pin_input[nlive][i].solo = br.ReadInt32() == 1 ? true : false;
					}
					else
					{
						pin_input[nlive][i].solo = false;
					}
					pin_input[nlive][i].codec.gain = br.ReadDouble();
					pin_input[nlive][i].codec.bLineBoost = br.ReadInt32()==1 ? true:false;								

					// Older layouts store a length word before the label. It is consumed here and
					// not used.
					if (rev < RevChange.ALLDATAINPRESET)
						iTemp = br.ReadInt32();//string length

				    Utility.LoadStringFromFile(br, ref pin_input[nlive][i].label, CommonDef.DSPNAME_MAXLEN, false);

					// -1 marks an input with no source index when the stream predates sources.
					if (rev >= RevChange.SOURCESnMORE)
						pin_input[nlive][i].source_idx = br.ReadInt32();
					else
						pin_input[nlive][i].source_idx = -1;

					if (rev >= RevChange.MATRIX_MOD)
					{ 
						pin_input[nlive][i].source_side = (ZoneSideType)br.ReadInt32();
					}
					else
					{
						// Layouts before MATRIX_MOD carry no side information, so inputs default
						// to ZoneSideType.Both.
						pin_input[nlive][i].source_side = ZoneSideType.Both;
					}
				}

				for ( int i=0; i<NumPinOut; i++)
				{ 
					pin_output[nlive][i].enable = br.ReadInt32() == 1 ? true:false;

					if (rev >= RevChange.MATRIX_MOD)
					{ 
						pin_output[nlive][i].mute = br.ReadInt32() == 1 ? true : false;
						pin_output[nlive][i].solo = br.ReadInt32() == 1 ? true : false;						
					}
					else
					{
						pin_output[nlive][i].mute = false;
						pin_output[nlive][i].solo = false;
					}
					
					if (rev < RevChange.AMPLIENABLE_osLV)
					{ 
						// pin_amplifier is indexed by channel only, not by live memory. Each pass
						// over nlive overwrites the same entry, so the value from the last live
						// memory is the one that remains.
						pin_amplifier[i].powermute = br.ReadInt32() == 1 ? true : false;
					}

					if (rev < RevChange.ALLDATAINPRESET)
						iTemp = br.ReadInt32();//string length

					Utility.LoadStringFromFile(br, ref pin_output[nlive][i].label, CommonDef.DSPNAME_MAXLEN, false);

					pin_output[nlive][i].ampl.bLimiterEnable = br.ReadInt32()==1 ? true:false;
					pin_output[nlive][i].ampl.limiter.thPeak = br.ReadDouble();
					pin_output[nlive][i].ampl.limiter.thRMS = br.ReadDouble();
					// compress_time and zero_time are held only in locals. They occupy stream
					// positions between the stored limiter values, so reading them keeps the
					// following doubles aligned.
					double compress_time = br.ReadDouble();
					pin_output[nlive][i].ampl.limiter.release_time = br.ReadDouble();
					double zero_time = br.ReadDouble();
					pin_output[nlive][i].ampl.limiter.lookahead_time = br.ReadDouble();
					if (rev >= RevChange.ATTACKTIME)
                    {
						zero_time = br.ReadDouble();
						pin_output[nlive][i].ampl.limiter.attack_time = br.ReadDouble();
                    }

					if (rev >= RevChange.MATRIX_MOD)
					{ 
						pin_output[nlive][i].outmod = br.ReadInt32();
					}
					else
					{
						// Without a stored mapping, output pin i is routed to output module i.
						pin_output[nlive][i].outmod = i;
					}

					if (rev >= RevChange.PIN_PASSTHROUGH)
					{
						pin_output[nlive][i].pt_index = br.ReadInt32();
					}
					else
					{
						// -1 marks an output pin with no pass-through index in older layouts.
						pin_output[nlive][i].pt_index = -1;
					}
				}

				if (rev >= RevChange.ALLDATAINPRESET)								
				{

					// Layouts before MATRIX_MOD store only mute flags, always maxch_legacy of each
					// regardless of the module counts. The zone fields then get the uint.MaxValue
					// sentinel, which the zone check near the end of the method skips.
					if (rev < RevChange.MATRIX_MOD)
					{ 
						for (int i = 0; i < maxch_legacy; i++)
						{
							module_input[nlive][i].bMute = br.ReadInt32() == 1 ? true : false;
						}
						for (int i = 0; i < maxch_legacy; i++)
						{
							module_output[nlive][i].bMute = br.ReadInt32() == 1 ? true : false;
						}

						for (int i = 0; i < maxch_legacy; i++)
						{
							module_input[nlive][i].zone_id = uint.MaxValue;
							module_input[nlive][i].zone_type = ZoneSideType.Both;
							module_input[nlive][i].zone_xotype = ZoneXoverType.Both;
							module_output[nlive][i].zone_id = uint.MaxValue;
							module_output[nlive][i].zone_type = ZoneSideType.Both;
							module_output[nlive][i].zone_xotype = ZoneXoverType.Both;
						}
					}
                    else
                    {
						// Newer layouts store four fields per module, using the module counts read
						// at the start.
						for (int i = 0; i < NumModIn; i++)
						{
							module_input[nlive][i].bMute = br.ReadInt32() == 1 ? true : false;
							module_input[nlive][i].zone_id = br.ReadUInt32();
							module_input[nlive][i].zone_type = (ZoneSideType)br.ReadInt32();
							module_input[nlive][i].zone_xotype = (ZoneXoverType)br.ReadInt32();
						}
						for (int i = 0; i < NumModOut; i++)
						{
							module_output[nlive][i].bMute = br.ReadInt32() == 1 ? true : false;
							module_output[nlive][i].zone_id = br.ReadUInt32();
							module_output[nlive][i].zone_type = (ZoneSideType)br.ReadInt32();
							module_output[nlive][i].zone_xotype = (ZoneXoverType)br.ReadInt32();
						}
					}

					for (int i = 0; i < NumPinIn; i++)
					{ 
						pin_input[nlive][i].codec.phGain = br.ReadDouble();
						pin_input[nlive][i].codec.bPhantom = br.ReadInt32()==1 ? true:false;
						pin_input[nlive][i].codec.bPhReduction = br.ReadInt32()==1 ? true:false;
						pin_input[nlive][i].codec.bSPDIFtoslink = br.ReadInt32()==1 ? true:false;
						// The balanced flag exists only from CODEC_BALUNBAL. Older streams leave
						// bBalanced at whatever value it already had.
						if (rev >= RevChange.CODEC_BALUNBAL)
                        {
							pin_input[nlive][i].codec.bBalanced = br.ReadInt32() == 1 ? true : false;
						}
					}

					for (int i = 0; i < NumPinOut; i++)
					{ 
						pin_output[nlive][i].codec.gain = br.ReadDouble();
						pin_output[nlive][i].codec.bSPDIFtoslink = br.ReadInt32()==1 ? true:false;
						if (rev >= RevChange.CODEC_BALUNBAL)
						{
							pin_output[nlive][i].codec.bBalanced = br.ReadInt32() == 1 ? true : false;
						}
					
						if (rev < RevChange.AMPLIENABLE_osLV)
						{ 
							pin_amplifier[i].powerdown = br.ReadInt32()==1 ? true:false;
							pin_amplifier[i].enable = br.ReadInt32()==1 ? true:false;
						}

						// The amplifier gain is stored once per live memory in these layouts, but
						// only live memory 0 supplies pin_amplifier[i].gain. The other copies are
						// read only to advance the stream.
						if (rev < RevChange.MOVEGAINAMPLI)
						{ 
							double ampgain = br.ReadDouble();
							if (nlive == 0)
							{ 
								pin_amplifier[i].gain = ampgain;
							}
						}
					}


				}

				//channelsolo
				if ((rev >= RevChange.CHANNELSOLO) && (rev < RevChange.MATRIX_MOD))
				{	
					for (int i=0; i < maxch_legacy; i++)
						pin_input[nlive][i].solo = br.ReadInt32() == 1 ? true:false;
								
					for (int i=0; i < maxch_legacy; i++)
						pin_output[nlive][i].solo = br.ReadInt32() == 1 ? true:false;
				}
									
				// Two arrays of maxch_legacy integers are present only in this revision window and
				// are skipped.
				if ((rev >= RevChange.SPLITLIMITERnCOMPR) && (rev < RevChange.MULTILIMITER))
				{	
					for (int i=0; i < maxch_legacy; i++)
						iTemp = br.ReadInt32();
					for (int i=0; i < maxch_legacy; i++)
						iTemp = br.ReadInt32();
				}

			}

			//reverted legacy DATA PRESET
			if (rev < RevChange.ALLDATAINPRESET)
            {
				// In older layouts the module mute flags appear once, after all live memories.
				// They are loaded into live memory 0 and copied to memories 1 through nInMods - 1.
				for (int i = 0; i < maxch_legacy; i++)
				{
					module_input[0][i].bMute = br.ReadInt32() == 1 ? true : false;
				}
				for (int i = 0; i < maxch_legacy; i++)
				{
					module_output[0][i].bMute = br.ReadInt32() == 1 ? true : false;
				}
				for (int nlive = 1; nlive < nInMods; nlive++)
				{
					for (int i = 0; i < maxch_legacy; i++)
					{
						module_input[nlive][i].bMute = module_input[0][i].bMute;
						module_output[nlive][i].bMute = module_output[0][i].bMute;
					}
				}
			}

			// The block that follows holds the hardware, firmware and board description.
			if (!bOnlyPrData)
            {
				if (rev >= RevChange.HWPRESET)
				{
					bool bHWLimiterAlignment = br.ReadInt32() == 1 ? true : false;
					// The flag is applied through SetHWLimiterAlignment instead of being stored
					// directly.
					SetHWLimiterAlignment(bHWLimiterAlignment, false);
				}

				if (rev >= RevChange.MOVEGAINAMPLI)
				{ 
					for (int i=0; i < NumPinOut; i++)
					{ 
						// From MOVEGAINAMPLI the amplifier settings sit here, once per output pin.
						// Later fields are appended in revision order, so each condition only adds
						// reads after the earlier ones.
						pin_amplifier[i].gain = br.ReadDouble(); //Ok, in coefficient
						if (rev >= RevChange.AMPLAVAILABLELIST)
						{ 
							pin_amplifier[i].maxvolt = br.ReadDouble(); //in coefficient...
						}

						if (rev >= RevChange.LOADSAVE_BUGFIXING)
                        {
							pin_amplifier[i].mode = br.ReadInt32();
							pin_amplifier[i].resistance = br.ReadInt32();
						}

						if (rev >= RevChange.AMPLI_InIMPEDENCE)
						{
							pin_amplifier[i].impedance = br.ReadDouble(); //in coefficient...
						}

						if (rev >= RevChange.AMPLIENABLE_osLV)
                        {
							pin_amplifier[i].powermute = br.ReadInt32() == 1 ? true : false;
							pin_amplifier[i].powerdown = br.ReadInt32() == 1 ? true : false;
							pin_amplifier[i].enable = br.ReadInt32() == 1 ? true : false;
						}
					}				
				}

				// Enum values are cast from their stored integers without range checks, so an
				// out-of-range number becomes an unnamed enum value.
				devinfo.Gender = (DeviceGender)br.ReadInt32();
				devinfo.Inconsistent = (InconsistentState)br.ReadInt32();
				devinfo.IsSync = br.ReadInt32() == 1 ? true : false;
				devinfo.fwInfo.version.Load(br);

				if (rev >= RevChange.FWPATCH_REV)
					devinfo.fwInfo.patch_rev = br.ReadInt32();
				else
					devinfo.fwInfo.patch_rev = 0;

				if (rev >= RevChange.DEVLOG_MOREINFO2)
					devinfo.fwInfo.bootloader_rev = br.ReadInt32();
				else
					devinfo.fwInfo.bootloader_rev = 0;
				
				devinfo.boardInfo.SN = br.ReadUInt64();
				if (rev >= RevChange.DAUGHTERSN)
				{ 
					devinfo.boardInfo.daughterSN = br.ReadUInt64();
				}
				// These reads overwrite the num_HW_in and num_HW_out values set from the counts at
				// the start.
				devinfo.boardInfo.num_HW_in = br.ReadInt32();
				devinfo.boardInfo.num_HW_out = br.ReadInt32();
				// Before NUMPINMAXFW the firmware pin counts are not stored and are taken to equal
				// the hardware counts.
				if (rev < RevChange.NUMPINMAXFW)
                {
					devinfo.fwInfo.num_pinin = devinfo.boardInfo.num_HW_in;
					devinfo.fwInfo.num_pinout = devinfo.boardInfo.num_HW_out;
				}
				else
                {
					devinfo.fwInfo.num_pinin = br.ReadInt32();
					devinfo.fwInfo.num_pinout = br.ReadInt32();
				}	
			
				devinfo.fwInfo.num_inmod = br.ReadInt32();
				devinfo.fwInfo.num_outmod = br.ReadInt32();
				if (rev >= RevChange.OUTMODULELIGHT)
				{ 
					devinfo.fwInfo.num_inmod_light = br.ReadInt32();
					devinfo.fwInfo.num_outmod_light = br.ReadInt32();
				}

				if (rev >= RevChange.SAVE_AVAILABLE_FWINFO)
				{
					devinfo.fwInfo.available_LCD = br.ReadBoolean();
					devinfo.fwInfo.available_standBy_manual = br.ReadBoolean();
					devinfo.fwInfo.available_standBy_auto = br.ReadBoolean();
					devinfo.fwInfo.available_amplistandBy_auto = br.ReadBoolean();
					devinfo.fwInfo.available_LowPowerRTInfo = br.ReadBoolean();
					devinfo.fwInfo.available_thermalMonitor = br.ReadBoolean();
					devinfo.fwInfo.available_logevent = br.ReadBoolean();
					devinfo.fwInfo.available_perceptblock = (AvailablePerceptBlock)br.ReadInt32();
					devinfo.fwInfo.available_HLProtocol = br.ReadBoolean();
				}

				devinfo.fwInfo.num_preset = br.ReadInt32();
				if (rev >= RevChange._16CHANNEL)
				{
					devinfo.fwInfo.fir_ordermax = br.ReadInt32();
				}
				else
				{
					// Older streams get a fixed FIR order limit of 2047.
					devinfo.fwInfo.fir_ordermax = 2047;
				}
				if (rev >= RevChange.PERCEPT_SUBSWEEP)
				{
					devinfo.fwInfo.maxsweep_len = br.ReadInt32();
					devinfo.fwInfo.testloopIO_maxpath = br.ReadInt32();
				}
				else
				{
					devinfo.fwInfo.maxsweep_len = 16384;
					devinfo.fwInfo.testloopIO_maxpath = 32;
				}

				// The FIR limits are refreshed only after fir_ordermax is known. Either object may
				// be null, in which case it is skipped.
				if (firin != null)
				{
					firin.InitLimitVal(devinfo.fwInfo.fir_ordermax);
				}
				if (firout != null)
				{
					firout.InitLimitVal(devinfo.fwInfo.fir_ordermax);
				}

				//info FW Out Level
				if (rev >= RevChange.NMIDENT)
				{
					double dTemp = br.ReadDouble();
					devinfo.fwInfo.out_level_deprecated = dTemp;
				}
				else
				{
					// -1 marks the level as not stored.
					devinfo.fwInfo.out_level_deprecated = -1;
				}
				// Three layouts exist. From NUMCHSW_MAX_OPT, input references come first and then
				// output references, counted by the instance's NumPinIn and NumPinOut properties
				// rather than the locals. Before that, input and output references are interleaved
				// per channel for maxch_legacy channels.
				if (rev >= RevChange.NUMCHSW_MAX_OPT)
                {
					//info FW Measures
					for (int i = 0; i < this.NumPinIn; i++)
					{ 
						devinfo.fwInfo.incodec_ref[i].LoadFromFile(br, rev);
					}
					for (int i = 0; i < this.NumPinOut; i++)
					{ 
						devinfo.fwInfo.outcodec_ref[i].LoadFromFile(br, rev);
					}
				}
				else if (rev >= RevChange.OUTCHLEVEL)
				{
					//info FW Measures
					for (int i = 0; i < maxch_legacy; i++)
					{ 
						if (rev >= RevChange.CODEC_REFfromDEVICE)
						{
							devinfo.fwInfo.incodec_ref[i].LoadFromFile(br, rev);
							devinfo.fwInfo.outcodec_ref[i].LoadFromFile(br, rev);
						}
						else if (rev >= RevChange.CODEC_VOLTREF)
						{
							// Between CODEC_VOLTREF and CODEC_REFfromDEVICE only three doubles
							// exist per channel. The references are reset first so that the fields
							// not stored here keep their default values.
							devinfo.fwInfo.incodec_ref[i].Reset();
							devinfo.fwInfo.outcodec_ref[i].Reset();

							devinfo.fwInfo.outcodec_ref[i].maxvolt = br.ReadDouble();
							devinfo.fwInfo.incodec_ref[i].volt_ref = br.ReadDouble();
							devinfo.fwInfo.outcodec_ref[i].volt_ref = br.ReadDouble();
                        }
						else
						{
							devinfo.fwInfo.incodec_ref[i].Reset();
							devinfo.fwInfo.outcodec_ref[i].Reset();
						}
					}
				}
				else
				{
					for (int i = 0; i < maxch_legacy; i++)
					{ 
						devinfo.fwInfo.incodec_ref[i].Reset();
						devinfo.fwInfo.outcodec_ref[i].Reset();
					}
				}

				// Four integers present only in older layouts are skipped.
				if (rev < RevChange.ALLDATAINPRESET)
                {
					iTemp = br.ReadInt32();
					iTemp = br.ReadInt32();
					iTemp = br.ReadInt32();
					iTemp = br.ReadInt32();
				}
				devinfo.boardInfo.CoreVer = br.ReadByte();
				devinfo.boardInfo.BoardVer = br.ReadByte();
				if (rev >= RevChange.BOARD_FAMILY)
				{ 
					devinfo.boardInfo.BoardFamily = br.ReadByte();
				}
				if (rev >= RevChange.FIXHWREVISION)
				{ 
					devinfo.boardInfo.HWFix_Revision = br.ReadInt32();
				}

				// Before HWPRESET the firmware type is stored as five characters and converted
				// through GetFirmwareType_fromCaption. Later it is a plain integer.
				if (rev < RevChange.HWPRESET)
				{ 
					char[] version_fw;
					version_fw = br.ReadChars(5);
					devinfo.fwInfo.type = Utility.GetFirmwareType_fromCaption(version_fw);
				}
				else
				{ 
					devinfo.fwInfo.type = (XF_CoreCommon.FWType)br.ReadInt32();
				}
				devinfo.ID = br.ReadInt32();
				// The name is read into a local and then assigned. This step is needed if Name is
				// a property, because C# does not allow properties as ref arguments.
				string loadedName = String.Empty;
			    Utility.LoadStringFromFile(br, ref loadedName, CommonDef.DSPNAME_MAXLEN, false);
				devinfo.Name = loadedName;
				devinfo.audio_settings.SampleRate = (SampleRateEnum)br.ReadInt32();
			
				if (rev >= RevChange.DEVICEGAIN)
				{ 
					devinfo.master_gain = br.ReadSingle();
				}

				if (rev < RevChange.ALLDATAINPRESET)
                {
					iTemp = br.ReadInt32();
					iTemp = br.ReadInt32();
				}

				if (rev >= RevChange.ALLDATAINPRESET)
				{ 
					devinfo.boardInfo.DSPModel = br.ReadByte();
					devinfo.boardInfo.MCUModel = br.ReadByte();
					devinfo.boardInfo.FlashModel = br.ReadByte();
					devinfo.boardInfo.clock = br.ReadByte();
					if (rev >= RevChange.BTMODEL)
					{
						devinfo.boardInfo.BTModel = br.ReadByte();
					}
					devinfo.boardInfo.manufacturer_id = br.ReadInt32();
					Utility.LoadStringFromFile(br, ref devinfo.boardInfo.model_name, 20, false);
					devinfo.boardInfo.comm_interface.bRS232 = br.ReadInt32() == 1 ? true : false;
					devinfo.boardInfo.comm_interface.bRS485 = br.ReadInt32() == 1 ? true : false;
					devinfo.boardInfo.comm_interface.bUSB = br.ReadInt32() == 1 ? true : false;
					devinfo.boardInfo.comm_interface.bEthernet = br.ReadInt32() == 1 ? true : false;
					if (rev >= RevChange.LICENCE)
					{
						// A stream that marks Bluetooth as present but gives a BTModel of 0,
						// including one older than BTMODEL where BTModel is never read, gets
						// BTModel set to 1.
						devinfo.boardInfo.comm_interface.bBluetooth = br.ReadInt32() == 1 ? true : false;
						//patch licence bento->bluetooth
						if ((devinfo.boardInfo.comm_interface.bBluetooth == true) && (devinfo.boardInfo.BTModel == 0))
						{
							devinfo.boardInfo.BTModel = 1;
						}
					}

					// The amplifier routing table is sized by the DAC count, so it needs as many
					// entries as pin_dac.
					for (int i=0; i<NumDac; i++)
					{ 
						devinfo.boardInfo.pin_amplifier[i].IDtype = br.ReadInt32();
						devinfo.boardInfo.pin_amplifier[i].idx = br.ReadInt32();
						devinfo.boardInfo.pin_amplifier[i].ch = br.ReadInt32();
					}

					for (int i=0; i < NumDac; i++)
					{ 
						devinfo.boardInfo.pin_dac[i].IDtype = br.ReadInt32();
						devinfo.boardInfo.pin_dac[i].idx = br.ReadInt32();
						devinfo.boardInfo.pin_dac[i].ch = br.ReadInt32();
					}

					for (int i=0; i < NumAdc; i++)
					{
						devinfo.boardInfo.pin_adc[i].IDtype = br.ReadInt32();
						devinfo.boardInfo.pin_adc[i].idx = br.ReadInt32();
						devinfo.boardInfo.pin_adc[i].ch = br.ReadInt32();
					}
				}

				if (rev >= RevChange.PREMIC_LIB)
				{
					for (int i = 0; i < NumAdc; i++)
					{
						devinfo.boardInfo.pin_premic[i].IDtype = br.ReadInt32();
						devinfo.boardInfo.pin_premic[i].idx = br.ReadInt32();
						devinfo.boardInfo.pin_premic[i].ch = br.ReadInt32();
					}
				}
				// Each nested object reads its own section and receives `rev`, so its internal
				// layout can also vary by revision.
				if (rev >= RevChange.GPIO_CONFIG)
				{
					gpio.LoadFromFile(br, rev);
				}

				if (rev >= RevChange.HWPRESET)
				{
					this.extHWctr.LoadFromFile(br, rev);
				}


				if (rev >= RevChange.STANDBY_PARAMS)
				{ 
					devinfo.audio_settings.standby.LoadFromFile(br, rev);
				}

				if (rev >= RevChange.AMPLISTANDBY)
				{ 
					devinfo.audio_settings.amplistandby.LoadFromFile(br, rev);
				}

				// Three integers per legacy channel exist only between AMPLICONFIGURATION and
				// NEW_AMPLIMANAGER, and are discarded.
				if ((rev >= RevChange.AMPLICONFIGURATION) && (rev < RevChange.NEW_AMPLIMANAGER))
				{
					for (int i = 0; i < maxch_legacy; i++)
                    {
						int dummy0 = br.ReadInt32(); 
						int dummy1 = br.ReadInt32();
						int dummy2 = br.ReadInt32();
					}
				}

				if (rev >= RevChange.FRAMESIZE)
                {
					devinfo.audio_settings.FrameSize = (FrameSizeEnum) br.ReadInt32();
					// Both availability tables are stored as exactly 20 integers each, independent
					// of any channel count.
					for (int i=0; i<20; i++)
						devinfo.fwInfo.availableFS[i] = br.ReadInt32() == 1 ? true : false;
					for (int i = 0; i < 20; i++)
						devinfo.fwInfo.availableSR[i] = br.ReadInt32() == 1 ? true : false;

				}
				else
				{
					// Without stored tables, only entry 0 of each is marked available, and entry 1
					// of the frame-size table is added when the board clock value is 2. This
					// depends on clock having been read earlier in the same call.
					devinfo.audio_settings.FrameSize = (FrameSizeEnum)0;
					Array.Clear(devinfo.fwInfo.availableFS, 0, 20);
					devinfo.fwInfo.availableFS[0] = true;
					Array.Clear(devinfo.fwInfo.availableSR, 0, 20);
					devinfo.fwInfo.availableSR[0] = true;
					if (devinfo.boardInfo.clock == 2)
					{ 
						devinfo.fwInfo.availableFS[1] = true;
					} 
				}

				if (rev >= RevChange.MICFRONTREAR)
				{ 
					devinfo.audio_settings.bMicFront  = br.ReadInt32() == 1 ? true : false;
					devinfo.audio_settings.bSRDante = br.ReadInt32() == 1 ? true : false;
				}

				// The three aux counts stored here update boardInfo, but the loops use the local
				// counts from the start of the stream. The two can differ without the number of
				// reads changing.
				if (rev >= RevChange.AMPLI_PINAUX)
                {
					devinfo.boardInfo.num_aux_ad = br.ReadInt32();
					devinfo.boardInfo.num_aux_in = br.ReadInt32();
					devinfo.boardInfo.num_aux_out = br.ReadInt32();
					for (int i = 0; i < NumAuxIn; i++)
                    {
						devinfo.boardInfo.pin_aux_in[i].IDtype = br.ReadInt32();
						devinfo.boardInfo.pin_aux_in[i].ch = br.ReadInt32();
					}
					for (int i = 0; i < NumAuxOut; i++)
					{
						devinfo.boardInfo.pin_aux_out[i].IDtype = br.ReadInt32();
						devinfo.boardInfo.pin_aux_out[i].ch = br.ReadInt32();
					}
					for (int i = 0; i < NumAuxAd; i++)
					{
						devinfo.boardInfo.pin_aux_ad[i].IDtype = br.ReadInt32();
						devinfo.boardInfo.pin_aux_ad[i].ch = br.ReadInt32();
					}
				}

				if (rev >= RevChange.WORKSPACE)
				{
					devinfo.PositionLeft = br.ReadDouble();
					devinfo.PositionTop = br.ReadDouble();
				}

			}//bOnlyDataPreset

			//LIVE and PRESETs
			InitAllocPresetInfo();
			// Newer streams store their own preset count, which may differ from the firmware's
			// num_preset. Entries past num_preset are read and dropped in the else branch.
			int inumpreset_filed = devinfo.fwInfo.num_preset;
			if (rev >= RevChange.LOADSAVE_BUGFIXING)
			{ 
				inumpreset_filed = br.ReadInt32();
			}
			for (int key = 0; key < inumpreset_filed; key++)
			{
				if (key < devinfo.fwInfo.num_preset)
				{ 
					Utility.LoadStringFromFile(br, ref devinfo.preset_info[key].label, CommonDef.DSPNAME_MAXLEN, false);
					devinfo.preset_info[key].bEmpty = br.ReadInt32() == 1 ? true : false;
					if (rev >= RevChange.ALLDATAINPRESET)
					{ 
						devinfo.preset_info[key].id = br.ReadUInt32();
						// Before REMOVEZONES the zone count is not stored and the table's existing
						// map_size is used.
						int nMapSize = devinfo.preset_info[key].map_size;
						if (rev >= RevChange.REMOVEZONES)
                        {
							nMapSize = br.ReadInt32();
						}
						for (int nZon = 0; nZon < nMapSize; nZon++)
						{
							// Zones at or beyond map_size are read with nCh = 0, so all of their
							// values pass through the skip loops.
							bool bReadLegacy = (nZon >= devinfo.preset_info[key].map_size);
							int nCh;
							int nCh_file = maxch_legacy; //legacy
							if (rev >= RevChange.NUMCHSW_MAX_OPT)
                            {
								nCh_file = br.ReadInt32();
							}
							// Only as many values as both the stream and the array hold are
							// stored, and the rest are skipped. For example, nCh_file = 24 with an
							// array of 16 stores 16 values and discards 8.
							nCh = (bReadLegacy? 0: Math.Min(nCh_file, devinfo.preset_info[key].map[nZon].mixer.input.Length));
							for (int i = 0; i < nCh; i++)
							{
								devinfo.preset_info[key].map[nZon].mixer.input[i] = br.ReadInt32() == 1 ? true : false;
							}
							for (int i = nCh; i < nCh_file; i++)
								iTemp = br.ReadInt32();

							nCh_file = maxch_legacy;//legacy
							if (rev >= RevChange.NUMCHSW_MAX_OPT)
							{
								nCh_file = br.ReadInt32();
							}
							nCh = (bReadLegacy ? 0 : Math.Min(nCh_file, devinfo.preset_info[key].map[nZon].xo_out.band_outch.Length));
							for (int i = 0; i < nCh; i++)
							{
								devinfo.preset_info[key].map[nZon].xo_out.band_outch[i] = br.ReadInt32();
							}
							for (int i = nCh; i < nCh_file; i++)
								iTemp = br.ReadInt32();

							nCh_file = maxch_legacy;//legacy
							if (rev >= RevChange.NUMCHSW_MAX_OPT)
							{
								nCh_file = br.ReadInt32();
							}
							nCh = (bReadLegacy ? 0 : Math.Min(nCh_file, devinfo.preset_info[key].map[nZon].xo_out.output.Length));
							for (int i = 0; i < nCh; i++)
							{
								devinfo.preset_info[key].map[nZon].xo_out.output[i] = br.ReadInt32() == 1 ? true : false;
							}
							for (int i = nCh; i < nCh_file; i++)
								iTemp = br.ReadInt32();

							// The xo_in input list exists only from MIXOVER.
							if (rev >= RevChange.MIXOVER)
                            {
								nCh_file = maxch_legacy;//legacy
								if (rev >= RevChange.NUMCHSW_MAX_OPT)
								{
									nCh_file = br.ReadInt32();
								}
								nCh = (bReadLegacy ? 0 : Math.Min(nCh_file, devinfo.preset_info[key].map[nZon].xo_in.input.Length));
								for (int i = 0; i < nCh; i++)
                                {
									devinfo.preset_info[key].map[nZon].xo_in.input[i] = br.ReadInt32() == 1 ? true : false;
                                }
								for (int i = nCh; i < nCh_file; i++)
									iTemp = br.ReadInt32();
							}

						}
						// Older streams pad every preset to maxch_legacy zones. The padding zones
						// beyond map_size are skipped here with the same three or four list shape.
						if (rev < RevChange.PRESETINFO_MEMOPT2)
                        {
							for (int i0 = devinfo.preset_info[key].map_size; i0 < (int)maxch_legacy; i0++)
							{
								for (int i = 0; i < (int)maxch_legacy; i++)
									iTemp = br.ReadInt32();
								for (int i = 0; i < (int)maxch_legacy; i++)
									iTemp = br.ReadInt32();
								for (int i = 0; i < (int)maxch_legacy; i++)
									iTemp = br.ReadInt32();
								if (rev >= RevChange.MIXOVER)
								{
									for (int i = 0; i < maxch_legacy; i++)
										iTemp = br.ReadInt32();
								}
							}
						}
					} //rev >= ALLDATAINPRESET
				}//key < devinfo.fwInfo.num_preset
				else
				{
					// A preset beyond num_preset is read field by field and discarded. It always
					// reads an id and a zone count, and from NUMCHSW_MAX_OPT each list carries its
					// own length prefix.
					string sTemp = String.Empty;
					Utility.LoadStringFromFile(br, ref sTemp, CommonDef.DSPNAME_MAXLEN, false);
					iTemp = br.ReadInt32();
					uint uTemp = br.ReadUInt32();
					int nZon_file = br.ReadInt32();
					for (int nZon = 0; nZon < nZon_file; nZon++)
					{
						for (int i = 0, n = (rev >= RevChange.NUMCHSW_MAX_OPT ? br.ReadInt32() : maxch_legacy); i < n; i++)
							iTemp = br.ReadInt32();

						for (int i = 0, n = (rev >= RevChange.NUMCHSW_MAX_OPT ? br.ReadInt32() : maxch_legacy); i < n; i++)
							iTemp = br.ReadInt32();

						for (int i = 0, n = (rev >= RevChange.NUMCHSW_MAX_OPT ? br.ReadInt32() : maxch_legacy); i < n; i++)
							iTemp = br.ReadInt32();

						for (int i = 0, n = (rev >= RevChange.NUMCHSW_MAX_OPT ? br.ReadInt32() : maxch_legacy); i < n; i++)
							iTemp = br.ReadInt32();
					}
				}
			}//all preset
			// Streams before PRESETINFO_MEMOPT1 hold a fixed 50 preset slots. Slots from
			// num_preset up to 50 are consumed here.
			if (rev < RevChange.PRESETINFO_MEMOPT1)
			{
				for (int key = devinfo.fwInfo.num_preset; key < 50; key++)
				{ 
					char[] buffer_tmp = new char[CommonDef.DSPNAME_MAXLEN];
					buffer_tmp = br.ReadChars(CommonDef.DSPNAME_MAXLEN);
					iTemp = br.ReadInt32();
					if (rev >= RevChange.ALLDATAINPRESET)
					{ 
						uint uTemp = br.ReadUInt32();
						for (int nZon = 0; nZon< maxch_legacy; nZon++)
						{
							for (int i = 0; i < maxch_legacy; i++)
							iTemp = br.ReadInt32();

							for (int i = 0; i < maxch_legacy; i++)
							iTemp = br.ReadInt32();

							for (int i = 0; i < maxch_legacy; i++)
							iTemp = br.ReadInt32();

							if (rev >= RevChange.MIXOVER)
							{
								for (int i = 0; i < maxch_legacy; i++)
								iTemp = br.ReadInt32();
							}
						}
					}
				}
			}

			// One state record is read per live memory, using nInMods, which may have been forced
			// to 6 above.
			for (int key = 0; key < nInMods; key++)
			{ 
				devinfo.live_info[key].preset = br.ReadInt32();
				devinfo.live_info[key].bModified = br.ReadInt32() == 1 ? true : false;
				devinfo.live_info[key].bEmpty = br.ReadInt32() == 1 ? true : false;
				if (rev < RevChange.HWPRESET)
				{ 
					int i_dummy;
					i_dummy = br.ReadInt32();
				}
			}
			

			if (!bOnlyPrData)
			{ 

				iTemp = br.ReadInt32();	//Mode
				devinfo.comm_info.Mode = (CommunicationMode)iTemp;
				// The handle is stored as 32 bits and widened to IntPtr.
				devinfo.comm_info.handle = (IntPtr)br.ReadUInt32();
				for (int key = 0; key < 4; key++)
					devinfo.comm_info.Address[key] = (byte)br.ReadUInt32();
				devinfo.comm_info.subnetmask = br.ReadBytes(4);
				devinfo.comm_info.gateway = br.ReadBytes(4);
				devinfo.comm_info.bUseDHCP = br.ReadInt32() == 1 ? true : false;
				devinfo.comm_info.macaddress = br.ReadBytes(6);
				for (int key = 0; key < 6; key++)
					devinfo.security.Password[key] = br.ReadChar();
				devinfo.security.IsLocked = br.ReadInt32() == 1 ? true : false;
                // The number of stored block locks depends on the revision: 12 before BTAUDIO, 13
                // before ARCHCUSTOM, 15 before PERCEPTBLOCK, and 20 otherwise. Each position is
                // mapped to its tab before the lock is applied.
                int number_of_modules = 20;
                if (rev < RevChange.BTAUDIO)
				{ 
					number_of_modules = 12;
				}
				else if (rev < RevChange.ARCHCUSTOM)
                {
					number_of_modules = 13;
				}
				else if (rev < RevChange.PERCEPTBLOCK)
                {
					number_of_modules = 15;
				}
				for (int nPos = 0; nPos < number_of_modules; nPos++)
                {
					XF_CoreCommon.ApplicationTab tab = renmerel.GetCurrentFWTAbList_byPos(this, nPos, false);
					LockType ltblock = LockType.Nothing;
					ltblock = (LockType)br.ReadInt32();
					SetBlockLock(tab, ltblock);
                }

				if (rev >= RevChange.ARCHCUSTOM)
				{ 
					devinfo.security.lock_functions_pswdlvl.blocks.speakerblock = (LockType)br.ReadInt32();
				}

				devinfo.security.lock_functions_pswdlvl.features.LoadFromFile(br, rev);
				// Manager-level locks use the same position mapping, but this section exists only
				// from ADMINMANLEVEL, so there is no 12-block case.
				if (rev >= RevChange.ADMINMANLEVEL)
                {
                    number_of_modules = 20;
					if (rev < RevChange.ARCHCUSTOM)
					{
						number_of_modules = 13;
					}
					else if (rev < RevChange.PERCEPTBLOCK)
					{
						number_of_modules = 15;
					}
					for (int nPos = 0; nPos < number_of_modules; nPos++)
                    {
						XF_CoreCommon.ApplicationTab tab = renmerel.GetCurrentFWTAbList_byPos(this, nPos, false);
						devinfo.security.lock_functions_manlvl.blocks.LoadFromFile(br, tab);
					}
					devinfo.security.lock_functions_manlvl.features.LoadFromFile(br, rev);
				}


				if (rev >= RevChange.SAVEFWPROT)
				{ 
					devinfo.fwInfo.lock_features.LoadFromFile(br, rev);
				}

				if (rev >= RevChange.LCDPASSWORD)
				{ 
					devinfo.security.LCDpswd = br.ReadInt32();
				}

				if (rev >= RevChange.BLUETOOTHPSWD)
				{ 
					bluetooth.pincode = br.ReadInt32();
				}

				if (rev >= RevChange.CHECKIMPORT)
				{ 
					bluetooth.bEnable = br.ReadInt32() == 1 ? true : false;
				}

				if (rev >= RevChange.BLUETOOTHPARAMS)
				{ 
					bluetooth.bAutoVisible = br.ReadInt32() == 1 ? true : false;
				}

				if (rev >= RevChange.RTINFOLOWPOWER)
				{ 
					devinfo.state.bRTInfo_LowPower = br.ReadInt32() == 1 ? true : false;
				}
				
				// Six integers, followed by two more from NEWINFO_STRSTS, are read and not kept.
				iTemp = br.ReadInt32();
				iTemp = br.ReadInt32();
				iTemp = br.ReadInt32();
				iTemp = br.ReadInt32();
				iTemp = br.ReadInt32();
				iTemp = br.ReadInt32();

				if (rev >= RevChange.NEWINFO_STRSTS)
				{ 
					iTemp = br.ReadInt32();
					iTemp = br.ReadInt32();
				}

				if (rev >= RevChange.LICENCE)
				{
					// The license array takes exactly 13 64-bit words. lic_array must have at
					// least that many entries.
					for (int i = 0; i < 13; i++)
					{
						devinfo.lic_array[i] = br.ReadUInt64();
					}
				}

				// Runs only after the full hardware and security sections have been loaded, and is
				// skipped when bOnlyPrData is set.
				InitAllocParams(true, true);
			}//endif bOnlyPreset

			//bypas stuff

			int nblock_todo = 0;
			// Each block stores nInMods × mod_size_tobypass flags. For example, 6 live memories ×
			// 24 modules gives 144 integers per block.
			int mod_size_tobypass = maxch_legacy;
			if (rev >= RevChange.NUMCHSW_MAX_OPT)
				mod_size_tobypass = NumModMax;
			// block_list order must match the stored order. Tabs introduced after this stream's
			// revision are skipped without consuming any data.
			foreach (var elt in block_list)
			{
				if (elt.my_tab == ApplicationTab.eqin2 && rev < RevChange.EQIN2)
					continue;

				if (elt.my_tab == ApplicationTab.outmodule && rev < RevChange.OUTMODULE_BLOCK)
					continue;

				if (elt.my_tab == ApplicationTab.percept && rev < RevChange.PERCEPTBLOCK)
					continue;

				for (int live_idx = 0; live_idx < nInMods; live_idx++)
				{
					for (int i0 = 0; i0 < mod_size_tobypass; i0++)
					{
						bool isbypassed = br.ReadInt32() == 1 ? true : false;
						elt.SetBypass(live_idx, i0, isbypassed);
					}
				}
				nblock_todo += 1;


				// Older revisions store fewer blocks, so the loop stops once the block count for
				// that revision has been read.
				if ((rev < RevChange.EQDYN) && (nblock_todo >= 12))
				{ 
					break;
				}
				if ((rev < RevChange.SPEAKERBLOCK) && (nblock_todo >= 13))
				{ 
					break;
				}
				if ((rev < RevChange.PERCEPTBLOCK) && (nblock_todo >= 15))
				{ 
					break;
				}

			}

			//hidden stuff
			if (rev >= RevChange.HIDDENBLOCKS)
			{					
				// Hidden flags use the same shape as the bypass flags but cover every block in
				// block_list, with no revision filtering.
				nblock_todo = 0;
				foreach (var elt in block_list)
				{
					for (int live_idx = 0; live_idx < nInMods; live_idx++)
					{
						for (int i0 = 0; i0 < mod_size_tobypass; i0++)
						{
							bool ishidden = br.ReadInt32() == 1 ? true : false;
							elt.SetHidden(live_idx, i0, ishidden);
						}
					}
					nblock_todo += 1;
				}
			}

			//changed moved here as it is now needed before zones defined
			this.sources.LoadFromFile(br, rev);

			if (rev >= RevChange.MATRIX_MOD)
			{ 
				// Zones are loaded after sources, and only from MATRIX_MOD.
				this.zones.LoadFromFile(br, rev, mainid);

			
				//La coherence Zone/mubus est gererer a l'execution. Suffit de ne pas crash...)
				for (int nlive = 0; nlive < nInMods; nlive++)
				{ 
					for (int i=0; i < this.NumModIn; i++)
					{ 
						uint zidx = module_input[nlive][i].zone_id;
						// Only input modules are checked. Any zone id other than the uint.MaxValue
						// sentinel that has no matching zone gets one created in that live memory,
						// without sending anything to the DSP.
						if ((module_input[nlive][i].zone_id != uint.MaxValue) && (!zones.ExistZone(zidx)))
						{ 
							zones.CreateNewZone(nlive, bAdd: true, bSendDSP: false, zidx);
						}
					}
				}

			}

		}//LoadSetup

	}//endclass
}//endnamespace
