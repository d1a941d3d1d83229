/*
 * Holds lock states (LockType values) for processing blocks and device features, and moves them
 * between objects, binary streams and comparisons. LockBlocks keeps one state per block but reads
 * or writes only the state chosen by an ApplicationTab, as one int32 per call. LockFeatures writes
 * all its states as int32 values in one fixed order and reads them back in that order, gated by a
 * file revision. LockStruct pairs one of each and copies or resets them together. TargetFWInfo,
 * MultiFWInfo and LockFeatures offer a DataCompare that stops at the first differing field and
 * appends its name to a caller-supplied string.
 */
using System.IO;
using XF_CoreCommon;

namespace XF_CoreShared
{
	/// <summary>
	/// One LockType per processing block; a new block field must be added to the constructor,
	/// CopyFrom and, if it has a tab, to both tab chains in SaveInFile and LoadFromFile.
	/// </summary>
	public class LockBlocks
	{
		public LockType eqin1;
		public LockType eqin2;
		public LockType xover;
		public LockType eqout1;
		public LockType eqout2;
		public LockType delayin;
		public LockType gainin;
		public LockType delayout;
		public LockType gainout;
		public LockType limiter;
		public LockType multilim;
		public LockType compressor;
		public LockType eqdyn;
		public LockType firout;
		public LockType firin;
		public LockType mixer;
		public LockType group;
		public LockType vbass;
		public LockType nmasking;
		public LockType iir;
		public LockType anc;
		public LockType phaseinv;
		public LockType audio3D;
		public LockType speakerblock;
		public LockType delayoverlay;
		public LockType gainoverlay;
		public LockType percept;

		/// <summary>
		/// Every block starts as LockType.Unlocked, so a fresh instance locks nothing until values
		/// are loaded or copied in.
		/// </summary>
		public LockBlocks()
		{
			eqin1 = LockType.Unlocked;
			eqin2 = LockType.Unlocked;
			xover = LockType.Unlocked;
			eqout1 = LockType.Unlocked;
			eqout2 = LockType.Unlocked;
			delayin = LockType.Unlocked;
			gainin = LockType.Unlocked;
			delayout = LockType.Unlocked;
			gainout = LockType.Unlocked;
			limiter = LockType.Unlocked;
			multilim = LockType.Unlocked;
			compressor = LockType.Unlocked;
			eqdyn = LockType.Unlocked;
			firout = LockType.Unlocked;
			firin = LockType.Unlocked;
			mixer = LockType.Unlocked;
			group = LockType.Unlocked;
			vbass = LockType.Unlocked;
			nmasking = LockType.Unlocked;
			iir = LockType.Unlocked;
			anc = LockType.Unlocked;
			phaseinv = LockType.Unlocked;
			audio3D = LockType.Unlocked;
			speakerblock = LockType.Unlocked;
			delayoverlay = LockType.Unlocked;
			gainoverlay = LockType.Unlocked;
			percept = LockType.Unlocked;
		}
		/// <summary>
		/// Copies each field by value from src into this instance, so the two objects stay
		/// independent afterwards; src must not be null.
		/// </summary>
		public void CopyFrom(LockBlocks src)
		{
			eqin1 = src.eqin1;
			eqin2 = src.eqin2;
			xover = src.xover;
			eqout1 = src.eqout1;
			eqout2 = src.eqout2;
			delayin = src.delayin;
			gainin = src.gainin;
			delayout = src.delayout;
			gainout = src.gainout;
			limiter = src.limiter;
			multilim = src.multilim;
			compressor = src.compressor;
			eqdyn = src.eqdyn;
			firout = src.firout;
			firin = src.firin;
			mixer = src.mixer;
			group = src.group;
			vbass = src.vbass;
			nmasking = src.nmasking;
			iir = src.iir;
			anc = src.anc;
			phaseinv = src.phaseinv;
			audio3D = src.audio3D;
			speakerblock = src.speakerblock;
			delayoverlay = src.delayoverlay;
			gainoverlay = src.gainoverlay;
			percept = src.percept;
		}

