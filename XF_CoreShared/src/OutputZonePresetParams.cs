/*
 * Holds one output entry of a zone preset: a pin index, a list of integer replay ids, gain, side
 * and crossover types, custom crossover shape, slopes, frequencies and phase, and a speaker preset
 * index pair. Copy deep-copies the id list. SaveInFile and LoadFromFile use the same field order,
 * and the reader skips the fields that an older file revision lacks.
 */
using System;
using System.Collections.Generic;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    public class OutputZonePresetParams
    {
        public int pin_idx;
        public List<int> replay_list;
        public double gain;
        public ZoneSideType type;
        public ZoneXoverType xotype;
        public XF_CoreCommon.FilterShape customxo_shape;
        public FilterSlope customxo_slope1;
        public FilterSlope customxo_slope2;
        public double customxo_freq1;
        public double customxo_freq2;
        public bool customxo_phase;
        public uint spkpreset_idx;
        public int spkpreset_wayidx;
        public ZoneSideType source_type;

        ///////////////////////////////////////////////////////////////////////////////////////////
        public OutputZonePresetParams()
        {
            pin_idx = -1;
            type = ZoneSideType.Unknown;
            xotype = ZoneXoverType.Unknown;
            source_type = ZoneSideType.Unknown;
            replay_list = new List<int>();
            gain = 0;
            customxo_shape = XF_CoreCommon.WCommon.FilterShape.LP;
            customxo_slope1 = FilterSlope._12dBoct;
            customxo_slope2 = FilterSlope._12dBoct;
            customxo_freq1 = 100;
            customxo_freq2 = 5000;
            customxo_phase = false;
            spkpreset_idx = uint.MaxValue;
            spkpreset_wayidx = -1;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        public void Copy(OutputZonePresetParams src)
        {
            pin_idx = src.pin_idx;
            type = src.type;
            xotype = src.xotype;
            source_type = src.source_type;
            gain = src.gain;
            replay_list.Clear();
            foreach (int id in src.replay_list)
                replay_list.Add(id);
            customxo_shape = src.customxo_shape;
            customxo_slope1 = src.customxo_slope1;
            customxo_slope2 = src.customxo_slope2;
            customxo_freq1 = src.customxo_freq1;
            customxo_freq2 = src.customxo_freq2;
            customxo_phase = src.customxo_phase;

            spkpreset_idx = src.spkpreset_idx;
            spkpreset_wayidx = src.spkpreset_wayidx;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            bw.Write(pin_idx);
            bw.Write((int)type);
            bw.Write((int)xotype);
            bw.Write((int)source_type);
            bw.Write(gain);

            // The id list is stored as a count followed by that many Int32 values, so an empty
            // list writes only the count 0.
            bw.Write(replay_list.Count);
            foreach (int id in replay_list)
                bw.Write(id);

            bw.Write((int)customxo_shape);
            bw.Write((int)customxo_slope1);
            bw.Write((int)customxo_slope2);
            bw.Write(customxo_freq1);
            bw.Write(customxo_freq2);
            bw.Write(customxo_phase);

            bw.Write(spkpreset_idx);
            bw.Write(spkpreset_wayidx);
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            pin_idx = br.ReadInt32();
            type = (ZoneSideType)br.ReadInt32();
            xotype = (ZoneXoverType)br.ReadInt32();
            if (rev >= RevChange.WIZARD_SAVESOURCEIDX)
                source_type = (ZoneSideType)br.ReadInt32();
            if (rev >= RevChange.GAIN_inZONEROW)
                gain = br.ReadDouble();
            // The list is cleared first, so the loaded ids replace the existing ones rather than
            // adding to them.
            replay_list.Clear();
            int numitem = br.ReadInt32();
            for (int i = 0; i < numitem; ++i)
            {
                int replay = br.ReadInt32();
                replay_list.Add(replay);
            }

            if (rev >= RevChange.MIXER_SUBTRACT_andMORE)
            {
                customxo_shape = (XF_CoreCommon.FilterShape)br.ReadInt32();
                customxo_slope1 = (FilterSlope)br.ReadInt32();
                customxo_slope2 = (FilterSlope)br.ReadInt32();
                customxo_freq1 = br.ReadDouble();
                customxo_freq2 = br.ReadDouble();
            }
            if (rev >= RevChange.PHASE_CUSTOMXO)
            {
                customxo_phase = br.ReadBoolean();
            }

            if (rev >= RevChange.SPEAKERBLOCK_UPD)
            {
                spkpreset_idx = br.ReadUInt32();
                spkpreset_wayidx = br.ReadInt32();
            }
        }
    }
}
