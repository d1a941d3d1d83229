/*
 * Fixed IIR filter type codes 0 to 25, with User at 0. Each value is explicit, so reordering
 * members leaves stored codes unchanged.
 */
namespace XF_CoreShared
{
    public enum IIR_Type
    {
        User = 0,
        LP_1 = 1,
        HP_1 = 2,
        LP_2 = 3,
        HP_2 = 4,
        LP_4_BW = 5,
        HP_4_BW = 6,
        LP_8_BW = 7,
        HP_8_BW = 8,
        LP_4_LRL = 9,
        LP_4_LRH = 10,
        HP_4_LRL = 11,
        HP_4_LRH = 12,
        LP_8_LRL = 13,
        LP_8_LRH = 14,
        HP_8_LRL = 15,
        HP_8_LRH = 16,
        LP_2_BS = 17,
        HP_2_BS = 18,
        LP_4_BS = 19,
        HP_4_BS = 20,
        LP_8_BS = 21,
        HP_8_BS = 22,
        /// <summary>
        /// The last three are numbered 23, 24 and 25 in the order listed.
        /// </summary>
        LP_1_AP = 23,
        HP_2_AP = 24,
        HP_1_AP = 25,
    }
}//namespace