		/// <summary>
		/// Writes exactly one int32: the lock state of the block matching tab, found by walking the
		/// if-else chain below.
		/// </summary>
		public void SaveInFile(BinaryWriter bw, ApplicationTab tab)
		{
			// Unlocked is the fallback, so the "other" tab and any tab without a branch below
			// still write one value and keep the stream layout fixed at four bytes per call.
			LockType lk = LockType.Unlocked;

			
			if (tab == WCommon.ApplicationTab.other)
			{
				//nothing to do
			}
			else if (tab == WCommon.ApplicationTab.eqin1)
			{
				lk = eqin1;
			}
			else if (tab == WCommon.ApplicationTab.eqin2)
			{
				lk = eqin2;
			}
			else if (tab == WCommon.ApplicationTab.xover)
			{
				lk = xover;
			}
			else if (tab ==WCommon.ApplicationTab.eqout1)
			{
				lk = eqout1;
			}
			else if (tab == WCommon.ApplicationTab.eqout2)
			{
				lk = eqout2;
			}
			else if (tab == WCommon.ApplicationTab.delayin)
			{
				lk = delayin;
			}
			else if (tab == WCommon.ApplicationTab.gainin)
			{
				lk = gainin;
			}
			else if (tab == WCommon.ApplicationTab.delayout)
			{
				lk = delayout;
			}
			else if (tab == WCommon.ApplicationTab.gainout)
			{
				lk = gainout;
			}
			else if (tab == WCommon.ApplicationTab.phaseinv)
			{
				lk = phaseinv;
			}
			else if (tab == WCommon.ApplicationTab.limiter)
			{
				lk = limiter;
			}
			else if (tab == WCommon.ApplicationTab.multilim)
			{
				lk = multilim;
			}
			else if (tab == WCommon.ApplicationTab.compressor)
			{
				lk = compressor;
			}
			else if (tab == WCommon.ApplicationTab.eqdyn)
			{
				lk = eqdyn;
			}
			else if (tab == WCommon.ApplicationTab.firin)
			{
				lk = firin;
			}
			else if (tab == WCommon.ApplicationTab.firout)
			{
				lk = firout;
			}
			else if (tab == WCommon.ApplicationTab.percept)
			{
				lk = percept;
			}
			else if (tab == WCommon.ApplicationTab.mixer)
			{
				lk = mixer;
			}
			else if (tab == WCommon.ApplicationTab.vbass)
			{
				lk = vbass;
			}
			else if (tab == WCommon.ApplicationTab.nmasking)
			{
				lk = nmasking;
			}
			else if (tab == WCommon.ApplicationTab.iir)
			{
				lk = iir;
			}
			else if (tab == WCommon.ApplicationTab.anc)
			{
				lk = anc;
			}
			else if (tab == WCommon.ApplicationTab.audio3D)
			{
				lk = audio3D;
			}
			else if (tab == WCommon.ApplicationTab.delayoverlay)
			{
				lk = delayoverlay;
			}
			else if (tab == WCommon.ApplicationTab.gainoverlay)
			{
				lk = gainoverlay;
			}
			else if (tab == WCommon.ApplicationTab.speaker)
			{
				lk = speakerblock;
			}

			// BinaryWriter stores the int in four little-endian bytes; LoadFromFile reads it back
			// with ReadInt32.
			bw.Write((int)lk);
		}

