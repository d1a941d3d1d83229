/*
 * Loads the device library data the updater uses and answers lookups against it. The sources are a
 * default product XML (read from a packed RenmeRel.lib container or a cached file), custom
 * virtual-device model files in a Models folder, and speaker preset files from two folders. The
 * constructor allocates five lists and fills them through three loaders. The XML loader splits the
 * NUProductDefault document into amplifier AUX defaults, virtual devices and connectors. The
 * public lookups scan these lists in order and return the first entry whose IDs, AUX pin counts,
 * board fields or firmware type match. Only the custom-model and speaker lists can be cleared and
 * reloaded later; the XML-derived lists are filled once, in the constructor.
 */
namespace XF_FWUpdaterSOLNEREX.DataManager
{
	#region Using Directives

	using RenmeRel;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Globalization;
	using System.IO.Compression;
	using System.Reflection;
	using System.Xml;

    using XF_CoreCommon;
    using static XF_CoreCommon.WCommon;
    using ErrorLog = XF_CoreCommon.ErrorLog;
    using FWType = XF_CoreCommon.FWType;
    using XF_CoreShared;

	#endregion

	/// <summary>
	/// Holds the library lists for one application instance and resolves amplifier defaults,
	/// connector layouts and custom model paths from them.
	/// </summary>
	public class LibDefaultManager
	{
		#region Private Member Variables

		/// <summary>
		/// Owning application object; used for settings, folder paths, admin state, manufacturer
		/// IDs and device-file loading.
		/// </summary>
		private RenmeRelApp renmerel;

		/// <summary>
		/// Amplifier AUX defaults read from the AmplifierAUXList section; searched by
		/// GetAmplifierLibDefault.
		/// </summary>
		List<LibDefaultElement> amplidef_list;
		/// <summary>
		/// Virtual devices from VirtualDevicesList that passed the admin and manufacturer filters
		/// in GetXMLInfo_VirtualDeviceInfo.
		/// </summary>
		List<DeviceInfo> virtualdev_list;
		/// <summary>
		/// Custom model files that loaded successfully, each kept with its board info and firmware
		/// type for GetPathCustomVirtualDev.
		/// </summary>
		List<DeviceInfoPath> customvdev_list;
		/// <summary>
		/// Connector layouts read from AUXConnectorsList; searched by GetConnectorLib.
		/// </summary>
		List<LibDefaultElement> connectors_list;
		/// <summary>
		/// Speaker preset files; entries from the app-data folder also carry a serial number parsed
		/// from the file name.
		/// </summary>
		List<SpeakerBlockFileInfo> speakerblock_list;

		#endregion

		#region Constructors

		/// <summary>
		/// The lists must exist before the three loaders run, because the loaders add to them. The
		/// loaders' error results are discarded here, so a missing library leaves the lists empty
		/// rather than failing construction.
		/// </summary>
		public LibDefaultManager(RenmeRelApp renmerel)
		{
			this.renmerel = renmerel;

			// CONFIGURA LISTA VALORES PRE-DEFINIDOS
			amplidef_list = new List<LibDefaultElement>();

			virtualdev_list = new List<DeviceInfo>();

			customvdev_list = new List<DeviceInfoPath>();

			connectors_list = new List<LibDefaultElement>();

			speakerblock_list = new List<SpeakerBlockFileInfo>();

			LoadDefLibrary();

			LoadCustomLibrary();

			LoadSpeakerBlockLibrary();
		}

		#endregion

		#region Managment Methods

