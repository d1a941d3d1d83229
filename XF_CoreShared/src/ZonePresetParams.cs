/*
 * Holds the full state of one zone. This covers gain and mute, noise and microphone settings,
 * perception settings, source-selection flags, on-screen colour, position and size, and lists of
 * source, output, module and input-pin entries. The constructor derives colour and grid position
 * from an id, and Copy builds an independent deep copy. SaveInFile writes the newest binary
 * layout. LoadFromFile accepts older revisions, skipping fields newer than the file and
 * renumbering source priorities. ZoneParams writes its own prefix before calling these methods and
 * uses this class's default sizes.
 */
using System;
using System.Collections.Generic;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    public class ZonePresetParams
    {
        /// <summary>
        /// Shared, non-const defaults for new zones' width and height. ZoneParams.GetPosition also
        /// uses them when no reference size is given, so changing them moves where later zones are
        /// placed.
        /// </summary>
        public static int DEFAULT_WIDTH = 750;
        public static int DEFAULT_HEIGHT = 380;

        public GainChannelParams zone_gain;
        public bool bMute;
        public bool bLinkLR;
        public int thNoisyEnv;
        public bool bManualOutLvl;
        public int outLvl;
        public double micLvl;
        public int thMic;
        public int gainmax;
        public int mic_idx;
        public bool bUseLight;
        public bool bCheckMic;
        public bool bCheckNoisyEnv;
        public PerceptPreset percept_preset;
        public PerceptRange percept_range;
        public PerceptModeEnum percept_mode;
        public List<SourceZonePresetParams> source_list;
        public List<OutputZonePresetParams> output_list;
        public List<ModuleZonePresetParams> module_list;
        public List<PinInZonePresetParams> pinin_list;
        public bool bSrcAutoSel;
        public bool bSrcMultiSel;
        public bool bSrcSelectAll;
        public int idx_dsp;
        public uint color;
        public int posx;
        public int posy;
        public int width;
        public int height;
        public bool isMinimized;
        /// <summary>
        /// Eight fixed colour values; only the constructor reads them, to pick the initial colour.
        /// </summary>
        private List<uint> color_list;
        /////////////////////////////////////////////////////////////////////////////////////////////
        public ZonePresetParams(int id)
        {
            zone_gain = new GainChannelParams(1);
            bMute = false;
            bLinkLR = false;
            thNoisyEnv = -40;
            bManualOutLvl = false;
            thMic = 30;
            outLvl = -20;
            micLvl = 0;
            gainmax = 6;
            mic_idx = 0;
            bUseLight = false;
            bCheckMic = true;
            bCheckNoisyEnv = true;
            percept_range = PerceptRange.Large;
            percept_preset = PerceptPreset.A;
            percept_mode = PerceptModeEnum.Stereo;
            bSrcAutoSel = false;
            bSrcMultiSel = false;
            bSrcSelectAll = false;
            idx_dsp = 0;
            color_list = new List<uint>();
            color_list.Add(4285542560u);
            color_list.Add(4281293726u);
            color_list.Add(4281239963u);
            color_list.Add(4281178440u);
            color_list.Add(4286093613u);
            color_list.Add(4288251949u);
            color_list.Add(4288232749u);
            color_list.Add(4288228694u);
            // The id wraps around the eight entries, so id 9 picks index 9 % 8 = 1.
            color = color_list[id % color_list.Count];

            posx = 10;
            posy = 10;
            width = DEFAULT_WIDTH;
            height = DEFAULT_HEIGHT;
            isMinimized = false;
            // For id <= 0 the 10,10 start stays. Otherwise the grid slot replaces it, so id 1
            // lands at 770,10 with the default size.
            ZoneParams.GetPosition(id, ref posx, ref posy, width, height);
            source_list = new List<SourceZonePresetParams>();
            output_list = new List<OutputZonePresetParams>();
            module_list = new List<ModuleZonePresetParams>();
            pinin_list = new List<PinInZonePresetParams>();
        }

        /// <summary>
        /// An id_src of -1 selects every source. A null priority resets each selected source's
        /// priority to its own id, and every selected source is switched on.
        /// </summary>
        public void ResetSourceZoneParams(int id_src, int? priority)
        {
            foreach (SourceZonePresetParams srcpar in source_list)
            {
                if ((id_src == -1) || (srcpar.id == id_src))
                {
                    srcpar.priority = priority == null ? srcpar.id : priority.Value;
                    srcpar.bON = true;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first source with this id, or null when none matches.
        /// </summary>
        public SourceZonePresetParams GetSrcParams(int id)
        {
            foreach (SourceZonePresetParams srcpar in source_list)
            {
                if (srcpar.id == id)
                    return srcpar;
            }
            return null;
        }

        /// <summary>
        /// zone_gain is copied into the existing object. The four lists are replaced by new lists
        /// of new element copies, so later edits to either instance's entries do not reach the
        /// other.
        /// </summary>
        public void Copy(ZonePresetParams src)
        {
            zone_gain.Copy(src.zone_gain);

            bMute = src.bMute;
            bLinkLR = src.bLinkLR;
            thNoisyEnv = src.thNoisyEnv; 
            thMic = src.thMic;
            bManualOutLvl = src.bManualOutLvl;
            outLvl = src.outLvl;
            micLvl = src.micLvl;
            gainmax = src.gainmax;
            mic_idx = src.mic_idx;
            bCheckMic = src.bCheckMic;
            bUseLight = src.bUseLight;
            bCheckNoisyEnv = src.bCheckNoisyEnv;
            percept_range = src.percept_range;
            percept_preset = src.percept_preset;
            percept_mode = src.percept_mode;
            bSrcAutoSel = src.bSrcAutoSel;
            bSrcMultiSel = src.bSrcMultiSel;
            bSrcSelectAll = src.bSrcSelectAll; 
            idx_dsp = src.idx_dsp;
            
            color = src.color;
            posx = src.posx;
            posy = src.posy;
            width = src.width;
            height = src.height;
            isMinimized = src.isMinimized;

            source_list = new List<SourceZonePresetParams>();
            foreach (SourceZonePresetParams srcpar in src.source_list)
            {
                SourceZonePresetParams dest = new SourceZonePresetParams();
                dest.Copy(srcpar);
                source_list.Add(dest);
            }

            output_list = new List<OutputZonePresetParams>();
            foreach (OutputZonePresetParams outpar in src.output_list)
            {
                OutputZonePresetParams dest = new OutputZonePresetParams();
                dest.Copy(outpar);
                output_list.Add(dest);
            }

            module_list = new List<ModuleZonePresetParams>();
            foreach (ModuleZonePresetParams modpar in src.module_list)
            {
                ModuleZonePresetParams dest = new ModuleZonePresetParams();
                dest.Copy(modpar);
                module_list.Add(dest);
            }

            pinin_list = new List<PinInZonePresetParams>();
            foreach (PinInZonePresetParams pinpar in src.pinin_list)
            {
                PinInZonePresetParams dest = new PinInZonePresetParams();
                dest.Copy(pinpar);
                pinin_list.Add(dest);
            }

        }

        /// <summary>
        /// Always writes the newest layout, with booleans as Int32 1 or 0 and enums as Int32. The
        /// field order must match LoadFromFile.
        /// </summary>
        public void SaveInFile(System.IO.BinaryWriter bw, int manid)
        {
            bw.Write(color);
            bw.Write(posx);
            bw.Write(posy);
            bw.Write(width);
            bw.Write(height);
            bw.Write(isMinimized ? 1 : 0);

            // Only the gain member of zone_gain is stored.
            bw.Write(zone_gain.gain);
            bw.Write(bMute ? 1 : 0);
            bw.Write(bLinkLR ? 1 : 0);
            bw.Write(thNoisyEnv);
            bw.Write(thMic);
            bw.Write(bManualOutLvl ? 1 : 0);
            bw.Write(outLvl);
            bw.Write(gainmax);
            bw.Write(mic_idx);
            bw.Write(bUseLight ? 1 : 0);
            bw.Write(bCheckMic ? 1 : 0);
            bw.Write(bCheckNoisyEnv ? 1 : 0);
            bw.Write((int)percept_range);
            bw.Write((int)percept_preset);
            bw.Write((int)percept_mode);
            bw.Write(bSrcAutoSel ? 1 : 0);
            bw.Write(bSrcMultiSel ? 1 : 0);
            bw.Write(bSrcSelectAll ? 1 : 0);
            bw.Write(idx_dsp);

            // micLvl is omitted for SOLNEREX manufacturer ids (high byte of manid), and the reader
            // skips it under the same test.
            if ((manid & 0xFF00) != MANID.SOLNEREX)
                bw.Write(micLvl);


            // Each list is written as an Int32 count followed by its items, the form LoadFromFile
            // reads back.
            bw.Write(source_list.Count);
            foreach (SourceZonePresetParams srcpar in source_list)
                srcpar.SaveInFile(bw);

            bw.Write(output_list.Count);
            foreach (OutputZonePresetParams outpar in output_list)
                outpar.SaveInFile(bw);

            bw.Write(module_list.Count);
            foreach (ModuleZonePresetParams modpar in module_list)
                modpar.SaveInFile(bw);

            bw.Write(pinin_list.Count);
            foreach (PinInZonePresetParams pinpar in pinin_list)
                pinpar.SaveInFile(bw);
        }

        /// <summary>
        /// Reads whatever the file revision contains, in SaveInFile's order. Fields newer than rev
        /// are skipped and keep their current values; for example, bManualOutLvl and outLvl are
        /// kept before PERCPET_IDENTwMANUALLVL.
        /// </summary>
        public void LoadFromFile(System.IO.BinaryReader br, int rev, int manid)
        {
            if (rev >= RevChange.ZONE_ALLinPRESET)
            {
                color = br.ReadUInt32();
                posx = br.ReadInt32();
                posy = br.ReadInt32();
            }
            else
            {
                // Older files hold a single Int32 here, which is read and dropped because
                // ZoneParams has already read colour and position.
                int id_not_used = br.ReadInt32();
            }

            // Files before ZONE_newDATA hold no size or minimized state, so the constructor's
            // values remain.
            if (rev >= RevChange.ZONE_newDATA)
            {
                width = br.ReadInt32();
                height = br.ReadInt32();
                isMinimized = br.ReadInt32() == 1;
            }

            zone_gain.gain = br.ReadDouble();
            // Any stored value other than 1 loads as false.
            bMute = br.ReadInt32() == 1;
            bLinkLR = br.ReadInt32() == 1;
            thNoisyEnv = br.ReadInt32();
            thMic = br.ReadInt32();

            if (rev >= RevChange.PERCPET_IDENTwMANUALLVL)
            {
                bManualOutLvl = br.ReadInt32() == 1;
                outLvl = br.ReadInt32();
            }
            gainmax = br.ReadInt32();
            mic_idx = br.ReadInt32();

            if (rev >= RevChange.OUTMODULELIGHT)
                bUseLight = br.ReadInt32() == 1;

            bCheckMic = br.ReadInt32() == 1;
            bCheckNoisyEnv = br.ReadInt32() == 1;
            percept_range = (PerceptRange)br.ReadInt32();
            percept_preset = (PerceptPreset)br.ReadInt32();
            if (rev >= RevChange.PERCPETMANAGER)
                percept_mode = (PerceptModeEnum)br.ReadInt32();
            if (rev >= RevChange.SOURCEPARAMS_onZONE)
            {
                bSrcAutoSel = br.ReadInt32() == 1;
                bSrcMultiSel = br.ReadInt32() == 1;
                bSrcSelectAll = br.ReadInt32() == 1;
                idx_dsp = br.ReadInt32();
            }

            // Files older than ZONEMICLVL hold no micLvl either, which leaves its current value in
            // place.
            if ((rev >= RevChange.ZONEMICLVL) && ((manid & 0xFF00) != MANID.SOLNEREX))
                micLvl = br.ReadDouble();

            // Sources are first collected here, then moved into source_list in ascending priority
            // and renumbered from 0. Example: loaded priorities 3, 0, 5 give maxprior 6 after the
            // increment. The passes for i = 0, 3 and 5 then move those sources and assign them 0,
            // 1 and 2.
            List<SourceZonePresetParams> sourcetemp = new List<SourceZonePresetParams>();

            int numsource = br.ReadInt32();
            int maxprior = 0;
            for (int i = 0; i < numsource; ++i)
            {
                SourceZonePresetParams srcpar = new SourceZonePresetParams();
                srcpar.LoadFromFile(br, rev);
                sourcetemp.Add(srcpar);
                if (srcpar.priority > maxprior)
                    maxprior = srcpar.priority;
            }
            maxprior++; //ora e' il num di src
            numsource = sourcetemp.Count;

            int new_priority = 0;
            for (int i = 0; i < maxprior; ++i)
            {
                foreach (SourceZonePresetParams cpspar in sourcetemp)
                {
                    if (cpspar.priority == i)
                    {
                        cpspar.priority = new_priority;
                        new_priority++;
                        source_list.Add(cpspar);
                        // Removing from sourcetemp inside its own foreach works only because break
                        // follows at once, before the enumerator advances.
                        sourcetemp.Remove(cpspar);
                        break;
                    }
                }
            }

            // The other three lists are rebuilt as new lists, each read as an Int32 count followed
            // by that many items, with numsource reused as the count.
            output_list = new List<OutputZonePresetParams>();
            numsource = br.ReadInt32();
            for (int i = 0; i < numsource; ++i)
            {
                OutputZonePresetParams outpar = new OutputZonePresetParams();
                outpar.LoadFromFile(br, rev);
                output_list.Add(outpar);
            }

            module_list = new List<ModuleZonePresetParams>();
            numsource = br.ReadInt32();
            for (int i = 0; i < numsource; ++i)
            {
                ModuleZonePresetParams modpar = new ModuleZonePresetParams();
                modpar.LoadFromFile(br, rev);
                module_list.Add(modpar);
            }

            pinin_list = new List<PinInZonePresetParams>();
            numsource = br.ReadInt32();
            for (int i = 0; i < numsource; ++i)
            {
                PinInZonePresetParams pinpar = new PinInZonePresetParams();
                pinpar.LoadFromFile(br, rev);
                pinin_list.Add(pinpar);
            }
        }
    }

}
