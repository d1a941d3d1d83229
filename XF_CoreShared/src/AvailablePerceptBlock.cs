namespace XF_CoreShared
{
    public enum AvailablePerceptBlock
    {
        /// <summary>
        /// Input and Output are bit flags, and InOut equals Input plus Output.
        /// </summary>
        None = 0,  //NON C'E'
        Input = 1,  //SOLO INPUT
        Output = 2,  //SOLO OUTPUT
        InOut = 3,  //SIA INPUT
        /// <summary>
        /// Advanced values are the base values times 33: 33, 66 and 99.
        /// </summary>
        AdvInput = Input * 33,  //SIA INPUT AVANZATO
        AdvOutput = Output * 33,  //SIA OUTPUT AVANZATO
        AdvInOut = InOut * 33,  //SIA INPUT CHE OUTPUT AVANZATI

        // Names used for "no block" and "block present" by the mock and library loaders.
        NoBlock = None,
        NO_BLOCK = None,
        ReverbFDN = InOut,
        PB1_CUT = InOut,

    }
}
