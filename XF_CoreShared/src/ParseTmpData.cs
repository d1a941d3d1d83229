/*
 * Every block a module reply can carry exists before parsing begins. ParseBlock pairs one
 * parameter object with two flags that start false. The constructors of ParseInMod_TmpData and
 * ParseOutMod_TmpData each create every block with default parameters and create empty lists. No
 * field is null after construction, so a parser only has to set what the reply actually contains.
 * Anything the reply leaves out keeps its default.
 */
using System.Collections.Generic;
using XF_CoreCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// One processing block as read from the device: whether the module has it (bUse), whether it
    /// is bypassed, and its parameters.
    /// </summary>
    public class ParseBlock<T>
    {
        /// <summary>
        /// Starts false, so a block the reply never mentions reads as absent.
        /// </summary>
        public bool bUse;
        public bool bBypass;
        /// <summary>
        /// The constructor stores the reference it is given and makes no copy, so this block shares
        /// that object with whoever created it.
        /// </summary>
        public T param;

        /// <summary>
        /// Both flags are cleared here, whatever the caller passes.
        /// </summary>
        public ParseBlock(T _param)
        {
            bUse = false;
            bBypass = false;
            param = _param;
        }
    }

    /// <summary>
    /// Everything one input module reply carries, before it is stored in the device parameters.
    /// link_list holds the link group of each block, hidden_list whether a block is hidden.
    /// </summary>
    public class ParseInMod_TmpData
    {
        /// <summary>
        /// Not set in the constructor, so it keeps the language default false until the parser sets
        /// it.
        /// </summary>
        public bool bMute;
        public ParseBlock<GenericModuleParam> module_param;
        public ParseBlock<MixerChannelParams> mixer;
        public ParseBlock<GainChannelParams> gain;
        public ParseBlock<DelayChannelParams> delay;
        public ParseBlock<EQChannelParams> eq;
        public ParseBlock<IIRChannelParams> iir;
        public ParseBlock<VBassChannelParams> vbass;
        public ParseBlock<NMaskingChannelParams> nmask;
        public ParseBlock<ANCChannelParams> anc;
        public ParseBlock<Audio3DChannelParams> audio3D;
        public List<int> link_list;
        public List<bool> hidden_list;

        /// <summary>
        /// SR is passed to each block type that takes it (eq, iir, vbass, audio3D), and nch to
        /// mixer and nmask. The other blocks use their parameterless or fixed-argument
        /// constructors.
        /// </summary>
        public ParseInMod_TmpData(int SR, int nch)
        {
            module_param = new ParseBlock<GenericModuleParam>(new GenericModuleParam());
            mixer = new ParseBlock<MixerChannelParams>(new MixerChannelParams(nch));
            // Built with argument 0, while the output module builds its gain with 1; the meaning
            // of that argument lies in GainChannelParams.
            gain = new ParseBlock<GainChannelParams>(new GainChannelParams(0));
            delay = new ParseBlock<DelayChannelParams>(new DelayChannelParams());
            eq = new ParseBlock<EQChannelParams>(new EQChannelParams(SR, EQType.PEQ10));
            iir = new ParseBlock<IIRChannelParams>(new IIRChannelParams(0, SR));
            vbass = new ParseBlock<VBassChannelParams>(new VBassChannelParams(SR));
            nmask = new ParseBlock<NMaskingChannelParams>(new NMaskingChannelParams(nch));
            anc = new ParseBlock<ANCChannelParams>(new ANCChannelParams());
            audio3D = new ParseBlock<Audio3DChannelParams>(new Audio3DChannelParams(SR));
            // Both lists start empty, so the parser appends one entry per block it reads rather
            // than indexing into them.
            link_list = new List<int>();
            hidden_list = new List<bool>();
        }
    }

    /// <summary>
    /// Everything one output module reply carries; same layout rules as ParseInMod_TmpData.
    /// </summary>
    public class ParseOutMod_TmpData
    {
        /// <summary>
        /// Like bMute, bSolo is left at false by the constructor.
        /// </summary>
        public bool bMute;
        public bool bSolo;
        public ParseBlock<GenericModuleParam> module_param;
        public ParseBlock<GainChannelParams> gain;
        public ParseBlock<DelayChannelParams> delay;
        public ParseBlock<PhaseInvChannelParams> phase;
        public ParseBlock<EQChannelParams> eqout1;
        public ParseBlock<EQChannelParams> eqout2;
        public ParseBlock<EQDynamicChannelParams> eqdyn;
        public ParseBlock<FIRChannelParams> fir;
        public ParseBlock<CompressorChannelParams> compressor;
        public ParseBlock<LimiterChannelParams> limiter;
        public ParseBlock<LimiterMultibandChannelParams> multilim;
        public List<int> link_list;
        public List<bool> hidden_list;

        /// <summary>
        /// Takes only SR: unlike the input module, none of these blocks is sized by a channel
        /// count.
        /// </summary>
        public ParseOutMod_TmpData(int SR)
        {
            module_param = new ParseBlock<GenericModuleParam>(new GenericModuleParam());
            gain = new ParseBlock<GainChannelParams>(new GainChannelParams(1));
            delay = new ParseBlock<DelayChannelParams>(new DelayChannelParams());
            phase = new ParseBlock<PhaseInvChannelParams>(new PhaseInvChannelParams());
            // eqout1 and eqout2 get separate EQChannelParams instances, so a change to one never
            // shows in the other.
            eqout1 = new ParseBlock<EQChannelParams>(new EQChannelParams(SR, EQType.PEQ10));
            eqout2 = new ParseBlock<EQChannelParams>(new EQChannelParams(SR, EQType.PEQ10));
            eqdyn = new ParseBlock<EQDynamicChannelParams>(new EQDynamicChannelParams(SR));
            fir = new ParseBlock<FIRChannelParams>(new FIRChannelParams(0, SR));
            compressor = new ParseBlock<CompressorChannelParams>(new CompressorChannelParams());
            limiter = new ParseBlock<LimiterChannelParams>(new LimiterChannelParams());
            multilim = new ParseBlock<LimiterMultibandChannelParams>(new LimiterMultibandChannelParams(SR));
            link_list = new List<int>();
            hidden_list = new List<bool>();
        }
    }
}
