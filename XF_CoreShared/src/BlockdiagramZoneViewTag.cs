/*
 * Zone tags for the block diagram view; undef is -1, so mixerIN is 0 and pin_out is 7.
 */
namespace XF_CoreShared
{
    public enum BlockdiagramZoneViewTag
    {
        undef = -1,
        mixerIN,
        mod_input,
        xoverIN,
        xoverBlock,
        xoverOUT,
        mod_output,
        split,
        pin_out,
    }
}