		/// <summary>
		/// Reverse of SaveInFile for one tab: reads one int32 and stores it in the block field
		/// matching tab; other fields are left as they are.
		/// </summary>
		public void LoadFromFile(BinaryReader br, ApplicationTab tab)
		{
			// Read before branching so exactly four bytes are consumed whatever the tab, keeping
			// later reads aligned; the cast accepts any int, including values LockType does not
			// name.
			LockType lk = (LockType)br.ReadInt32();

			// For "other" the value just read is discarded.
			if (tab == WCommon.ApplicationTab.other)
			{
				//nothing to do
				
			}
			else if (tab == WCommon.ApplicationTab.eqin1)
			{
				eqin1 = lk;
			}
			else if (tab == WCommon.ApplicationTab.eqin2)
			{
				eqin2 = lk;
			}
			else if (tab == WCommon.ApplicationTab.xover)
			{
				xover = lk;
			}
			else if (tab == WCommon.ApplicationTab.eqout1)
			{
				eqout1 = lk;
			}
			else if (tab == WCommon.ApplicationTab.eqout2)
			{
				eqout2 = lk;
			}
			else if (tab == WCommon.ApplicationTab.delayin)
			{
				delayin = lk;
			}
			else if (tab == WCommon.ApplicationTab.gainin)
			{
				gainin = lk;
			}
			else if (tab == WCommon.ApplicationTab.delayout)
			{
				delayout = lk;
			}
			else if (tab == WCommon.ApplicationTab.gainout)
			{
				gainout = lk;
			}
			else if (tab == WCommon.ApplicationTab.phaseinv)
			{
				phaseinv = lk;
			}
			else if (tab == WCommon.ApplicationTab.limiter)
			{
				limiter = lk;
			}
			else if (tab == WCommon.ApplicationTab.multilim)
			{
				multilim = lk;
			}
			else if (tab == WCommon.ApplicationTab.compressor)
			{
				compressor = lk;
			}
			else if (tab == WCommon.ApplicationTab.eqdyn)
			{
				eqdyn = lk;
			}
			else if (tab == WCommon.ApplicationTab.firin)
			{
				firin = lk;
			}
			else if (tab == WCommon.ApplicationTab.firout)
			{
				firout = lk;
			}
			else if (tab == WCommon.ApplicationTab.percept)
			{
				percept = lk;
			}
			else if (tab == WCommon.ApplicationTab.mixer)
			{
				mixer = lk;
			}
			else if (tab == WCommon.ApplicationTab.vbass)
			{
				vbass = lk;
			}
			else if (tab == WCommon.ApplicationTab.nmasking)
			{
				nmasking = lk;
			}
			else if (tab == WCommon.ApplicationTab.iir)
			{
				iir = lk;
			}
			else if (tab == WCommon.ApplicationTab.anc)
			{
				anc = lk;
			}
			else if (tab == WCommon.ApplicationTab.audio3D)
			{
				audio3D = lk;
			}
			else if (tab == WCommon.ApplicationTab.delayoverlay)
			{
				delayoverlay = lk;
			}
			else if (tab == WCommon.ApplicationTab.gainoverlay)
			{
				gainoverlay = lk;
			}
			else if (tab == WCommon.ApplicationTab.speaker)
			{
				speakerblock = lk;
			}

		}
	}



	/// <summary>
	/// One LockType per device feature; unlike LockBlocks, all features are saved and loaded
	/// together, and DataCompare covers every field.
	/// </summary>
	public class LockFeatures
	{
		public LockType updateFW;
		public LockType pinEnable;
		public LockType limiterHW;
		public LockType samplerateChange;
		public LockType mixerConnection;
		public LockType xoInConnection;
		public LockType xoOutConnection;
		public LockType splitOutConnection;
		public LockType loadSavePreset;
		public LockType saveFileSetup;
		public LockType finalizeDSP;
		public LockType factoryRestore;
		public LockType muteCh;
		public LockType chanegLive;
		public LockType ampliConfig;
		public LockType bypassLocked;
		public LockType sourcesMan_create;
		public LockType sourcesMan_pinassign;
		public LockType speakerBlock;
		public LockType gpioConfig;
		public LockType inCodec;
		public LockType outCodec;
		/// <summary>
		/// All 22 features start Unlocked; LoadFromFile relies on these defaults for values an
		/// older file revision does not contain.
		/// </summary>
		public LockFeatures()
		{
			updateFW = LockType.Unlocked;
			pinEnable = LockType.Unlocked;
			limiterHW = LockType.Unlocked;
			samplerateChange = LockType.Unlocked;
			mixerConnection = LockType.Unlocked;
			xoInConnection = LockType.Unlocked;
			xoOutConnection = LockType.Unlocked;
			splitOutConnection = LockType.Unlocked;

			loadSavePreset = LockType.Unlocked;
			saveFileSetup = LockType.Unlocked;
			finalizeDSP = LockType.Unlocked;
			factoryRestore = LockType.Unlocked;
			muteCh = LockType.Unlocked;

			chanegLive = LockType.Unlocked;
			ampliConfig = LockType.Unlocked;
			bypassLocked = LockType.Unlocked;
			sourcesMan_create = LockType.Unlocked;
			sourcesMan_pinassign = LockType.Unlocked;
			speakerBlock = LockType.Unlocked;
			gpioConfig = LockType.Unlocked;

			inCodec = LockType.Unlocked;
			outCodec = LockType.Unlocked;
		}


