namespace XF_CoreShared
{
    /// <summary>
    /// Limits of the equalizer bands and the centre frequencies of the 30 graphic-EQ bands
    /// (ISO third octaves from 25 Hz to 20 kHz).
    /// </summary>
    public static class Defines
    {
        public const float EQ_FREQ_MINVAL = 20f;
        public const float EQ_FREQ_MAXVAL = 20000f;
        public const float EQ_GAIN_MINVAL = -24f;
        public const float EQ_GAIN_MAXVAL = 12f;
        public const float EQ_QFACTOR_MINVAL = 0.1f;
        public const float EQ_QFACTOR_MAXVAL = 20f;
        public const float EQ_RIPPLE_MINVAL = 0.1f;
        public const float EQ_RIPPLE_MAXVAL = 3f;
        public const float EQ_ANGLE_MINVAL = 0f;
        public const float EQ_ANGLE_MAXVAL = 180f;

        public static readonly float[] freqC = new float[30] {
            25f, 31.5f, 40f, 50f, 63f, 80f, 100f, 125f, 160f, 200f,
            250f, 315f, 400f, 500f, 630f, 800f, 1000f, 1250f, 1600f, 2000f,
            2500f, 3150f, 4000f, 5000f, 6300f, 8000f, 10000f, 12500f, 16000f, 20000f };

        /// <summary>
        /// Note sent with production-test records to the database server.
        /// </summary>
        public const string TESTPROD_DEFAULTNOTES = "AccessTool";
    }

    /// <summary>
    /// Opcodes of broadcast packets the program itself sends.
    /// </summary>
    public static class Broadcast
    {
        public const byte BROADCAST_CHECKALIVE = 0xC2;
    }
}
