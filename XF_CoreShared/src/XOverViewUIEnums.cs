/*
 * NoFocus is 0 and the ports are 1 to 4. Check is -(0+1+2+3+4), which is -10. XOverDirection codes
 * run 0 to 5.
 */
namespace XF_CoreShared
{
    public enum XOverNetworkCheckState
    {
        NoFocus = 0,
        Port1 = 1,
        Port2 = 2,
        Port3 = 3,
        Port4 = 4,
        Check = ((NoFocus + Port1 + Port2 + Port3 + Port4) * (-1)),
    };

    public enum XOverDirection
    {
        Direction1_1 = 0,
        Direction1_2 = 1,
        Direction2_1 = 2,
        Direction2_3 = 3,
        Direction3_3 = 4,
        Direction3_2 = 5
    }
}