		/// <summary>
		/// Field-by-field value copy from src; a new feature field needs a line here, in the
		/// constructor, DataCompare, SaveInFile and LoadFromFile.
		/// </summary>
		public void CopyFrom(LockFeatures src)
		{
			updateFW = src.updateFW;
			pinEnable = src.pinEnable;
			limiterHW = src.limiterHW;
			samplerateChange = src.samplerateChange;
			mixerConnection = src.mixerConnection;
			xoInConnection = src.xoInConnection;
			xoOutConnection = src.xoOutConnection;
			splitOutConnection = src.splitOutConnection;

			loadSavePreset = src.loadSavePreset;
			saveFileSetup = src.saveFileSetup;
			finalizeDSP = src.finalizeDSP;
			factoryRestore = src.factoryRestore;
			muteCh = src.muteCh;

			chanegLive = src.chanegLive;
			ampliConfig = src.ampliConfig;
			bypassLocked = src.bypassLocked;
			sourcesMan_create = src.sourcesMan_create;
			sourcesMan_pinassign = src.sourcesMan_pinassign;
			speakerBlock = src.speakerBlock;
			gpioConfig= src.gpioConfig;

			inCodec = src.inCodec;
			outCodec = src.outCodec;

		}

		/// <summary>
		/// Returns true only when all 22 fields equal those of src, checking in declaration order
		/// and stopping at the first difference.
		/// </summary>
		public bool DataCompare(LockFeatures src, ref string errstr)
		{
			// The prefix is appended before any check, so errstr grows even when the result is
			// true. If only muteCh differs, errstr ends with the prefix followed by what
			// GetMemberName gives for muteCh, and the later fields are not checked.
			errstr = errstr + "LockFeatures - ";
			if (updateFW != src.updateFW)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => updateFW);
				return false;
			}