		/// <summary>
		/// Rescans the Models folder. The XML-derived lists are not touched.
		/// </summary>
		public ReadXMLError ReloadCustomLib()
		{
			return LoadCustomLibrary();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the live list rather than a copy, so changes made by a caller are seen by this
		/// manager.
		/// </summary>
		public List<DeviceInfo> VirtualDeviceList
		{
			get { return this.virtualdev_list; }
		}

		#endregion

		#region Speaker Block Methods

		/// <summary>
		/// Clears and rebuilds the speaker list from both preset folders.
		/// </summary>
		public ReadXMLError ReloadSpeakerBlockLibrary()
		{
			return LoadSpeakerBlockLibrary();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the live list; a reload clears and refills this same instance.
		/// </summary>
		public List<SpeakerBlockFileInfo> SpeakerBlockList
		{
			get { return this.speakerblock_list; }
		}

		#endregion

		#region Load Methods

		/// <summary>
		/// Picks a source for NUProduct_Default.xml and parses it. It returns DefaultLibNotFound
		/// when neither file exists, DefaultLibEmpty for a zero-size result, DefaultLibReadError
		/// for a short read, and otherwise whatever the parser returns.
		/// </summary>
		private ReadXMLError LoadDefLibrary()
		{
			ReadXMLError err = ReadXMLError.DefaultLibUnknown;

			// Application Data
			String prePath = Assembly.GetEntryAssembly().Location;
			// A packed RenmeRel.lib beside the executable takes priority; the loose cached XML is
			// used only when that container is absent.
			String path = Path.Combine(Path.GetDirectoryName(prePath), "RenmeRel.lib");

			if (File.Exists(path))
			{
                byte[] buff = null;
				// The returned size is the number of bytes extracted; zero or less, or a null
				// buffer, counts as an empty library.
				int xml_size = ContainerFileUtility.ExtractData(path, "NUProduct_Default.xml", ref buff, true);

				if (xml_size > 0 && buff != null)
				{
					// The container data is passed as plain XML: the checksum branch is disabled
					// by the false argument.
					err = LoadDefLibrary_FromMemory(buff, xml_size, false);
				}
				else
					err = ReadXMLError.DefaultLibEmpty;
			}
			else
			{
				// Cached File
				path = Path.Combine(Path.GetDirectoryName(prePath) + Manufacturer.Instance.GetFolderName_Library(), "NUProduct_Default.xml");

				if (File.Exists(path))
				{
					// The file is read whole into memory so the same in-memory parser serves both
					// sources.
					FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
				
					if (fs != null)
					{
						long size = fs.Length;

						if (size > 0)
						{
							byte[] buff = new byte[size];

							BinaryReader binRde = new BinaryReader(fs);
							if (binRde != null)
							{
								// ReadBytes can return fewer bytes than requested; comparing
								// lengths detects a truncated read.
								buff = binRde.ReadBytes((int)size);

								if (buff.Length == size)
									err = LoadDefLibrary_FromMemory(buff, (int)size, false);
								else
									err = ReadXMLError.DefaultLibReadError;

								binRde.Close();
								binRde = null;
							}

							fs.Close();
						}
						else
							err = ReadXMLError.DefaultLibEmpty;
						fs = null;
					}
					else
						err = ReadXMLError.DefaultLibNotFound;
				}
				else
					err = ReadXMLError.DefaultLibNotFound;
			}

			return err;
		}

		/// <summary>
		/// Loads every file in the Models folder beside the executable as a virtual device. Files
		/// that fail to load are skipped silently. If the folder is absent, the method returns
		/// before clearing, so earlier entries survive. The result is Successful in every path.
		/// </summary>
		private ReadXMLError LoadCustomLibrary()
		{
			ReadXMLError err = ReadXMLError.Successful;

			String prePath = Assembly.GetEntryAssembly().Location;
			String sPath = Path.Combine(Path.GetDirectoryName(prePath), "Models");

			if (!Directory.Exists(sPath))
				return err;

			String[] file_list = Directory.GetFiles(sPath);
			
			customvdev_list.Clear();

			for (int i = 0; i < file_list.Length; i++)
			{
				// Each file gets a fresh parameter set so that nothing from a previous file
				// carries over into the next entry.
				DeviceParams dev_params = new DeviceParams(renmerel, DeviceGender.Virtual, 0);
				ErrorLog e_log = renmerel.LoadDeviceFromFile(file_list[i], -1, dev_params, null, null, 0, true);

				if (e_log == ErrorLog.Success)
				{
					DeviceInfoPath path = new DeviceInfoPath();

					path.path = file_list[i];
					// Only the board info and firmware type are kept; the full loaded device is
					// discarded after this.
					path.info.Copy(dev_params.devinfo.boardInfo);

					path.fw_type = dev_params.FWType;

					customvdev_list.Add(path);
				}
			}

            return err;
		}

		/// <summary>
		/// Loads the settings preset folder first (no serial numbers) and then the app-data
		/// SpeakerPresetLib folder (with serial numbers). Only the second folder's result is
		/// returned, so a missing settings folder does not show up in the result.
		/// </summary>
		private ReadXMLError LoadSpeakerBlockLibrary()
		{
            this.speakerblock_list.Clear();

			string sPath = this.renmerel.swsettings.SpeakerPresetPath;
			LoadSpeakerBlockLibrary(sPath, false);

			sPath = Path.Combine(renmerel.logman.AppDataFolder, "SpeakerPresetLib");
			ReadXMLError err = LoadSpeakerBlockLibrary(sPath, true);

			return err;
		}

		/// <summary>
		/// Adds one entry per file in the folder and returns DefaultLibEmpty if the folder does not
		/// exist. When bSaveSN is set, the file name must carry a hex serial number. For example, a
		/// name of 0000000000001F2A_preset is cut to 0000000000001F2A and stored as 7978.
		/// </summary>
		private  ReadXMLError LoadSpeakerBlockLibrary(String folder, bool bSaveSN)
		{
			if (!Directory.Exists(folder))
				return ReadXMLError.DefaultLibEmpty;

            ReadXMLError err = ReadXMLError.Successful;

			String[] file_list = Directory.GetFiles(folder);
						
			for (int i = 0; i < file_list.Length; i++)
			{
				SpeakerBlockFileInfo info = new SpeakerBlockFileInfo();
				info.path = file_list[i];

				if (bSaveSN)
				{
					String text = Path.GetFileNameWithoutExtension(file_list[i]);

					// Only the first 16 characters of the file name are parsed as hexadecimal,
					// which is the most a 64-bit value can hold; a file whose name is not hex
					// is skipped.
					if (text.Length >= 16)
						text = text.Substring(0, 16);

					ulong sn;
					if (!UInt64.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out sn))
						continue;
					info.SN = sn;
				}

				speakerblock_list.Add(info);
			}

			return err;
		}

		/// <summary>
		/// Parses an in-memory NUProductDefault XML document. In the encoded form, the 8 bytes just
		/// after xml_size hold a checksum. The first xml_size bytes are transformed in place by the
		/// Utility routines and then summed byte by byte; for example, bytes 0x10 and 0x20 sum to
		/// 48. A sum that differs from the stored value rejects the data.
		/// </summary>
		private ReadXMLError LoadDefLibrary_FromMemory(byte[] xml_data, int xml_size, bool bIsCrypto)
		{
			ReadXMLError err = ReadXMLError.DefaultLibXMLError;

			byte[] data = xml_data;
			if (data != null && xml_size > 0)
			{
				if (bIsCrypto)
				{
					// This read needs at least xml_size + 8 bytes in the buffer.
					ulong checksum = BitConverter.ToUInt64(data, xml_size);

					// ENCRIPTACION DE TEXTO
					Utility.ForwardBytes(ref data, 0, xml_size);
					Utility.ForwardBytes(ref data, xml_size, 8);
					Utility.ForwardBits(ref data, 0, xml_size);

					ulong checkval = 0;
					for (int i = 0; i < xml_size; i++)
					{
						checkval += data[i];
					}

					if (checkval != checksum)
						return ReadXMLError.CORRUPTEDXMLDATA;
				}

                XmlDocument doc = new XmlDocument();
				Stream data_stream = new MemoryStream(data);

				if (data_stream != null)
				{
					// Load can throw on malformed XML, and nothing here catches it; callers
					// receive the exception.
					doc.Load(data_stream);

					// MASTER XML TAG
					XmlNode nodeMaster = doc.DocumentElement.SelectSingleNode("/NUProductDefault");
					if (nodeMaster != null)
					{
                        // The three section results are combined with bitwise OR, so an error flag
                        // from any section remains in the returned value.
                        err = LoadApliAUXDef(nodeMaster);

                        err |= LoadVirtualDev(nodeMaster);

						err |= LoadConnectors(nodeMaster);
					}
				}
			}

			return err;
		}

		/// <summary>
		/// Fills amplidef_list from AmplifierAUXList. A missing section gives DefaultLibXMLError.
		/// Otherwise the result is Successful, even if every child was skipped.
		/// </summary>
		private ReadXMLError LoadApliAUXDef(XmlNode node)
		{
			ReadXMLError err = ReadXMLError.DefaultLibXMLError;

			XmlNode nodeRoot = node.SelectSingleNode("AmplifierAUXList");

			if (nodeRoot == null) { return err; }

			foreach (XmlNode objNode in nodeRoot.ChildNodes)
			{
				// Attributes is null for non-element nodes such as comments and text, so only
				// elements are parsed.
				if (objNode.Attributes != null)
				{
					LibDefaultElement info = new LibDefaultElement();
					if (GetXMLInfo_LibDefaultElem(objNode, info))
					{
						amplidef_list.Add(info);
					}						
				}
			}

            return ReadXMLError.Successful;
        }

		/// <summary>
		/// Same pattern as LoadApliAUXDef, but the entries go to connectors_list.
		/// </summary>
		private ReadXMLError LoadConnectors(XmlNode node)
		{
			ReadXMLError err = ReadXMLError.DefaultLibXMLError;

			XmlNode nodeRoot = node.SelectSingleNode("AUXConnectorsList");

			if (nodeRoot == null) { return err; }

			foreach (XmlNode objNode in nodeRoot.ChildNodes)
			{
				if (objNode.Attributes != null)
				{
					LibDefaultElement info = new LibDefaultElement();
					if (GetXMLInfo_LibDefaultElem(objNode, info))
					{
						connectors_list.Add(info);
					}
				}
			}

			return ReadXMLError.Successful;
		}

		/// <summary>
		/// Children rejected by the visibility filters are left out without raising an error.
		/// </summary>
		private ReadXMLError LoadVirtualDev(XmlNode node)
		{
			ReadXMLError err = ReadXMLError.DefaultLibXMLError;

			XmlNode nodeRoot = node.SelectSingleNode("VirtualDevicesList");

			if (nodeRoot == null) { return err; }

			foreach (XmlNode objNode in nodeRoot.ChildNodes)
			{
				if (objNode.Attributes != null)
				{
					DeviceInfo info = new DeviceInfo();
					if (GetXMLInfo_VirtualDeviceInfo(objNode, info))
					{
						virtualdev_list.Add(info);
					}
				}
			}

			return ReadXMLError.Successful;
		}

		/// <summary>
		/// Reads one library element: the amplifier and board ID lists, the channel reference
		/// (defaulting to -1 when AmpIDRef is absent), the name and the three AUX pin tables. It
		/// returns true for every non-null node.
		/// </summary>
		private Boolean GetXMLInfo_LibDefaultElem(XmlNode pObjNode, LibDefaultElement info)
		{
			Boolean bSuccess = false;

			if (pObjNode != null)
			{
				int[] control_int_list = null;

				info.ampli_id_list = new List<Int32>();
				// The returned count, not the array length, bounds the copy.
				int numArgs = XMLUtility.GetXMLIntArray(pObjNode, "AmpliID", ref control_int_list);
				for (int i = 0; i < numArgs; i++)
					info.ampli_id_list.Add(control_int_list[i]);

				info.board_id_list = new List<Int32>();
				control_int_list = null;
				numArgs = XMLUtility.GetXMLIntArray(pObjNode, "BoardID", ref control_int_list);
				for (int i = 0; i < numArgs; i++)
					info.board_id_list.Add(control_int_list[i]);

				info.ch_ref = XMLUtility.GetXMLInt(pObjNode, "AmpIDRef", -1);

				// Others
				XMLUtility.GetXMLStr(pObjNode, "Name", ref info.description);

				// PIn Auxs
				ReadAUXChannelList(pObjNode, "PinAuxAD", info.pin_aux_ad);
				ReadAUXChannelList(pObjNode, "PinAuxIN", info.pin_aux_in);
                ReadAUXChannelList(pObjNode, "PinAuxOUT", info.pin_aux_out);

				bSuccess = true;
			}

			return bSuccess;
		}

		/// <summary>
		/// Resets every slot first, so slots past the last listed pin stay in their reset state.
		/// Children fill slots in document order. When a child has no Tag, the older layout is read
		/// instead: AUX gives the type, defaulting to the slot index, and PinHW gives the channel.
		/// </summary>
		private void ReadAUXChannelList(XmlNode pMain, String name, PinAuxInfo[] vinfo)
		{
            int node = 0;

			for (node = 0; node < vinfo.Length; node++)
				vinfo[node].Reset();

			XmlNode objNode = pMain.SelectSingleNode(name);
			if (objNode == null)
				return;

			node = 0;
			// Each element child fills one slot; the child count must not exceed vinfo.Length.
			foreach (XmlNode child in objNode.ChildNodes)
			{
				if (child.Attributes != null)
				{
					vinfo[node].IDtype = XMLUtility.GetXMLInt(child, "Tag", -1);

					if (vinfo[node].IDtype == -1)
					{
						vinfo[node].IDtype = XMLUtility.GetXMLInt(child, "AUX", node);
						vinfo[node].ch = XMLUtility.GetXMLInt(child, "PinHW", 0);
					}
					else
						vinfo[node].ch = XMLUtility.GetXMLInt(child, "Ch", 0);

					node++;
				}
			}
		}

		/// <summary>
		/// Copies Tag, Ch and Idx from each element child into consecutive slots; missing
		/// attributes become 0. Unlike the AUX reader, slots are not reset beforehand.
		/// </summary>
		private void ReadCodecChannelList(XmlNode pMain, String name, LibraryElemInfo[] vinfo)
		{
			XmlNode objNode = pMain.SelectSingleNode(name);
			if (objNode == null)
				return;

			if (vinfo == null)
				return;
			
			int node = 0;
			foreach (XmlNode child in objNode.ChildNodes)
			{
				if (child.Attributes != null)
				{
					vinfo[node].IDtype = XMLUtility.GetXMLInt(child, "Tag", 0);
					vinfo[node].ch = XMLUtility.GetXMLInt(child, "Ch", 0);
					vinfo[node].idx = XMLUtility.GetXMLInt(child, "Idx", 0);
					node++;
				}
			}
		}

		/// <summary>
		/// Chooses a codec parser from the node name. It copies the channels of the parsed
		/// element's first mode into vinfo in order, then applies any per-Channel voltage
		/// overrides. Overrides must come after LoadIn, or the copy would overwrite them.
		/// </summary>
		private void ReadCustomCodecChannelList(XmlNode pMain, String name, CodecRefData[] vinfo)
		{
			XmlNode objNode = pMain.SelectSingleNode(name);
			if (objNode == null)
				return;

			if (vinfo == null)
				return;

			if (objNode.Name.Contains("CodecAD"))
			{
				int node = 0;
				ADCElement codec_ADC = new ADCElement(renmerel);
                if (codec_ADC.GetXMLInfo(objNode))
				{
					node = 0;
					foreach (ADCChannelParams ch_info in codec_ADC.mode[0].channel)
						ch_info.LoadIn(vinfo[node++]);
				}

				node = 0;
				foreach (XmlNode child in objNode.ChildNodes)
				{
					if (child.Name == "Channel")
					{
						// The current value is passed as the default, so a Channel without VoltRef
						// keeps what LoadIn set.
						vinfo[node].volt_ref = XMLUtility.GetXMLDouble(child, "VoltRef", vinfo[node].volt_ref);
						node++;
					}
				}
			}
			else if (objNode.Name.Contains("PreMic"))
			{
				// The pre-mic branch has no override pass; only the parsed channel values are
				// used.
				PreMicElement codec_premic = new PreMicElement(renmerel);
				if (codec_premic.GetXMLInfo(objNode))
				{
					int node = 0;
					foreach (PreMicChannelParams ch_info in codec_premic.mode[0].channel)
						ch_info.LoadIn(vinfo[node++]);
				}
			}
			else if (objNode.Name.Contains("CodecDA"))
			{
				int node = 0;
				DACElement codec_DAC = new DACElement(renmerel);
                if (codec_DAC.GetXMLInfo(objNode))
				{
					node = 0;
					foreach (DACChannelParams ch_info in codec_DAC.mode[0].channel)
						ch_info.LoadIn(vinfo[node++]);
				}

				node = 0;
				foreach (XmlNode child in objNode.ChildNodes)
				{
					if (child.Name == "Channel")
					{
						// DA channels can override both MaxVolt and VoltRef.
						vinfo[node].maxvolt = XMLUtility.GetXMLDouble(child, "MaxVolt", vinfo[node].maxvolt);
						vinfo[node].volt_ref = XMLUtility.GetXMLDouble(child, "VoltRef", vinfo[node].volt_ref);
						node++;
					}
				}
			}
		}
		
		/// <summary>
		/// Builds one virtual device from XML and returns false when it must be hidden. SuperAdmin
		/// entries are hidden unless admin data is loaded. The other sections fill the name, board,
		/// communication, firmware, protection and codec data.
		/// </summary>
		public Boolean GetXMLInfo_VirtualDeviceInfo(XmlNode pNodeMap, DeviceInfo info)
		{
			XmlNode objNode = null;
			Boolean bSuccess = false;
			
			if (pNodeMap != null)
			{
				// When admin data is loaded, the SuperAdmin flag is not read at all.
				if (!renmerel.admin.IsLoaded)
				{
					bool? b = false;
					b = XMLUtility.GetXMLBool(pNodeMap, "SuperAdmin", b);

					if (b == true)
						return false;
				}

				bool is_det = false;

				objNode = pNodeMap.SelectSingleNode("Manufacturer");
				if (objNode != null)
				{
					Boolean bZeroavid = false;
					int[] tmpad_ids = null;
					// Manufacturer filter. A Manufacturer node whose avID starts with -1 admits
					// every manufacturer, minus those in exID. A listed ID admits only matching
					// manufacturers. Without avID, only an exID list can admit the device.
					// Example: with no avID and exID 5, manufacturer 7 is admitted and
					// manufacturer 5 is rejected; with no avID and no exID, the device is
					// rejected. A device without a Manufacturer node skips the filter.
					int aux_det_size = XMLUtility.GetXMLIntArray(objNode, "avID", ref tmpad_ids);

					if (tmpad_ids != null && aux_det_size > 0)
					{
						if (tmpad_ids[0] == -1)
						{
							is_det = true;
							bZeroavid = true;
						}
						else
						{
							for (int i = 0; i < aux_det_size; i++)
							{
								// The high-word ID counts only while the manufacturer admin mode
								// is on.
								if (tmpad_ids[i] == renmerel.man.ID || (renmerel.admin.IsManAdminON && tmpad_ids[i] == renmerel.man.ID_HiWord))
								{								
									is_det = true;
									break;
								}
							}
						}

					}
					else
						bZeroavid = true;

					tmpad_ids = null;

					//COMPRUEBA LAS EXCLUSIONES
					if (bZeroavid)
					{
						aux_det_size = XMLUtility.GetXMLIntArray(objNode, "exID", ref tmpad_ids);
						if (tmpad_ids != null && aux_det_size > 0)
						{
							is_det = true;
							for (int i = 0; i < aux_det_size; i++)
							{						
								if (tmpad_ids[i] == renmerel.man.ID || (renmerel.admin.IsManAdminON && tmpad_ids[i] == renmerel.man.ID_HiWord))
								{
									is_det = false;
									break;
								}
							}			
						}
					}

					if (!is_det)
						return false;
				}

				// MODEL NAME
				objNode = pNodeMap.SelectSingleNode("Name");
				if (objNode != null)
				{
					String txt = String.Empty;
					XMLUtility.GetXMLStr(objNode, "String", ref txt);
					info.Name = txt;
				}

				// BOARD INFO
				objNode = pNodeMap.SelectSingleNode("BoardInfo");
				if (objNode != null)
				{
					info.boardInfo.CoreVer = (Byte)XMLUtility.GetXMLInt(objNode, "PCBCore", 0);
					info.boardInfo.BoardVer = (Byte)XMLUtility.GetXMLInt(objNode, "PCBBoard", 0);
					// Family defaults to 0xff rather than 0, and the pin counts default to 4.
					info.boardInfo.BoardFamily = (Byte)XMLUtility.GetXMLInt(objNode, "Family", 0xff);
					info.boardInfo.DSPModel = (Byte)XMLUtility.GetXMLInt(objNode, "DSPModel", 0);
					info.boardInfo.MCUModel = (Byte)XMLUtility.GetXMLInt(objNode, "MCUModel", 0);
					info.boardInfo.FlashModel = (Byte)XMLUtility.GetXMLInt(objNode, "FlashModel", 0);
					info.boardInfo.clock = (Byte)XMLUtility.GetXMLInt(objNode, "ClockAudio", 0);
					info.boardInfo.BTModel = (Byte)XMLUtility.GetXMLInt(objNode, "BluetoothModel", 0);
					info.boardInfo.num_HW_in = XMLUtility.GetXMLInt(objNode, "PinIN", 4);
					info.boardInfo.num_HW_out = XMLUtility.GetXMLInt(objNode, "PinOUT", 4);
					info.boardInfo.HWFix_Revision = (Byte)XMLUtility.GetXMLInt(objNode, "FixHWRev", 0);

					info.boardInfo.num_aux_ad = XMLUtility.GetXMLInt(objNode, "NumAUXAD", 0);
					info.boardInfo.num_aux_in = XMLUtility.GetXMLInt(objNode, "NumAUXIN", 0);
					info.boardInfo.num_aux_out = XMLUtility.GetXMLInt(objNode, "NumAUXOUT", 0);

					// GPIO
					info.boardInfo.InitAllocVect();
					int[] tmpad_ids = null;
					int aux_det_size = XMLUtility.GetXMLIntArray(objNode, "GPIO", ref tmpad_ids);

                    for (int i = 0; i < aux_det_size; i++)
						info.boardInfo.pin_gpio[i] = (GPIOType)(tmpad_ids[i] + 1);

					String string1 = String.Empty;
					XMLUtility.GetXMLStr(objNode, "Model", ref string1);
					info.boardInfo.model_name = string1;
				}

				objNode = pNodeMap.SelectSingleNode("CommInterface");
				if (objNode != null)
				{
					info.boardInfo.comm_interface.bRS232 = XMLUtility.GetXMLBool(objNode, "RS232", false) == true;
					info.boardInfo.comm_interface.bRS485 = XMLUtility.GetXMLBool(objNode, "RS485", false) == true;
					info.boardInfo.comm_interface.bUSB = XMLUtility.GetXMLBool(objNode, "USB", false) == true;
					info.boardInfo.comm_interface.bEthernet = XMLUtility.GetXMLBool(objNode, "ETHERNET", false) == true;
					info.boardInfo.comm_interface.bBluetooth = XMLUtility.GetXMLBool(objNode, "BLUETOOTH", false) == true;
				}

				// FW INFO
				objNode = pNodeMap.SelectSingleNode("FWInfo");
				if (objNode != null)
				{
					String fw_caption = String.Empty;
					XMLUtility.GetXMLStr(objNode, "FWString", ref fw_caption);

					// A firmware caption string takes priority over the numeric FWID, which
					// defaults to 1.
					if (fw_caption != String.Empty)
					{
						char[] response = fw_caption.ToCharArray();
						info.fwInfo.type = Utility.GetFirmwareType_fromCaption(response);
					}
					else
					{
						Byte FWID = (Byte)XMLUtility.GetXMLInt(objNode, "FWID", 1);						
						info.fwInfo.type = Utility.GetFirmwareType(FWID);
					}

					info.fwInfo.num_pinin = XMLUtility.GetXMLInt(objNode, "PinIN", 4);
					info.fwInfo.num_inmod = XMLUtility.GetXMLInt(objNode, "ModIN", 4);
					info.fwInfo.num_outmod = XMLUtility.GetXMLInt(objNode, "ModOUT", 4);
					info.fwInfo.num_inmod_light = XMLUtility.GetXMLInt(objNode, "ModInLight", 0);
					info.fwInfo.num_outmod_light = XMLUtility.GetXMLInt(objNode, "ModOutLight", 0);
					info.fwInfo.num_pinout = XMLUtility.GetXMLInt(objNode, "PinOUT", 4);
					info.fwInfo.num_preset = XMLUtility.GetXMLInt(objNode, "NumPreset", 50);
					info.fwInfo.num_livemem = XMLUtility.GetXMLInt(objNode, "NumLiveMem", 6);
					info.fwInfo.fir_ordermax = XMLUtility.GetXMLInt(objNode, "FIROrderMax", 2047);
                    // Delays are given in milliseconds and stored in seconds; the default DelayIn
                    // of 300 becomes 0.3.
                    info.fwInfo.delaymax_in = (double)XMLUtility.GetXMLInt(objNode, "DelayIn", 300) / 1000.0;
					info.fwInfo.delaymax_out = (double)XMLUtility.GetXMLInt(objNode, "DelayOut", 30) / 1000.0;

					info.fwInfo.available_perceptblock = (XMLUtility.GetXMLBool(objNode, "Percept", false) == true) ? AvailablePerceptBlock.PB1_CUT : AvailablePerceptBlock.NO_BLOCK;

					// Sampling Rate
					info.fwInfo.InitAllocVect();
					int[] int_sr_avail = null;
					Array.Clear(info.fwInfo.availableSR, 0, info.fwInfo.availableSR.Length);
					// Each listed rate is compared with the values of the first 20 SampleRateEnum
					// indexes, and the matching index is flagged. Rates with no match are ignored.
					// With no SR list, only index 0 is flagged.
					int numArgs = XMLUtility.GetXMLIntArray(objNode, "SR", ref int_sr_avail);
					if (numArgs > 0)
					{
                        for (int x = 0; x < numArgs; x++)
						{
							for (int i = 0; i < 20; i++)
							{
								if (int_sr_avail[x] == Utility.SRenum2SRval((SampleRateEnum)i))
								{
									info.fwInfo.availableSR[i] = true;
									break;
								}
							}
						}
					}
					else
						info.fwInfo.availableSR[0] = true;

					// Frame Size
					int_sr_avail = null;
					Array.Clear(info.fwInfo.availableFS, 0, info.fwInfo.availableFS.Length);
					// Frame sizes follow the same rule as the sample rates, using FrameSizeEnum
					// and FSenum2FSval.
					numArgs = XMLUtility.GetXMLIntArray(objNode, "FS", ref int_sr_avail);
					if (numArgs > 0)
					{
						for (int x = 0; x < numArgs; x++)
						{
							for (int i = 0; i < 20; i++)
							{
								if (int_sr_avail[x] == Utility.FSenum2FSval((FrameSizeEnum)i))
								{
									info.fwInfo.availableFS[i] = true;
									break;
								}
							}
						}
					}
					else
						info.fwInfo.availableFS[0] = true;
				}

				// PROTECTED FW INFO
				objNode = pNodeMap.SelectSingleNode("FWProt");
				if (objNode != null)
				{
					int[] int_feat = null;
					
					XMLUtility.GetXMLIntArray(objNode, "features", ref int_feat);

					// The feature list is packed into a fixed 100-byte buffer; each value keeps
					// only its low byte, and the bytes after the list stay 0.
					Byte[] feat_bytes = new Byte[100];
					for (int i = 0; int_feat != null && i < int_feat.Length; i++)
					{
						feat_bytes[i] = (Byte)int_feat[i];
					}

					RenmeRel.Messages.MsgParser.InitFeaturesFromMemory(info.fwInfo.lock_features, feat_bytes, 0);
				}

				// These tables are filled positionally from attributes; the Custom sections below
				// go through the codec element parsers.
				ReadCodecChannelList(pNodeMap, "CodecAD", info.boardInfo.pin_adc);
				ReadCodecChannelList(pNodeMap, "CodecDA", info.boardInfo.pin_dac);
				ReadCodecChannelList(pNodeMap, "PreMic", info.boardInfo.pin_premic);

				ReadCustomCodecChannelList(pNodeMap, "CustomCodecAD", info.fwInfo.incodec_ref);
				ReadCustomCodecChannelList(pNodeMap, "CustomCodecDA", info.fwInfo.outcodec_ref);
				// CustomPreMic is written into incodec_ref after CustomCodecAD, so where both
				// sections fill the same slot, the pre-mic values are the ones kept.
				ReadCustomCodecChannelList(pNodeMap, "CustomPreMic", info.fwInfo.incodec_ref);

				bSuccess = true;
			}

			return bSuccess;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Counts leading slots until the first negative IDtype. For example, types 3, 5, -2 give
		/// 2.
		/// </summary>
		private Int32 GetNumAUX(PinAuxInfo[] info)
		{
			for (int i = 0; i < info.Length; i++)
			{
				if (info[i].IDtype < 0)
					return i;
			}

			return info.Length;
		}

		/// <summary>
		/// Stops only at exactly -1, so types 3, 5, -2, -1 give 3 here but 2 from GetNumAUX.
		/// </summary>
		private Int32 GetNumPinAUX(PinAuxInfo[] vect)
		{
			Int32 cnt = 0;

			for (int i = 0, size = vect.Length; i < size; i++)
			{
				if (vect[i].IDtype == -1)
					break;
				cnt++;
			}

			return cnt;
		}

		/// <summary>
		/// Returns the index-th connector layout (zero-based) for the board whose AD, IN and OUT
		/// pin counts equal num_aux[0], num_aux[1] and num_aux[2]. Each matching board-ID
		/// occurrence advances the counter, so an element listing the same board twice counts
		/// twice. On failure, info is left unchanged.
		/// </summary>
		public Boolean GetConnectorLib(Int32 board_ID, Int32[] num_aux, ref LibDefaultElement info, Int32 index)
		{
			Boolean bFind = false;
			int indexer = 0;

			foreach (LibDefaultElement il_info in connectors_list)
			{
				Int32 num_input = GetNumPinAUX(il_info.pin_aux_in);
				Int32 num_adc = GetNumPinAUX(il_info.pin_aux_ad);
				Int32 num_output = GetNumPinAUX(il_info.pin_aux_out);

				foreach (Int32 item in il_info.board_id_list)
				{
					if (item == board_ID &&
						num_aux[0] == num_adc &&
						num_aux[1] == num_input &&
						num_aux[2] == num_output)
					{
						if (indexer == index)
						{
							bFind = true;
							break;
						}
						else
							indexer++;
					}
				}

				if (bFind)
				{
					info = il_info;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the first amplifier default whose ID lists contain ampli_ID and board_ID with
		/// matching AUX counts. An element with ch_ref -1 matches only a request of 0; any other
		/// ch_ref must equal the request. For example, element -1 with request 2 fails, and element
		/// 2 with request 2 matches.
		/// </summary>
		public Boolean GetAmplifierLibDefault(Int32 ampli_ID, Int32 board_ID, Int32[] num_aux, Int32 ch_ref, ref LibDefaultElement info)
		{
			foreach (LibDefaultElement il_info in amplidef_list)
			{
				Boolean bAmpli = false;
				Boolean bElem = false;

				foreach (Int32 item in il_info.ampli_id_list)
				{
					if (item == ampli_ID)
					{
						bAmpli = true;
						break;
					}
				}

				if (bAmpli)
				{
					foreach (Int32 item in il_info.board_id_list)
					{
						if (item == board_ID &&
							GetNumAUX(il_info.pin_aux_ad) == num_aux[0] &&
							GetNumAUX(il_info.pin_aux_in) == num_aux[1] &&
							GetNumAUX(il_info.pin_aux_out) == num_aux[2]
							)
						{
							bElem = true;
							break;
						}
					}

					if (bElem)
					{
						if ((il_info.ch_ref == -1 && ch_ref == 0) || (il_info.ch_ref != -1 && il_info.ch_ref == ch_ref))
						{						
							info = il_info;
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the path of the first custom model whose board fields, manufacturer, codec pin
		/// tables and firmware type all match info; it returns null when none does. Pin tables are
		/// compared only when both sides are non-null, and the loops follow the custom model's
		/// table length.
		/// </summary>
		public String GetPathCustomVirtualDev(DeviceInfo info)
		{
			foreach (DeviceInfoPath item in customvdev_list)
			{
				Boolean bAdd = false;

				if ((item.info.CoreVer == info.boardInfo.CoreVer) &&
					(item.info.BoardVer == info.boardInfo.BoardVer) &&
					(item.info.BoardFamily == info.boardInfo.BoardFamily) &&
					(item.info.DSPModel == info.boardInfo.DSPModel) &&
					(item.info.MCUModel == info.boardInfo.MCUModel) &&
					(item.info.FlashModel == info.boardInfo.FlashModel) &&
					(item.info.clock == info.boardInfo.clock) &&
					(item.info.BTModel == info.boardInfo.BTModel) &&
					(item.info.num_HW_in == info.boardInfo.num_HW_in) &&
					(item.info.num_HW_out == info.boardInfo.num_HW_out) &&
					(item.info.manufacturer_id == info.boardInfo.manufacturer_id))
					{
					// AUX ADC MATCH
					Boolean bMatchADC = false;
					// Despite its name, this flag is set when a pin differs, and a set flag
					// rejects the candidate.
					if (item.info.pin_adc != null && info.boardInfo.pin_adc != null)
					{

						for (int i = 0; i < item.info.pin_adc.Length; i++)
						{
							if (!item.info.pin_adc[i].CompareWith(info.boardInfo.pin_adc[i]))
							{
								bMatchADC = true;
								break;
							}
						}
					}

					if (!bMatchADC)
					{						
						Boolean bMatchDAC = false;
						if (item.info.pin_dac != null && info.boardInfo.pin_dac != null)
						{
							for (int i = 0; i < item.info.pin_dac.Length; i++)
							{
								if (!item.info.pin_dac[i].CompareWith(info.boardInfo.pin_dac[i]))
								{
									bMatchDAC = true;
									break;
								}
							}
						}

						if (!bMatchDAC)
						{
							Boolean bMatchPreMic = false;
							if (item.info.pin_premic != null && info.boardInfo.pin_premic != null)
							{
								for (int i = 0; i < item.info.pin_premic.Length; i++)
								{
									if (!item.info.pin_premic[i].CompareWith(info.boardInfo.pin_premic[i]))
									{
										bMatchPreMic = true;
										break;
									}
								}
							}

							if (!bMatchPreMic && item.fw_type == info.fwInfo.type)
							{
								bAdd = true;
							}
						}
					}
				}

				if (bAdd)
				{
					return item.path;
				}
			}

			return null;
		}

		/// <summary>
		/// Pairs a custom model's file path with the board info and firmware type read from it. The
		/// defaults are an empty path, a new BoardInfo and FWType.NOS.
		/// </summary>
		private class DeviceInfoPath
		{
			public BoardInfo info;
			public FWType fw_type;
			public String path;

			public DeviceInfoPath()
			{
				path = String.Empty;
				info = new BoardInfo();
                fw_type = FWType.NOS;
			}		
		}

		#endregion
	}
}
