/*
 * Exposes three shared SendRecordType values, each cast by number from the native member of the
 * same name, and is registered with the Xamarin.Forms DependencyService.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.SendRecordType))]

namespace XF_CoreCommon.MacOS {
    public class SendRecordType : ISendRecordType {
        #region ISendRecordType Members

        /// <summary>
        /// Create_SendRecordFirmware casts these back to the native type, so each value reaches
        /// native code unchanged.
        /// </summary>
        public XF_CoreCommon.SendRecordType Micro { get { return (XF_CoreCommon.SendRecordType)Mac_CoreCommon.SendRecordType.Micro; } }

        public XF_CoreCommon.SendRecordType Dsp { get { return (XF_CoreCommon.SendRecordType)Mac_CoreCommon.SendRecordType.Dsp; } }

        public XF_CoreCommon.SendRecordType Bmp { get { return (XF_CoreCommon.SendRecordType)Mac_CoreCommon.SendRecordType.Bmp; } }

        #endregion
    }
}
