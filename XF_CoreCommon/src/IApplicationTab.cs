/*
 * Declares one read-only ApplicationTab property per tab identifier, so shared code can fetch each
 * tab value from whatever object implements the interface. The MacOS classes in this document
 * implement interfaces of the same shape by casting native enum members by number and registering
 * themselves with the Xamarin.Forms DependencyService.
 */
namespace XF_CoreCommon {
    /// <summary>
    /// An implementer must supply all 34 getters, and the number each returns is set by the
    /// implementer, so tab values should be compared against these properties rather than against
    /// assumed fixed numbers.
    /// </summary>
    public interface IApplicationTab {
        XF_CoreCommon.ApplicationTab all { get; }
        XF_CoreCommon.ApplicationTab allinput { get; }
        XF_CoreCommon.ApplicationTab alloutput { get; }
        XF_CoreCommon.ApplicationTab other { get; }
        XF_CoreCommon.ApplicationTab config { get; }
        XF_CoreCommon.ApplicationTab eqin1 { get; }
        XF_CoreCommon.ApplicationTab xover { get; }
        XF_CoreCommon.ApplicationTab eqout1 { get; }
        XF_CoreCommon.ApplicationTab eqout2 { get; }
        XF_CoreCommon.ApplicationTab delayin { get; }
        XF_CoreCommon.ApplicationTab gainin { get; }
        XF_CoreCommon.ApplicationTab delayout { get; }
        XF_CoreCommon.ApplicationTab gainout { get; }
        XF_CoreCommon.ApplicationTab limiter { get; }
        XF_CoreCommon.ApplicationTab compressor { get; }
        XF_CoreCommon.ApplicationTab firout { get; }
        XF_CoreCommon.ApplicationTab mixer { get; }
        XF_CoreCommon.ApplicationTab group { get; }
        XF_CoreCommon.ApplicationTab vbass { get; }
        XF_CoreCommon.ApplicationTab nmasking { get; }
        XF_CoreCommon.ApplicationTab iir { get; }
        XF_CoreCommon.ApplicationTab anc { get; }
        XF_CoreCommon.ApplicationTab phaseinv { get; }
        XF_CoreCommon.ApplicationTab eqdyn { get; }
        XF_CoreCommon.ApplicationTab speaker { get; }
        XF_CoreCommon.ApplicationTab audio3D { get; }
        XF_CoreCommon.ApplicationTab delayoverlay { get; }
        XF_CoreCommon.ApplicationTab gainoverlay { get; }
        XF_CoreCommon.ApplicationTab monitor { get; }
        XF_CoreCommon.ApplicationTab multilim { get; }
        XF_CoreCommon.ApplicationTab firin { get; }
        XF_CoreCommon.ApplicationTab eqin2 { get; }
        XF_CoreCommon.ApplicationTab outmodule { get; }
        XF_CoreCommon.ApplicationTab percept { get; }
    }
}
