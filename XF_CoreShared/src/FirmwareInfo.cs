/*
 * Holds what a device's firmware reports and what the program keeps of it: reference data per
 * codec channel in CodecRefData, and version, counts, feature flags and targets in FirmwareInfo.
 * CodecRefData round-trips through SaveInFile and LoadFromFile, which must keep the same field
 * order. FirmwareInfo sizes its codec reference vectors from num_pinin and num_pinout, so those
 * counts have to be set before InitAllocVect runs; Copy does this itself. DataCompare checks a
 * chosen subset of fields and stops at the first difference, naming it in errstr.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XF_CoreCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Reference data of one codec channel as the device reports it. A null feature flag means the
    /// device did not say; -1 in volt_ref and maxvolt means no valid value.
    /// </summary>
    public class CodecRefData
    {
        public bool bValidData;
        public bool? bBoost;
        public bool? bBalUnbal;
        public bool? bGain;
        public bool? bPhantom;
        public bool? bPadPhantom;
        public bool? bGainPhantom;
        public bool bGainLinStep;
        public bool bGainPhLinStep;
        public bool bGainUseList;
        public bool bGainPhUseList;
        public double gain_max;
        public double gain_min;
        public double gain_step;
        public double gainPh_max;
        public double gainPh_min;
        public double gainPh_step;
        public List<double> gain_list;
        public List<double> gainPh_list;
        public double volt_ref;
        public double maxvolt;
        public double miclvl_default;

        /// <summary>
        /// The lists are created before Reset, which clears them and would fail on null lists.
        /// </summary>
        public CodecRefData()
        {
            gain_list = new List<double>();
            gainPh_list = new List<double>();
            Reset();
        }

        /// <summary>
        /// Keeps the existing list objects and empties them, so anyone holding one of the lists
        /// sees it cleared.
        /// </summary>
        public void Reset()
        {
            bValidData = false;
            bBoost = bBalUnbal = bGain = bPhantom = bPadPhantom = bGainPhantom = null;
            bGainLinStep = bGainPhLinStep = bGainUseList = bGainPhUseList = false;
            gain_max = gain_min = gain_step = 0;
            gainPh_max = gainPh_min = gainPh_step = 0;
            gain_list.Clear();
            gainPh_list.Clear();
            volt_ref = -1.0;
            maxvolt = -1.0;
            miclvl_default = 0;
        }

        public void Copy(CodecRefData src)
        {
            bValidData = src.bValidData;
            bBoost = src.bBoost;
            bBalUnbal = src.bBalUnbal;
            bGain = src.bGain;
            bPhantom = src.bPhantom;
            bPadPhantom = src.bPadPhantom;
            bGainPhantom = src.bGainPhantom;
            bGainLinStep = src.bGainLinStep;
            bGainPhLinStep = src.bGainPhLinStep;
            bGainUseList = src.bGainUseList;
            bGainPhUseList = src.bGainPhUseList;
            gain_max = src.gain_max;
            gain_min = src.gain_min;
            gain_step = src.gain_step;
            gainPh_max = src.gainPh_max;
            gainPh_min = src.gainPh_min;
            gainPh_step = src.gainPh_step;
            // New lists rather than shared ones, so later edits to either object's gain lists do
            // not reach the other.
            gain_list = new List<double>(src.gain_list);
            gainPh_list = new List<double>(src.gainPh_list);
            volt_ref = src.volt_ref;
            maxvolt = src.maxvolt;
            miclvl_default = src.miclvl_default;
        }

        /// <summary>
        /// Feature flags are written as int32 (-1 unknown, 0 false, 1 true) and lists with their
        /// count first; LoadFromFile reads the same order.
        /// </summary>
        public void SaveInFile(BinaryWriter bw)
        {
            bw.Write(bValidData);
            // Fixed order bBoost, bBalUnbal, bGain, bPhantom, bPadPhantom, bGainPhantom; for
            // example null, true, false writes -1, 1, 0.
            foreach (bool? b in new bool?[] { bBoost, bBalUnbal, bGain, bPhantom, bPadPhantom, bGainPhantom })
                bw.Write(b == null ? -1 : (b == true ? 1 : 0));
            bw.Write(bGainLinStep);
            bw.Write(bGainPhLinStep);
            bw.Write(bGainUseList);
            bw.Write(bGainPhUseList);
            // Nine doubles in this order, which LoadFromFile reads back field by field.
            foreach (double d in new double[] { gain_max, gain_min, gain_step, gainPh_max, gainPh_min, gainPh_step, volt_ref, maxvolt, miclvl_default })
                bw.Write(d);
            // An empty list writes only its count 0.
            bw.Write(gain_list.Count);
            foreach (double d in gain_list) bw.Write(d);
            bw.Write(gainPh_list.Count);
            foreach (double d in gainPh_list) bw.Write(d);
        }

        public void LoadFromFile(BinaryReader br, int rev)
        {
            bValidData = br.ReadBoolean();
            bool?[] flags = new bool?[6];
            for (int i = 0; i < flags.Length; i++)
            {
                int v = br.ReadInt32();
                // Any negative value gives null, 1 gives true, and every other value, such as 0 or
                // 2, gives false.
                flags[i] = (v < 0) ? (bool?)null : (v == 1);
            }
            bBoost = flags[0]; bBalUnbal = flags[1]; bGain = flags[2];
            bPhantom = flags[3]; bPadPhantom = flags[4]; bGainPhantom = flags[5];
            bGainLinStep = br.ReadBoolean();
            bGainPhLinStep = br.ReadBoolean();
            bGainUseList = br.ReadBoolean();
            bGainPhUseList = br.ReadBoolean();
            gain_max = br.ReadDouble();
            gain_min = br.ReadDouble();
            gain_step = br.ReadDouble();
            gainPh_max = br.ReadDouble();
            gainPh_min = br.ReadDouble();
            gainPh_step = br.ReadDouble();
            volt_ref = br.ReadDouble();
            maxvolt = br.ReadDouble();
            miclvl_default = br.ReadDouble();
            // Clearing first means loading replaces the lists instead of appending to them; a
            // count of 0 or less adds nothing.
            gain_list.Clear();
            for (int n = br.ReadInt32(); n > 0; n--) gain_list.Add(br.ReadDouble());
            gainPh_list.Clear();
            for (int n = br.ReadInt32(); n > 0; n--) gainPh_list.Add(br.ReadDouble());
        }
    }

    /// <summary>
    /// What the running firmware reports about itself: version, type, module and pin counts, the
    /// features it offers and the two firmware targets of a multi-firmware device.
    /// </summary>
    public class FirmwareInfo
    {
        public VersType version;
        public FWType type;
        public int patch_rev;
        public int bootloader_rev;
        public ushort minSW_rev;
        public int dspclock;
        public bool IsDMAT32;

        public int num_inmod;
        public int num_outmod;
        public int num_inmod_light;
        public int num_outmod_light;
        public int num_preset;
        public int num_livemem;
        public int num_pinin;
        public int num_pinout;
        public int fir_ordermax;
        public int maxsweep_len;
        public int testloopIO_maxpath;
        public int diagnostics_reclen;
        public double delaymax_in;
        public double delaymax_out;
        public double out_level_deprecated;

        public bool[] availableSR;
        public bool[] availableFS;
        public bool available_standBy_manual;
        public bool available_standBy_auto;
        public bool available_amplistandBy_auto;
        public bool available_thermalMonitor;
        public bool available_LowPowerRTInfo;
        public bool available_HLProtocol;
        public bool available_LCD;
        public bool available_logevent;
        public AvailablePerceptBlock available_perceptblock;

        public bool bLiveDataPreset;
        public bool bFactoryDefaultPreset;
        public bool bLinkBlockManPreset;
        public bool bFirEditorPreset;
        public bool bExternalChange;
        public bool bPathMicFrontRear;
        public bool bPinDiagnostics;
        public bool bPinRTA;
        public bool bSRDante;

        public LockFeatures lock_features;
        public MultiFWInfo multifw;
        public TargetFWInfo[] target;
        public CodecRefData[] incodec_ref;
        public CodecRefData[] outcodec_ref;

        public FirmwareInfo()
        {
            // num_pinin and num_pinout are still 0 here, so the codec reference vectors start
            // empty until InitAllocVect runs again after the counts are set.
            version = new VersType();
            type = FWType.Unknown;
            lock_features = new LockFeatures();
            multifw = new MultiFWInfo();
            out_level_deprecated = -1.0;
            InitAllocVect();
        }

        /// <summary>
        /// Creates what is missing: the 20 sample-rate and frame-size flags, the two targets, and
        /// one codec reference per pin (num_pinin, num_pinout). Existing entries and flags are
        /// kept, so flags set before the call survive it.
        /// </summary>
        public void InitAllocVect()
        {
            if (availableSR == null) availableSR = new bool[20];
            if (availableFS == null) availableFS = new bool[20];
            // The two targets are created only once; later calls keep them and their values.
            if (target == null)
            {
                target = new TargetFWInfo[2];
                for (int i = 0; i < target.Length; i++)
                    target[i] = new TargetFWInfo() { type = FWType.Unknown };
            }
            // For example, going from 2 to 4 pins keeps the two existing entries and adds two new
            // ones, going to 1 drops the second, and a negative count gives an empty vector.
            incodec_ref = Resize(incodec_ref, num_pinin);
            outcodec_ref = Resize(outcodec_ref, num_pinout);
        }

        private static CodecRefData[] Resize(CodecRefData[] vect, int num)
        {
            CodecRefData[] ret = new CodecRefData[Math.Max(0, num)];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = (vect != null && i < vect.Length) ? vect[i] : new CodecRefData();
            return ret;
        }

        public void Copy(FirmwareInfo src)
        {
            // version, lock_features, multifw and the targets are filled in place, so references
            // to them held elsewhere stay valid.
            version.Copy(src.version);
            type = src.type;
            patch_rev = src.patch_rev;
            bootloader_rev = src.bootloader_rev;
            minSW_rev = src.minSW_rev;
            dspclock = src.dspclock;
            IsDMAT32 = src.IsDMAT32;
            num_inmod = src.num_inmod;
            num_outmod = src.num_outmod;
            num_inmod_light = src.num_inmod_light;
            num_outmod_light = src.num_outmod_light;
            num_preset = src.num_preset;
            num_livemem = src.num_livemem;
            num_pinin = src.num_pinin;
            num_pinout = src.num_pinout;
            fir_ordermax = src.fir_ordermax;
            maxsweep_len = src.maxsweep_len;
            testloopIO_maxpath = src.testloopIO_maxpath;
            diagnostics_reclen = src.diagnostics_reclen;
            delaymax_in = src.delaymax_in;
            delaymax_out = src.delaymax_out;
            out_level_deprecated = src.out_level_deprecated;
            // Clone gives this object arrays of src's length, which can differ from the 20 flags
            // InitAllocVect creates.
            availableSR = (bool[])src.availableSR.Clone();
            availableFS = (bool[])src.availableFS.Clone();
            available_standBy_manual = src.available_standBy_manual;
            available_standBy_auto = src.available_standBy_auto;
            available_amplistandBy_auto = src.available_amplistandBy_auto;
            available_thermalMonitor = src.available_thermalMonitor;
            available_LowPowerRTInfo = src.available_LowPowerRTInfo;
            available_HLProtocol = src.available_HLProtocol;
            available_LCD = src.available_LCD;
            available_logevent = src.available_logevent;
            available_perceptblock = src.available_perceptblock;
            bLiveDataPreset = src.bLiveDataPreset;
            bFactoryDefaultPreset = src.bFactoryDefaultPreset;
            bLinkBlockManPreset = src.bLinkBlockManPreset;
            bFirEditorPreset = src.bFirEditorPreset;
            bExternalChange = src.bExternalChange;
            bPathMicFrontRear = src.bPathMicFrontRear;
            bPinDiagnostics = src.bPinDiagnostics;
            bPinRTA = src.bPinRTA;
            bSRDante = src.bSRDante;
            lock_features.CopyFrom(src.lock_features);
            multifw.Copy(src.multifw);
            // The loop is bounded by this object's two targets, so src needs at least as many.
            for (int i = 0; i < target.Length; i++)
            {
                target[i].type = src.target[i].type;
                target[i].rev = src.target[i].rev;
                target[i].memmap_rev = src.target[i].memmap_rev;
                target[i].nModIN = src.target[i].nModIN;
                target[i].nModOUT = src.target[i].nModOUT;
            }
            // Dropping the old vectors makes InitAllocVect create fresh entries sized by the
            // counts just copied, so no CodecRefData is shared with src; src must hold at least
            // num_pinin and num_pinout entries.
            incodec_ref = null;
            outcodec_ref = null;
            InitAllocVect();
            // Each entry is copied through CodecRefData.Copy, which also gives it its own gain
            // lists.
            for (int i = 0; i < num_pinin; i++)
                incodec_ref[i].Copy(src.incodec_ref[i]);
            for (int i = 0; i < num_pinout; i++)
                outcodec_ref[i].Copy(src.outcodec_ref[i]);
        }

        /// <summary>
        /// Same pattern as the other DataCompare methods: the class prefix, then the name of the
        /// first value that differs. Codec references are not compared.
        /// </summary>
        public bool DataCompare(FirmwareInfo src, ref string errstr)
        {
            // The prefix is appended on every call, also when all checks pass, so the caller's
            // errstr grows either way.
            errstr = errstr + "FirmwareInfo - ";
            // Only type, version, the module, pin, preset and live memory counts and the nested
            // lock, multi-firmware and target data are compared; fields such as dspclock, the
            // light module counts and the feature flags are not. Checks run in this order and the
            // first mismatch returns.
            if (type != src.type)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => type);
                return false;
            }
            // The four parts are compared one by one, so two distinct VersType objects with equal
            // parts match.
            if (version.Major != src.version.Major || version.Minor != src.version.Minor ||
                version.Build != src.version.Build || version.Revision != src.version.Revision)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => version);
                return false;
            }
            // A mismatch in either count reports num_inmod: equal num_inmod but num_outmod 4
            // against 6 still names num_inmod. The two checks below work the same way with
            // num_pinin and num_preset.
            if (num_inmod != src.num_inmod || num_outmod != src.num_outmod)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => num_inmod);
                return false;
            }
            if (num_pinin != src.num_pinin || num_pinout != src.num_pinout)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => num_pinin);
                return false;
            }
            if (num_preset != src.num_preset || num_livemem != src.num_livemem)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => num_preset);
                return false;
            }
            // errstr is passed on by reference so the nested compare can add to it; a false result
            // ends the check here.
            if (!lock_features.DataCompare(src.lock_features, ref errstr))
                return false;
            if (!multifw.DataCompare(src.multifw, ref errstr))
                return false;
            // Walks this object's targets and expects src to hold at least as many.
            for (int i = 0; i < target.Length; i++)
            {
                if (!target[i].DataCompare(src.target[i], ref errstr))
                    return false;
            }
            return true;
        }
    }
}
