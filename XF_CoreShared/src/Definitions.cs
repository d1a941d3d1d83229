/*
 * Holds plain data records for amplifiers, network devices, debug and identification settings,
 * perceptual equalization and zone presets. Each Copy method overwrites an instance field by field
 * and keeps that instance's own arrays and sub-objects. GroupPresetParams and the three zone
 * classes persist through a BinaryWriter/BinaryReader pair: SaveInFile writes one fixed layout,
 * while LoadFromFile takes a file revision and compares it with RevChange thresholds to read older
 * layouts. GroupPresetParams keeps six filter coefficients per band in taps; its constructor, Copy
 * and LoadFromFile recompute them for enabled bands through DSPWrapper.Instance at 48000 samples
 * per second.
 */
using EQFilterType = XF_CoreCommon.EQFilterType;
using FWType = XF_CoreCommon.FWType;
using FilterShape = XF_CoreCommon.FilterShape;
using System;

using XF_DSPComponent;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// The constructor body is empty, so a new instance has revision and id_man at 0 and
    /// bInfiniteTimeout false until the caller sets them.
    /// </summary>
    public class MockServerInfo
    {
        public int revision;
        public int id_man;
        public bool bInfiniteTimeout;

        //Nessun valore = Nulla in automatico

        public MockServerInfo()
        {

        }
    }

    public class AmpliOverviewInfo
    {
        public int model;       //Modello dell'ampli
        public int idx;         //Indice nella lista di ampli disponibili
        public int ch;          //Numero di canali di uscita dell'ampli

        //Usate nelle info di configurazione nella PinIn
        public int pin_out;     //Mappatura dei pin di uscita, e' -1 se e' amplificatore interno

        /// <summary>
        /// Every field receives the same init_val; for example new AmpliOverviewInfo(-1) yields
        /// model, idx, ch and pin_out all equal to -1.
        /// </summary>
        public AmpliOverviewInfo(int init_val)
        {
            model = init_val;
            idx = init_val;

            ch = init_val;

            pin_out = init_val;
        }

        /// <summary>
        /// Copies the four fields by value; a null src throws NullReferenceException on the first
        /// read.
        /// </summary>
        public void Copy(AmpliOverviewInfo src)
        {
            model = src.model;
            idx = src.idx;

            ch = src.ch;

            pin_out = src.pin_out;
        }
    }

    /// <summary>
    /// Extends the overview with integer auxiliary channel fields and a nullable alarm flag for
    /// each digital channel, where null is a third state next to true and false.
    /// </summary>
    public class AmpliConfigInfo : AmpliOverviewInfo
    {
        //Canali analogici
        public int auxad_temp;
        public int auxad_curr;
        public int auxad_volt;

        //Canali digitali (Input)
        public int auxin_prot;
        public int auxin_clip;
        public int auxin_ocurr;
        public int auxin_otemp;

        //Canali digitali Allarmi (Input)
        public bool? auxin_ALprot;
        public bool? auxin_ALclip;
        public bool? auxin_ALocurr;
        public bool? auxin_ALotemp;

        //Canali digitali (Output)
        public int auxout_enable;
        public int auxout_sleep;
        public int auxout_pmute;

        //Canali digitali Allarmi (Output)
        public bool? auxout_ALenable;
        public bool? auxout_ALsleep;
        public bool? auxout_ALpmute;

        /// <summary>
        /// The base constructor runs first and sets all four inherited fields to init_val, then
        /// Reset forces pin_out back to -1, so new AmpliConfigInfo(3) ends with model, idx and ch
        /// at 3 but pin_out at -1.
        /// </summary>
        public AmpliConfigInfo(int init_val) : base(init_val)
        {
            Reset();
        }

        /// <summary>
        /// This is an overload, not an override: a call whose argument is statically typed as
        /// AmpliOverviewInfo binds to the base Copy and copies only the four inherited fields, even
        /// if the object is an AmpliConfigInfo.
        /// </summary>
        public void Copy(AmpliConfigInfo src)
        {
            //Superclass's Copy
            base.Copy(src);

            auxad_temp = src.auxad_temp;
            auxad_curr = src.auxad_curr;
            auxad_volt = src.auxad_volt;

            auxin_prot = src.auxin_prot;
            auxin_clip = src.auxin_clip;
            auxin_ocurr = src.auxin_ocurr;
            auxin_otemp = src.auxin_otemp;

            auxin_ALprot = src.auxin_ALprot;
            auxin_ALclip = src.auxin_ALclip;
            auxin_ALocurr = src.auxin_ALocurr;
            auxin_ALotemp = src.auxin_ALotemp;

            auxout_enable = src.auxout_enable;
            auxout_sleep = src.auxout_sleep;
            auxout_pmute = src.auxout_pmute;

            auxout_ALenable = src.auxout_ALenable;
            auxout_ALsleep = src.auxout_ALsleep;
            auxout_ALpmute = src.auxout_ALpmute;
        }

        /// <summary>
        /// Sets pin_out and every auxiliary int field to -1 and every alarm flag to null, but
        /// leaves model, idx and ch untouched, so it can be called on a configured amplifier
        /// without changing which model and index it describes.
        /// </summary>
        public void Reset()
        {
            pin_out = -1;

            //Canali analogici
            auxad_temp = -1;
            auxad_curr = -1;
            auxad_volt = -1;

            //Canali digitali
            auxin_prot = -1;
            auxin_clip = -1;
            auxin_ocurr = -1;
            auxin_otemp = -1;

            //Canali digitali Allarmi
            auxin_ALprot = null;
            auxin_ALclip = null;
            auxin_ALocurr = null;
            auxin_ALotemp = null;

            //Canali digitali (Output)
            auxout_enable = -1;
            auxout_sleep = -1;
            auxout_pmute = -1;

            //Canali digitali Allarmi (Output)
            auxout_ALenable = null;
            auxout_ALsleep = null;
            auxout_ALpmute = null;
        }
    }

    /// <summary>
    /// The constructor zero-fills every numeric field, leaves bBusy false and uses FWType.NOS as
    /// the firmware type.
    /// </summary>
    public class IPDeviceInfo
    {
        public byte[] address;    //Destination IP address to switch ON
        public UInt32 port;       //Destination port to switch ON

        public UInt64 SN;           //SN of the device

        public bool bBusy;          //If true the device is not visible

        public int fw_rev;
        public XF_CoreCommon.FWType fw_type;

        public int multifw;
        public int man_id;

        public IPDeviceInfo()
        {
            // Allocated with four bytes, the size of an IPv4 address, all zero until written.
            address = new byte[4];
            port = 0;

            SN = 0;

            bBusy = false;

            fw_rev = 0;
            fw_type = FWType.NOS;

            multifw = 0;
            man_id = 0;
        }
    }

    /// <summary>
    /// Starts disabled with both debug device slots set to DebugDevType.Int.
    /// </summary>
    public class DebugDevInfo
    {
        public bool bEnable;

        //Tipo di dispositivo di debug
        public DebugDevType type1;

        //Secondo dispositivo di debug
        public DebugDevType type2;

        public DebugDevInfo()
        {
            bEnable = false;

            type1 = DebugDevType.Int;
            type2 = DebugDevType.Int;
        }
    }

    /// <summary>
    /// label starts as string.Empty rather than null, so it can be read without a null check.
    /// </summary>
    public class ComboItem
    {
        public string label;
        public int tag;

        public ComboItem()
        {
            label = string.Empty;
            tag = 0;
        }
    }

    /// <summary>
    /// user_outgain defaults to null rather than 0.0, so an explicit 0.0 stays distinguishable from
    /// no value, and both compensation vectors stay null until assigned, so code reading them must
    /// handle null.
    /// </summary>
    public class AdvancedIdentParams
    {
        public int measID;
        public double? user_outgain;
        public double[] miccomp_freqvect;
        public double[] miccomp_gainvect;
        public double mic_ingain;
        public bool bUsePostIdentBP;
        public bool bUseNormIR;
        public double freq_sub;

        public bool bLevelCheck;

        public AdvancedIdentParams()
        {
            measID = 1; //Measurement ID

            user_outgain = null;

            miccomp_freqvect = null;
            miccomp_gainvect = null;

            bUsePostIdentBP = false;

            mic_ingain = 0.0;

            bUseNormIR = false;
            bLevelCheck = false;

            freq_sub = 200.0;
        }
    }

    /// <summary>
    /// Holds four equalization curves of 45 values, a jagged FIR buffer and frequency limits for
    /// modification, phase and post filtering.
    /// </summary>
    public class PerceptParams
    {
        public int irnum;   //Numero di file importati per eseguire il calcolo
                            //Attualmente disabilitato

        //Dati gestiti per ogni speaker ("front_left", "front_right", "central,", "sub")
        public double[] eqcurve_frontleft;
        public double[] eqcurve_frontright;
        public double[] eqcurve_central;
        public double[] eqcurve_sub;

        public int gainmax;

        public int mod_freq_low;
        public int mod_freq_high;

        public int phase_freq_low;
        public int phase_freq_high;

        public double[][] FIR;

        public FilterShape postfiltering_shape;
        public double postfiltering_freq_low;
        public double postfiltering_freq_high;
        public double postfiltering_gain;

        /// <summary>
        /// Order matters here: mod_freq_low and mod_freq_high are set first because the phase
        /// limits and, after the preset, the post-filter limits copy them, giving 50 to 16000 for
        /// all three ranges by default.
        /// </summary>
        public PerceptParams(int nSide, int percept_firlen)
        {
            irnum = 1;
            mod_freq_low = 50;
            mod_freq_high = 16000;
            phase_freq_low = mod_freq_low;
            phase_freq_high = mod_freq_high;

            // This value does not survive construction: LoadPreset(PerceptPreset.A) below sets
            // gainmax to 6.
            gainmax = 10;

            eqcurve_frontleft = new double[45];
            eqcurve_frontright = new double[45];
            eqcurve_central = new double[45];
            eqcurve_sub = new double[45];

            // Allocates nSide rows of percept_firlen zeros each; nSide 0 gives an empty outer
            // array, while a negative nSide, or a negative percept_firlen when nSide is positive,
            // throws OverflowException.
            this.FIR = new double[nSide][];
            for (int i = 0; i < nSide; i++)
                this.FIR[i] = new double[percept_firlen];

            // The curve arrays must already exist at this point, since LoadPreset writes into them
            // and copies between them.
            LoadPreset(PerceptPreset.A);

            postfiltering_shape = FilterShape.BP;
            postfiltering_freq_low = mod_freq_low;
            postfiltering_freq_high = mod_freq_high;
            postfiltering_gain = 0;
        }

        /// <summary>
        /// Each case writes only eqcurve_frontleft, and the shared tail copies its 45 values onto
        /// the other three curves. Preset A zeroes the whole curve, while B and C assign indices 0
        /// to 38 only, so indices 39 to 44 keep whatever an earlier preset or construction left
        /// there. A value other than A, B or C changes nothing but still mirrors the current
        /// front-left curve.
        /// </summary>
        public void LoadPreset(PerceptPreset pr)
        {
            switch (pr)
            {
                case PerceptPreset.A:
                    {
                        gainmax = 6;

                        Array.Clear(eqcurve_frontleft, 0, 45);
                    }
                    break;
                // B puts nonzero values only at indices 3 to 11 and zeroes every other index up to
                // 38.
                case PerceptPreset.B:
                    {
                        gainmax = 6;

                        //Filtri PEQ eq-flat
                        eqcurve_frontleft[0] = 0.0;
                        eqcurve_frontleft[1] = 0.0;
                        eqcurve_frontleft[2] = 0.0;
                        eqcurve_frontleft[3] = 293.0;
                        eqcurve_frontleft[4] = 7.69;
                        eqcurve_frontleft[5] = 1.1;
                        eqcurve_frontleft[6] = 503.0;
                        eqcurve_frontleft[7] = 4.21;
                        eqcurve_frontleft[8] = 1.5;
                        eqcurve_frontleft[9] = 767.8;
                        eqcurve_frontleft[10] = 3.17;
                        eqcurve_frontleft[11] = 2.0;

                        eqcurve_frontleft[12] = 0.0;
                        eqcurve_frontleft[13] = 0.0;
                        eqcurve_frontleft[14] = 0.0;

                        eqcurve_frontleft[15] = 0.0;
                        eqcurve_frontleft[16] = 0.0;
                        eqcurve_frontleft[17] = 0.0;
                        eqcurve_frontleft[18] = 0.0;
                        eqcurve_frontleft[19] = 0.0;
                        eqcurve_frontleft[20] = 0.0;
                        eqcurve_frontleft[21] = 0.0;
                        eqcurve_frontleft[22] = 0.0;
                        eqcurve_frontleft[23] = 0.0;

                        eqcurve_frontleft[24] = 0.0;
                        eqcurve_frontleft[25] = 0.0;
                        eqcurve_frontleft[26] = 0.0;
                        eqcurve_frontleft[27] = 0.0;

                        eqcurve_frontleft[28] = 0.0;
                        eqcurve_frontleft[29] = 0.0;
                        eqcurve_frontleft[30] = 0.0;
                        eqcurve_frontleft[31] = 0.0;
                        eqcurve_frontleft[32] = 0.0;
                        eqcurve_frontleft[33] = 0.0;
                        eqcurve_frontleft[34] = 0.0;
                        eqcurve_frontleft[35] = 0.0;
                        eqcurve_frontleft[36] = 0.0;
                        eqcurve_frontleft[37] = 0.0;
                        eqcurve_frontleft[38] = 0.0;
                    }
                    break;
                // C matches B at indices 0 to 11 and adds nonzero entries at 12 to 14 and at 36
                // and 37.
                case PerceptPreset.C:
                    {
                        gainmax = 6;

                        //Filtri PEQ eq-flat
                        eqcurve_frontleft[0] = 0.0;
                        eqcurve_frontleft[1] = 0.0;
                        eqcurve_frontleft[2] = 0.0;
                        eqcurve_frontleft[3] = 293.0;
                        eqcurve_frontleft[4] = 7.69;
                        eqcurve_frontleft[5] = 1.1;
                        eqcurve_frontleft[6] = 503.0;
                        eqcurve_frontleft[7] = 4.21;
                        eqcurve_frontleft[8] = 1.5;
                        eqcurve_frontleft[9] = 767.8;
                        eqcurve_frontleft[10] = 3.17;
                        eqcurve_frontleft[11] = 2.0;
                        eqcurve_frontleft[12] = 45.7;
                        eqcurve_frontleft[13] = -5.65;
                        eqcurve_frontleft[14] = 3.0;

                        eqcurve_frontleft[15] = 0.0;
                        eqcurve_frontleft[16] = 0.0;
                        eqcurve_frontleft[17] = 0.0;
                        eqcurve_frontleft[18] = 0.0;
                        eqcurve_frontleft[19] = 0.0;
                        eqcurve_frontleft[20] = 0.0;
                        eqcurve_frontleft[21] = 0.0;
                        eqcurve_frontleft[22] = 0.0;
                        eqcurve_frontleft[23] = 0.0;

                        eqcurve_frontleft[24] = 0.0;
                        eqcurve_frontleft[25] = 0.0;
                        eqcurve_frontleft[26] = 0.0;
                        eqcurve_frontleft[27] = 0.0;

                        eqcurve_frontleft[28] = 0.0;
                        eqcurve_frontleft[29] = 0.0;
                        eqcurve_frontleft[30] = 0.0;
                        eqcurve_frontleft[31] = 0.0;
                        eqcurve_frontleft[32] = 0.0;
                        eqcurve_frontleft[33] = 0.0;
                        eqcurve_frontleft[34] = 0.0;
                        eqcurve_frontleft[35] = 0.0;
                        eqcurve_frontleft[36] = 19500.0;
                        eqcurve_frontleft[37] = -12.0;
                        eqcurve_frontleft[38] = 0.0;
                    }
                    break;
            }

            //Copio uno speaker anche sugli altri
            Array.Copy(eqcurve_frontleft, eqcurve_frontright, eqcurve_frontleft.Length);
            Array.Copy(eqcurve_frontleft, eqcurve_central, eqcurve_frontleft.Length);
            Array.Copy(eqcurve_frontleft, eqcurve_sub, eqcurve_frontleft.Length);
        }
    }

    /// <summary>
    /// Per-group settings for delay, gain and a fixed count of parametric bands, plus bypass and
    /// mute state; taps holds the designed coefficients for those bands.
    /// </summary>
    public class GroupPresetParams
    {
        public DelayChannelParams group_delay;
        public GainChannelParams group_gain;
        public PEQFilterParams[] group_peq;

        public bool bEnableDELAY;
        public bool bEnableGAIN;
        public bool bEnableEQ;

        //Parametri di stato del plug-in
        public bool bBypass;
        public bool bMute;

        public bool bEqFlat;
        public float[] gain_restore;
        public double[] taps;

        public GroupPresetParams()
        {
            // Start frequencies for the bands; the loop below indexes this array by band, so
            // CommonDef.NUMBAND_PEQGROUP may not exceed its five entries.
            float[] default_freq = { 100.0f, 278.2f, 774.3f, 2154.4f, 5994.8f };

            this.bEnableDELAY = true;
            this.bEnableEQ = true;
            this.bEnableGAIN = true;

            this.group_delay = new DelayChannelParams();
            this.group_gain = new GainChannelParams(1);

            this.group_peq = new PEQFilterParams[CommonDef.NUMBAND_PEQGROUP];
            for (int iBand = 0; iBand < CommonDef.NUMBAND_PEQGROUP; iBand++)
            {
                // Only the first band starts enabled, and all bands use EQFilterType.Bell_Buttw.
                bool bEnable = (iBand == 0) ? true : false;
                EQFilterType type = EQFilterType.Bell_Buttw;

                this.group_peq[iBand] = new PEQFilterParams(bEnable, type, default_freq[iBand]);
            }

            this.gain_restore = new float[CommonDef.NUMBAND_PEQGROUP];
            // Six coefficients per band, band i occupying taps[6*i] to taps[6*i+5]; for example
            // band 2 uses indices 12 to 17.
            this.taps = new double[6 * CommonDef.NUMBAND_PEQGROUP];

            for (int i = 0; i < CommonDef.NUMBAND_PEQGROUP; i++)
            {
                // Every band starts with 1.0 at offsets 0 and 3 and zero elsewhere, and disabled
                // bands keep this content because the next loop designs coefficients only for
                // enabled bands.
                this.taps[i * 6 + 0] = 1.0;
                this.taps[i * 6 + 3] = 1.0;
            }

            for (int i = 0; i < CommonDef.NUMBAND_PEQGROUP; i++)
            {
                if (group_peq[i].enable)
                {
                    double[] coeffs = new double[6];
                    // Designs the enabled band at a fixed 48000 sample rate into a fresh
                    // six-element buffer, which is then copied into that band's slice of taps.
                    DSPWrapper.Instance.DesignParametric_Wrapper(group_peq[i].type, group_peq[i].freq, group_peq[i].gain, group_peq[i].Q, group_peq[i].ripple, 0, 0, ref coeffs, Utility.SRenum2SRval(SampleRateEnum._48000));

                    Array.Copy(coeffs, 0, this.taps, 6 * i, 6);
                }
            }
        }

        /// <summary>
        /// Copies into the existing sub-objects and arrays rather than sharing those of src, so
        /// both instances can later change independently; taps is not copied but redesigned from
        /// the copied band settings.
        /// </summary>
        public void Copy(GroupPresetParams src)
        {
            //Copia dei parametri di configurazione legati alle sorgenti
            group_delay.Copy(src.group_delay);
            group_gain.Copy(src.group_gain);

            for (int i = 0; i < CommonDef.NUMBAND_PEQGROUP; i++)
                this.group_peq[i].Copy(src.group_peq[i]);

            this.bEnableDELAY = src.bEnableDELAY;
            this.bEnableGAIN = src.bEnableGAIN;
            this.bEnableEQ = src.bEnableEQ;

            this.bBypass = src.bBypass;
            this.bMute = src.bMute;

            this.bEqFlat = src.bEqFlat;

            // Array.Copy needs both gain_restore arrays to hold at least NUMBAND_PEQGROUP
            // elements, which the constructor guarantees.
            Array.Copy(src.gain_restore, gain_restore, CommonDef.NUMBAND_PEQGROUP);

            //Aggiornamento dei filtri dei coefficienti
            for (int i = 0; i < CommonDef.NUMBAND_PEQGROUP; i++)
            {
                // Only enabled bands are redesigned; a band that is disabled after the copy keeps
                // the taps this instance already held, not those of src.
                if (group_peq[i].enable)
                {
                    double[] coeffs = new double[6];
                    DSPWrapper.Instance.DesignParametric_Wrapper(group_peq[i].type, group_peq[i].freq, group_peq[i].gain, group_peq[i].Q, group_peq[i].ripple, 0, 0, ref coeffs, Utility.SRenum2SRval(SampleRateEnum._48000));

                    Array.Copy(coeffs, 0, this.taps, 6 * i, 6);
                }
            }
        }

        /// <summary>
        /// Writes the group block in the fixed order that LoadFromFile reads back when rev meets
        /// every RevChange threshold it tests: four flags, delay, gain, phase inversion and mute,
        /// then for each band the type, enable flag, four filter values and prototype, with
        /// booleans written as Int32 1 or 0.
        /// </summary>
        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            //Salvo su file

            //Ultimo stato carico (persistente sulla RAM)
            bw.Write((this.bBypass) ? 1 : 0);
            bw.Write((this.bEnableDELAY) ? 1 : 0);
            bw.Write((this.bEnableGAIN) ? 1 : 0);
            bw.Write((this.bEnableEQ) ? 1 : 0);

            // LoadFromFile reads delay and gain back with ReadDouble, so both must be written as
            // doubles for the following fields to line up.
            bw.Write(group_delay.delay_time);

            bw.Write(group_gain.gain);
            bw.Write(group_gain.bPhaseInv ? 1 : 0);

            //Mute on group
            bw.Write(this.bMute ? 1 : 0);

            // One record per band, in band order; loading must use the same band count or every
            // later field shifts.
            for (int j = 0; j < CommonDef.NUMBAND_PEQGROUP; j++)
            {
                bw.Write((int)group_peq[j].type);
                bw.Write((group_peq[j].enable) ? 1 : 0);

                bw.Write(group_peq[j].freq);
                bw.Write(group_peq[j].gain);
                bw.Write(group_peq[j].Q);
                bw.Write(group_peq[j].ripple);

                bw.Write((int)group_peq[j].prot);
            }
        }

        /// <summary>
        /// Reads the block written by SaveInFile from the reader's current position and uses rev to
        /// decide which fields exist: phase inversion and mute are read only from their RevChange
        /// thresholds onward and are otherwise set to false. Any integer other than 1 loads as
        /// false, and a truncated stream makes BinaryReader throw EndOfStreamException.
        /// </summary>
        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            //Ultimo stato carico
            bBypass = ((br.ReadInt32() == 1) ? true : false);
            bEnableDELAY = ((br.ReadInt32() == 1) ? true : false);
            bEnableGAIN = ((br.ReadInt32() == 1) ? true : false);
            bEnableEQ = ((br.ReadInt32() == 1) ? true : false);

            // Delay and gain are read as doubles in every revision.
            group_delay.delay_time = br.ReadDouble();

            //Il guadagno per gruppo si puo settare ammesso che non
            //ci sia solo un pin assegnato a meno che non sia il sub il gruppo.
            //Altrimenti se sono assegnati piu pin lo setto a 0 dB tanto verr?
            //ricalcolato
            group_gain.gain = br.ReadDouble();

            //Dalla REV 1.5.0 in poi c'? anche la phase inversion di cui tener
            //conto, quindi posso tenere conto al carico del file separatamente
            //i singoli filtri e anche il gruppo che li compone
            if (rev >= RevChange.INVPHASE_onGAIN)

                group_gain.bPhaseInv = ((br.ReadInt32() == 1) ? true : false);

            else
                group_gain.bPhaseInv = false;

            //Dalla REV 1.6.0 in poi ? possibile scegliere di mettere a mute
            //un gruppo tenendo conto di questa opzione
            if (rev >= RevChange.MUTEGROUP)
                bMute = ((br.ReadInt32() == 1) ? true : false);
            else
                bMute = false;

            //Dati dei filtri
            for (int j = 0; j < CommonDef.NUMBAND_PEQGROUP; j++)
            {
                group_peq[j].type = (EQFilterType)br.ReadInt32();
                group_peq[j].enable = ((br.ReadInt32() == 1) ? true : false);

                // Before RevChange.EQPARAMS_MEMOPT each filter value took eight bytes as a double
                // and is narrowed to float here; from that revision on each takes four, so reading
                // the wrong width would shift every following field.
                if (rev < RevChange.EQPARAMS_MEMOPT)
                {
                    group_peq[j].freq = (float)br.ReadDouble();
                    group_peq[j].gain = (float)br.ReadDouble();
                    group_peq[j].Q = (float)br.ReadDouble();
                    group_peq[j].ripple = (float)br.ReadDouble();
                }
                else
                {
                    group_peq[j].freq = br.ReadSingle();
                    group_peq[j].gain = br.ReadSingle();
                    group_peq[j].Q = br.ReadSingle();
                    group_peq[j].ripple = br.ReadSingle();
                }

                //Dalla REV 2.1.2 in poi il Protot ? separato
                if (rev >= RevChange.PROTnRIPPLE)
                {
                    // From RevChange.PROTnRIPPLE onward the prototype is stored explicitly after
                    // the filter values.
                    group_peq[j].prot = (EQProt)br.ReadInt32();
                }
                else
                {
                    // Older files carry no prototype, so it is derived from the filter type, and
                    // Butterworth is used when the type maps to EQProt.Undefined.
                    group_peq[j].prot = Utility.GetPrototypeFromType(group_peq[j].type);
                    if (group_peq[j].prot == EQProt.Undefined)
                        group_peq[j].prot = EQProt.Butterworth;
                }

                // Runs after all fields of the band are read, so the design uses the loaded
                // settings; disabled bands keep their previous taps.
                if (group_peq[j].enable)
                {
                    double[] coeffs = new double[6];
                    DSPWrapper.Instance.DesignParametric_Wrapper(group_peq[j].type, group_peq[j].freq, group_peq[j].gain, group_peq[j].Q, group_peq[j].ripple, 0, 0, ref coeffs, Utility.SRenum2SRval(SampleRateEnum._48000));

                    Array.Copy(coeffs, 0, this.taps, 6 * j, 6);
                }
            }
        }
    }

    /// <summary>
    /// id starts at -1, priority at 0 and bON false.
    /// </summary>
    public class SourceZonePresetParams
    {
        public int id;
        public int priority;

        public bool bON;

        public SourceZonePresetParams()
        {
            this.id = -1;
            this.priority = 0;
            this.bON = false;
        }

        public void Copy(SourceZonePresetParams src)
        {
            this.id = src.id;
            this.priority = src.priority;
            this.bON = src.bON;
        }

        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            bw.Write(id);
            bw.Write(priority);
            bw.Write(bON ? 1 : 0);
        }

        /// <summary>
        /// id is always read; priority and bON are read only from RevChange.SOURCEPARAMS_onZONE
        /// onward, and for older files they keep the values this instance already had rather than
        /// being reset.
        /// </summary>
        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            this.id = br.ReadInt32();
            if (rev >= RevChange.SOURCEPARAMS_onZONE)
            {
                this.priority = br.ReadInt32();
                this.bON = br.ReadInt32() == 1 ? true : false;
            }
        }
    }

    /// <summary>
    /// id starts at -1 and type at ZoneSideType.Unknown; both are saved as two Int32 values.
    /// </summary>
    public class ModuleZonePresetParams
    {
        public int id;
        public ZoneSideType type;

        public ModuleZonePresetParams()
        {
            this.id = -1;
            this.type = ZoneSideType.Unknown;
        }

        public void Copy(ModuleZonePresetParams src)
        {
            this.id = src.id;
            this.type = src.type;
        }

        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            bw.Write(id);
            bw.Write((int)type);
        }

        /// <summary>
        /// The rev parameter is unused, so every revision is read as the same two Int32 values.
        /// </summary>
        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            this.id = br.ReadInt32();
            this.type = (ZoneSideType)br.ReadInt32();
        }
    }

    /// <summary>
    /// Both fields default to -1 and are saved and loaded as Int32 in the order pin_idx then
    /// idxMod, with no branching on rev.
    /// </summary>
    public class PinInZonePresetParams
    {
        public int pin_idx;
        public int idxMod;

        public PinInZonePresetParams()
        {
            this.pin_idx = -1;
            this.idxMod = -1;
        }

        public void Copy(PinInZonePresetParams src)
        {
            this.pin_idx = src.pin_idx;
            this.idxMod = src.idxMod;
        }

        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            bw.Write(pin_idx);
            bw.Write(idxMod);
        }

        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            this.pin_idx = br.ReadInt32();
            this.idxMod = br.ReadInt32();
        }
    }
}