			if (pinEnable != src.pinEnable)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => pinEnable);
				return false;
			}
			if (limiterHW != src.limiterHW)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => limiterHW);
				return false;
			}			
			if (samplerateChange != src.samplerateChange)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => samplerateChange);
				return false;
			}
			if (mixerConnection != src.mixerConnection)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => mixerConnection);
				return false;
			}
			if (xoInConnection != src.xoInConnection)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => xoInConnection);
				return false;
			}
			if (xoOutConnection != src.xoOutConnection)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => xoOutConnection);
				return false;
			}
			if (splitOutConnection != src.splitOutConnection)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => splitOutConnection);
				return false;
			}

			if (loadSavePreset != src.loadSavePreset)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => loadSavePreset);
				return false;
			}
			if (saveFileSetup != src.saveFileSetup)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => saveFileSetup);
				return false;
			}
			if (finalizeDSP != src.finalizeDSP)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => finalizeDSP);
				return false;
			}
			if (factoryRestore != src.factoryRestore)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => factoryRestore);
				return false;
			}
			if (muteCh != src.muteCh)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => muteCh);
				return false;
			}
			if (chanegLive != src.chanegLive)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => chanegLive);
				return false;
			}

			if (ampliConfig != src.ampliConfig)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => ampliConfig);
				return false;
			}
			if (bypassLocked != src.bypassLocked)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => bypassLocked);
				return false;
			}
			if (sourcesMan_create != src.sourcesMan_create)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => sourcesMan_create);
				return false;
			}
			if (sourcesMan_pinassign != src.sourcesMan_pinassign)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => sourcesMan_pinassign);
				return false;
			}
			if (speakerBlock != src.speakerBlock)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => speakerBlock);
				return false;
			}
			if(gpioConfig!=src.gpioConfig)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(()=>gpioConfig);
				return false;
			}

			if (inCodec != src.inCodec)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => inCodec);
				return false;
			}
			if (outCodec != src.outCodec)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => outCodec);
				return false;
			}


			return true;
		}

		/// <summary>
		/// Writes all 22 fields as int32 values, 88 bytes, with no revision marker. The order is
		/// not the declaration order and must match LoadFromFile exactly, since the reader relies
		/// on position alone.
		/// </summary>
		public void SaveInFile(BinaryWriter bw)
		{
			bw.Write((int)muteCh);
			bw.Write((int)saveFileSetup);
			bw.Write((int)pinEnable);
			bw.Write((int)loadSavePreset);
			bw.Write((int)chanegLive);
			bw.Write((int)finalizeDSP);
			bw.Write((int)updateFW);
			bw.Write((int)factoryRestore);
			bw.Write((int)limiterHW);
			bw.Write((int)samplerateChange);
			bw.Write((int)mixerConnection);
			bw.Write((int)xoOutConnection);
			bw.Write((int)ampliConfig);
			
			bw.Write((int)bypassLocked);
			
			bw.Write((int)xoInConnection);
			bw.Write((int)sourcesMan_create);
			bw.Write((int)sourcesMan_pinassign);
			bw.Write((int)speakerBlock);
			bw.Write((int)splitOutConnection);
			bw.Write((int)gpioConfig);

			bw.Write((int)inCodec);
			bw.Write((int)outCodec);


		}

		/// <summary>
		/// Reads fields in the same order SaveInFile writes them. rev is the revision of the data
		/// being read; each later group is read only when rev is at or past the matching
		/// WCommon.RevChange value.
		/// </summary>
		public void LoadFromFile(BinaryReader br, int rev)
		{
			// These first nine values are read for every revision.
			muteCh = (LockType)br.ReadInt32();
			saveFileSetup = (LockType)br.ReadInt32();
			pinEnable = (LockType)br.ReadInt32();
			loadSavePreset = (LockType)br.ReadInt32();
			chanegLive = (LockType)br.ReadInt32();
			finalizeDSP = (LockType)br.ReadInt32();
			updateFW = (LockType)br.ReadInt32();
			factoryRestore = (LockType)br.ReadInt32();
			limiterHW = (LockType)br.ReadInt32();
			// A field whose gate fails is not read and keeps whatever value this object already
			// had, so load into a fresh or reset instance to get Unlocked for those fields.
			if (rev >= WCommon.RevChange.WIZARDIDENTIFICATION)
			{
				samplerateChange = (LockType)br.ReadInt32();
				mixerConnection = (LockType)br.ReadInt32();
				xoOutConnection = (LockType)br.ReadInt32();

			}

			if (rev >= WCommon.RevChange.AMPLICONFIGURATION)
			{
				ampliConfig = (LockType)br.ReadInt32();
			}

			if (rev >= WCommon.RevChange.LOCKBYPASSMENU)
			{
				bypassLocked = (LockType)br.ReadInt32();
			}

			if(rev>=WCommon.RevChange.MIXOVER)
			{
				xoInConnection = (LockType)br.ReadInt32();
			}

			if (rev >= WCommon.RevChange.LOCKSOURCEMAN_phase1)
			{
				sourcesMan_create = (LockType)br.ReadInt32();
			}

			if (rev >= WCommon.RevChange.LOCKSOURCEMAN_phase2)
			{
				sourcesMan_pinassign = (LockType)br.ReadInt32();
			}

			if (rev >= WCommon.RevChange.SPEAKERBLOCK)
			{
				speakerBlock = (LockType)br.ReadInt32();

			}
			if(rev>= WCommon.RevChange.MATRIX_MOD)
			{
				splitOutConnection = (LockType)br.ReadInt32();
			}

			if (rev >= WCommon.RevChange.GPIO_CONFIG)
			{
				gpioConfig = (LockType)br.ReadInt32();
			}
			// Two values share this gate, so for such a file the stream carries both codec states,
			// input first.
			if (rev>=WCommon.RevChange.CODECLOCK)
			{
				inCodec = (LockType)br.ReadInt32();
				outCodec = (LockType)br.ReadInt32();
			}
		}
	}

	/// <summary>
	/// Bundles the block and feature lock states so they can be copied or reset as one unit.
	/// </summary>
	public class LockStruct
	{
		public LockBlocks blocks;
		public LockFeatures features;

		/// <summary>
		/// Both parts start with every lock Unlocked.
		/// </summary>
		public LockStruct()
		{
			blocks = new LockBlocks();
			features = new LockFeatures();
		}
		/// <summary>
		/// Copies values into the existing blocks and features objects, so references to them held
		/// elsewhere see the new values.
		/// </summary>
		public void CopyFrom(LockStruct src)
		{
			blocks.CopyFrom(src.blocks);
			features.CopyFrom(src.features);
		}
		/// <summary>
		/// Replaces both parts with new all-Unlocked instances instead of changing them in place,
		/// so code still holding the old blocks or features objects keeps the old values.
		/// </summary>
		public void Reset()
		{
			blocks = new LockBlocks();
			features = new LockFeatures();
		}
	}

	/// <summary>
	/// Firmware description values; there is no constructor, so fields start at their language
	/// defaults (zero for the numbers).
	/// </summary>
	public class TargetFWInfo
	{
		public FWType type;
		public uint rev;
		public uint memmap_rev;
		public int nModIN;
		public int nModOUT;


		/// <summary>
		/// Compares type, rev, memmap_rev, nModIN and nModOUT in that order and returns false at
		/// the first difference, after appending that field's name to errstr. The "TargetFWInfo - "
		/// prefix is appended even when everything matches.
		/// </summary>
		public bool DataCompare(TargetFWInfo src, ref string errstr)
		{
			errstr = errstr + "TargetFWInfo - ";
			if (type != src.type)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => type);
				return false;
			}
			if (rev != src.rev)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => rev);
				return false;
			}
			if (memmap_rev != src.memmap_rev)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => memmap_rev);
				return false;
			}
			if (nModIN != src.nModIN)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => nModIN);
				return false;
			}
			if (nModOUT != src.nModOUT)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => nModOUT);
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Firmware selection values; the constructor sets bPresent false and both indexes to 0.
	/// </summary>
	public class MultiFWInfo
	{
		public bool bPresent;
		public int fw_default;
		public int fw_current;


		public MultiFWInfo()
		{
			bPresent = false;
			fw_default = 0;
			fw_current = 0;
		}

		/// <summary>
		/// Value copy of all three fields from src into this instance; src must not be null.
		/// </summary>
		public void Copy(MultiFWInfo src)
		{
			bPresent = src.bPresent;
			fw_default = src.fw_default;
			fw_current = src.fw_current;
		}
		/// <summary>
		/// Same pattern as the other DataCompare methods: appends "MultiFWInfo - " first, then the
		/// name of the first differing field among bPresent, fw_default and fw_current, returning
		/// false there; true means all three match.
		/// </summary>
		public bool DataCompare(MultiFWInfo src, ref string errstr)
		{
			errstr = errstr + "MultiFWInfo - ";
			if (bPresent != src.bPresent)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => bPresent);
				return false;
			}
			if (fw_default != src.fw_default)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => fw_default);
				return false;
			}
			if (fw_current != src.fw_current)
			{
				errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => fw_current);
				return false;
			}
			return true;
		}
	}

}
