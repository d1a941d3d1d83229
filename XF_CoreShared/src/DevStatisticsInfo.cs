using System;
using System.Collections.Generic;
using System.IO;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Usage statistics of a unit. SaveInFile defines the binary layout, and LoadFromFile reads the
    /// same order back. Every value is a little-endian Int32.
    /// </summary>
    public class DevStatisticsInfo
    {
        public int nPowerOn;                      /** @brief Power on number during device life */
        public int timeTotOn;                     /** @brief Total time during device life */
        public int timeTotDspOn;                  /** @brief Total time during device life with DSP activated */
        public int timeCurrOn;                    /** @brief Current time from the last DSP power on */
        public int timeCurrDspOn;                 /** @brief Current time from the last DSP power on with DSP activated */
        public int timeMaxOn;                     /** @brief Max time during device life from a power on to another (not correlated to a specific power on session) */
        public int timeMaxDspOn;                  /** @brief Max time during device life from a power on with DSP activated to another one with DSP activated (not correlated to a specific power on session)*/
        public int tempCurr;                      /** @brief Last session temperature (DEGREE*255) */
        public int tempMax;                       /** @brief Max temperature session (DEGREE*255) */
        public int nWakeUp;                       /** @brief Number of wake ups from digital mode */
        public int nSes;                          /** @brief Number of sessions (number of devices connections to the device) */
        public DevStatisticsSessionInfo[] session;
        public int[] solnerex_pot;                    /** @brief Current heatsink potentiometer */ //0 bypass - 1 bass - 2 treble - 3 mono - 4 phase - 5 ropa - 6 user1 - 7 user2 - 8 mid range

        public DevStatisticsInfo()
        {
            Reset();
        }

        private void Reset()
        {
            nPowerOn = 0;
            timeTotOn = 0;
            timeTotDspOn = 0;
            timeCurrOn = 0;
            timeCurrDspOn = 0;
            timeMaxOn = 0;
            timeMaxDspOn = 0;
            tempCurr = 0;
            tempMax = 0;
            nWakeUp = 0;
            nSes = 0;
            session = null;
            solnerex_pot = new int[9];
        }

        /// <summary>
        /// Test data. NextDouble is below 1, so the counters land in 0..99, nSes in 0..19 and each
        /// pot in 0..2.
        /// </summary>
        public void CreateRandomValue()
        {
            Random rand = new Random();

            nPowerOn = (int)(rand.NextDouble() * 100);
            timeTotOn = (int)(rand.NextDouble() * 100);
            timeTotDspOn = (int)(rand.NextDouble() * 100);
            timeCurrOn = (int)(rand.NextDouble() * 100);
            timeCurrDspOn = (int)(rand.NextDouble() * 100);
            timeMaxOn = (int)(rand.NextDouble() * 100);
            timeMaxDspOn = (int)(rand.NextDouble() * 100);
            tempCurr = (int)(rand.NextDouble() * 100);
            tempMax = (int)(rand.NextDouble() * 100);
            nWakeUp = (int)(rand.NextDouble() * 100);
            nSes =    (int)(rand.NextDouble() * 20);
            session = new DevStatisticsSessionInfo[nSes];
            for (int i = 0; i < nSes; i++)
            {
                session[i] = new DevStatisticsSessionInfo();
                session[i].CreateRandomValue();
            }
            solnerex_pot = new int[9];
            for (int i = 0; i < 9; i++)
                solnerex_pot[i] = (int)(rand.NextDouble() * 3);
        }

        /// <summary>
        /// The layout is 11 ints, then nSes session records, then 9 pot ints. Example: with nSes =
        /// 0 that is 20 × 4 = 80 bytes. session must hold at least nSes entries. After Reset it is
        /// null, so nSes must then be 0.
        /// </summary>
        public void SaveInFile(BinaryWriter bw)
        {
            bw.Write(nPowerOn);
            bw.Write(timeTotOn);
            bw.Write(timeTotDspOn);
            bw.Write(timeCurrOn);
            bw.Write(timeCurrDspOn);
            bw.Write(timeMaxOn);
            bw.Write(timeMaxDspOn);
            bw.Write(tempCurr);
            bw.Write(tempMax);
            bw.Write(nWakeUp);
            bw.Write(nSes);
            for (int i = 0; i < nSes; i++)
                session[i].SaveInFile(bw);
            for (int i = 0; i < 9; i++)
                bw.Write(solnerex_pot[i]);
        }

        /// <summary>
        /// Returns false and reads nothing from br when rev is older than the LOGSTATISTICS change.
        /// All fields are reset in that case.
        /// </summary>
        public bool LoadFromFile(int rev, BinaryReader br)
        {
            if (rev < CommonDef.GetFWRevChange(RevChange.LOGSTATISTICS))
            {
                Reset();
                return false;
            }

            nPowerOn = br.ReadInt32();
            timeTotOn = br.ReadInt32();
            timeTotDspOn = br.ReadInt32();
            timeCurrOn = br.ReadInt32();
            timeCurrDspOn = br.ReadInt32();
            timeMaxOn = br.ReadInt32();
            timeMaxDspOn = br.ReadInt32();
            tempCurr = br.ReadInt32();
            tempMax = br.ReadInt32();

            // Below NEWDEVICESTATS only the first nine ints are read (36 bytes). nWakeUp, nSes,
            // session and solnerex_pot then keep their previous values.
            if (rev >= CommonDef.GetFWRevChange(RevChange.NEWDEVICESTATS))
            {
                nWakeUp = br.ReadInt32();
                nSes = br.ReadInt32();
                // A negative count stops loading. A large count is not capped, and reading past
                // the end of the stream throws from the reader.
                if (nSes < 0)
                    throw new InvalidDataException("Invalid session count.");
                // The session array is replaced only after every record has been read. nSes has
                // already been updated by then.
                List<DevStatisticsSessionInfo> sessions = new List<DevStatisticsSessionInfo>();
                for (int i = 0; i < nSes; i++)
                {
                    DevStatisticsSessionInfo sessionInfo = new DevStatisticsSessionInfo();
                    sessionInfo.LoadFromFile(rev, br);
                    sessions.Add(sessionInfo);
                }
                session = sessions.ToArray();
                // Refills the existing nine-element array from the constructor instead of
                // allocating a new one.
                for (int i = 0; i < 9; i++)
                    solnerex_pot[i] = br.ReadInt32();
            }

            return true;
        }
    }
}
