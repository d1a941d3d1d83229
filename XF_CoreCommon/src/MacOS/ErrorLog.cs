/*
 * Gives shared code the platform's error codes as XF_CoreCommon.ErrorLog values. Each property
 * casts one member of the native Mac_CoreCommon.ErrorLogEnum to the shared enum, so the number
 * comes from the native library and the shared name is only a label for it. The assembly attribute
 * registers the class with the Xamarin.Forms DependencyService, which is how shared code gets an
 * instance through the IErrorLog interface. The class holds no state and every getter recomputes
 * its cast on each call, so the properties can be read in any order.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.ErrorLog))]

namespace XF_CoreCommon.MacOS {
    /// <summary>
    /// Matching between the two enums is by numeric value only: an explicit enum cast copies the
    /// underlying integer and never looks up a name. If the native and shared enums number their
    /// members differently, a property returns whichever shared member, or unnamed value, carries
    /// the native number.
    /// </summary>
    public class ErrorLog : IErrorLog {
        #region IErrorLog Members

        /// <summary>
        /// From here through UpdatefwNeedconf, every property except MsglenTooLong reads the native
        /// member with exactly its own name. For example, if native Success held 0, Success would
        /// return (ErrorLog)0, whatever the shared enum calls that value.
        /// </summary>
        public XF_CoreCommon.ErrorLog Success { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Success; } }
        public XF_CoreCommon.ErrorLog Genericcom { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Genericcom; } }
        /// <summary>
        /// The getters return plain enum values, so two properties whose native members share a
        /// number would compare equal; nothing here checks that the native values are distinct.
        /// </summary>
        public XF_CoreCommon.ErrorLog Checksum { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Checksum; } }
        public XF_CoreCommon.ErrorLog Ackerror { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Ackerror; } }
        public XF_CoreCommon.ErrorLog Acktimeout { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Acktimeout; } }
        public XF_CoreCommon.ErrorLog Ackoverload { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Ackoverload; } }
        public XF_CoreCommon.ErrorLog Ackunknown { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Ackunknown; } }
        /// <summary>
        /// Nothing here forces the shared enum's own member of the same name to carry the same
        /// number, so a code should be compared against these properties rather than against shared
        /// enum constants.
        /// </summary>
        public XF_CoreCommon.ErrorLog Msglen { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Msglen; } }
        public XF_CoreCommon.ErrorLog Senderaddr { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Senderaddr; } }
        public XF_CoreCommon.ErrorLog Rcvdaddr { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Rcvdaddr; } }
        public XF_CoreCommon.ErrorLog Nullpointer { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Nullpointer; } }
        public XF_CoreCommon.ErrorLog Msginvalid { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Msginvalid; } }
        public XF_CoreCommon.ErrorLog Synchfailed { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Synchfailed; } }
        /// <summary>
        /// No getter touches instance state; the DependencyService instance only carries the
        /// interface, and reading the same property twice yields equal values.
        /// </summary>
        public XF_CoreCommon.ErrorLog Dspoffline { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Dspoffline; } }
        public XF_CoreCommon.ErrorLog Com { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Com; } }
        public XF_CoreCommon.ErrorLog Invaliddata { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Invaliddata; } }
        public XF_CoreCommon.ErrorLog Blankdsp { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Blankdsp; } }
        public XF_CoreCommon.ErrorLog Interruptedbytheuser { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Interruptedbytheuser; } }
        public XF_CoreCommon.ErrorLog Dsppause { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Dsppause; } }
        public XF_CoreCommon.ErrorLog Dspdisconnected { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Dspdisconnected; } }
        public XF_CoreCommon.ErrorLog Dspnotsupported { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Dspnotsupported; } }
        public XF_CoreCommon.ErrorLog UpdatefwFailed { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.UpdatefwFailed; } }
        public XF_CoreCommon.ErrorLog Dsponrescuemode { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Dsponrescuemode; } }
        public XF_CoreCommon.ErrorLog SendpkgFailed { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.SendpkgFailed; } }
        public XF_CoreCommon.ErrorLog FircustomNotaps { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.FircustomNotaps; } }
        public XF_CoreCommon.ErrorLog GetparamsChmismatch { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.GetparamsChmismatch; } }
        public XF_CoreCommon.ErrorLog Dspinvaliddata { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Dspinvaliddata; } }
        public XF_CoreCommon.ErrorLog Thereisanotherone { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Thereisanotherone; } }
        public XF_CoreCommon.ErrorLog Wrongsender { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Wrongsender; } }
        public XF_CoreCommon.ErrorLog Idxpckginconsistent { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Idxpckginconsistent; } }
        public XF_CoreCommon.ErrorLog Grouplistfull { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Grouplistfull; } }
        public XF_CoreCommon.ErrorLog Groupalreadysel { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Groupalreadysel; } }
        public XF_CoreCommon.ErrorLog Opcodenotimplemented { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Opcodenotimplemented; } }
        public XF_CoreCommon.ErrorLog Nomsg { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Nomsg; } }
        public XF_CoreCommon.ErrorLog Rescuemoderror { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Rescuemoderror; } }
        public XF_CoreCommon.ErrorLog Ipalredyexist { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Ipalredyexist; } }
        public XF_CoreCommon.ErrorLog Invalidheader { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Invalidheader; } }
        public XF_CoreCommon.ErrorLog Invalidlen { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Invalidlen; } }
        public XF_CoreCommon.ErrorLog Manufacturerid { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Manufacturerid; } }
        public XF_CoreCommon.ErrorLog Changeipfailed { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Changeipfailed; } }
        public XF_CoreCommon.ErrorLog Reconnectfailed { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Reconnectfailed; } }
        /// <summary>
        /// The Ident properties copy native spellings as they stand, IdentNomic included. A renamed
        /// native member makes this file fail to compile rather than silently changing a value.
        /// </summary>
        public XF_CoreCommon.ErrorLog IdentLowlevel { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentLowlevel; } }
        public XF_CoreCommon.ErrorLog IdentNoisyenv { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentNoisyenv; } }
        public XF_CoreCommon.ErrorLog IdentInvalidirMono { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentInvalidirMono; } }
        public XF_CoreCommon.ErrorLog IdentInvalidirLeft { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentInvalidirLeft; } }
        public XF_CoreCommon.ErrorLog IdentInvalidirRight { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentInvalidirRight; } }
        public XF_CoreCommon.ErrorLog IdentNomic { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentNomic; } }
        public XF_CoreCommon.ErrorLog Loadingfile { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Loadingfile; } }
        public XF_CoreCommon.ErrorLog Filenotfound { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Filenotfound; } }
        public XF_CoreCommon.ErrorLog IdentWarningirMono { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentWarningirMono; } }
        public XF_CoreCommon.ErrorLog IdentWarningirLeft { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentWarningirLeft; } }
        public XF_CoreCommon.ErrorLog IdentWarningirRight { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentWarningirRight; } }
        public XF_CoreCommon.ErrorLog IdentInvalidirSub { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentInvalidirSub; } }
        public XF_CoreCommon.ErrorLog IdentWarningirSub { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentWarningirSub; } }
        /// <summary>
        /// Ackwarningstream and AckerrorAsync sit apart from the other Ack properties but are cast
        /// the same way; the order of declaration has no effect on any value.
        /// </summary>
        public XF_CoreCommon.ErrorLog Ackwarningstream { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Ackwarningstream; } }
        public XF_CoreCommon.ErrorLog AckerrorAsync { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.AckerrorAsync; } }
        public XF_CoreCommon.ErrorLog Servererror { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Servererror; } }
        public XF_CoreCommon.ErrorLog Invalidsn { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Invalidsn; } }
        public XF_CoreCommon.ErrorLog Dspstandby { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Dspstandby; } }
        /// <summary>
        /// PRESETwLIVE keeps the mixed case of its native member; C# names are case-sensitive, so
        /// the spelling must match the native enum exactly.
        /// </summary>
        public XF_CoreCommon.ErrorLog PRESETwLIVE { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.PRESETwLIVE; } }
        public XF_CoreCommon.ErrorLog Presetdefault { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Presetdefault; } }
        public XF_CoreCommon.ErrorLog FactorypresetNotpresent { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.FactorypresetNotpresent; } }
        public XF_CoreCommon.ErrorLog LivememNotpresent { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.LivememNotpresent; } }
        public XF_CoreCommon.ErrorLog StatemachineOpcoderror { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.StatemachineOpcoderror; } }
        public XF_CoreCommon.ErrorLog Msgnotqueued { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Msgnotqueued; } }
        public XF_CoreCommon.ErrorLog StatemachineTimeout { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.StatemachineTimeout; } }
        public XF_CoreCommon.ErrorLog Ackbusy { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Ackbusy; } }
        /// <summary>
        /// The Openfile properties map one-to-one by name. Adding a shared code needs both an
        /// IErrorLog entry and a getter here, because the class must implement every interface
        /// member.
        /// </summary>
        public XF_CoreCommon.ErrorLog OpenfileNumchmax { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.OpenfileNumchmax; } }
        public XF_CoreCommon.ErrorLog OpenfileVersion { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.OpenfileVersion; } }
        public XF_CoreCommon.ErrorLog OpenfileHeader { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.OpenfileHeader; } }
        public XF_CoreCommon.ErrorLog OpenfileUnmanexception { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.OpenfileUnmanexception; } }
        public XF_CoreCommon.ErrorLog OpenfileLoaddata { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.OpenfileLoaddata; } }
        public XF_CoreCommon.ErrorLog OpenfileFwtype { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.OpenfileFwtype; } }
        public XF_CoreCommon.ErrorLog OpenfileChecksum { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.OpenfileChecksum; } }
        /// <summary>
        /// Statemachinebusy follows the Openfile group but maps by its own name like the rest; its
        /// place in the list says nothing about its number.
        /// </summary>
        public XF_CoreCommon.ErrorLog Statemachinebusy { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Statemachinebusy; } }
        public XF_CoreCommon.ErrorLog Bluetoothmodelmismatch { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Bluetoothmodelmismatch; } }
        public XF_CoreCommon.ErrorLog Savingfile { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Savingfile; } }
        public XF_CoreCommon.ErrorLog Needtcprestart { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.Needtcprestart; } }
        /// <summary>
        /// Here the names differ only in case: the shared property is MsglenTooLong and the native
        /// member is MsglenToolong, so a search for either spelling alone misses the other side.
        /// </summary>
        public XF_CoreCommon.ErrorLog MsglenTooLong { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.MsglenToolong; } }
        public XF_CoreCommon.ErrorLog UpdatefwNeedchangefw { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.UpdatefwNeedchangefw; } }
        public XF_CoreCommon.ErrorLog UpdatefwNeedreset { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.UpdatefwNeedreset; } }
        public XF_CoreCommon.ErrorLog UpdfwHeader { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.UpdfwHeader; } }
        public XF_CoreCommon.ErrorLog UpdatefwNeedconf { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.UpdatefwNeedconf; } }
        /// <summary>
        /// WaitobjTimeout maps to native WaitTimeout, not to a member named WaitobjTimeout. The
        /// three steps below give the same value as the one-line casts elsewhere.
        /// </summary>
        public XF_CoreCommon.ErrorLog WaitobjTimeout { get {
                // The local holds the native value before conversion; the cast that follows copies
                // only its integer, exactly as the other getters do.
                Mac_CoreCommon.ErrorLogEnum errorlog = Mac_CoreCommon.ErrorLogEnum.WaitTimeout;
                var errog = (XF_CoreCommon.ErrorLog)errorlog;
                return errog;
            } }
        /// <summary>
        /// WaitobjAbandoned and WaitobjFailed follow the same renaming, reading native
        /// WaitAbandoned and WaitFailed.
        /// </summary>
        public XF_CoreCommon.ErrorLog WaitobjAbandoned { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.WaitAbandoned; } }
        public XF_CoreCommon.ErrorLog WaitobjFailed { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.WaitFailed; } }
        public XF_CoreCommon.ErrorLog GetParamsLVMismatch { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.GetParamsLVMismatch; } }
        /// <summary>
        /// The IdentPercept properties drop the Error part of the native name and keep the rest
        /// unchanged, so IdentPerceptTimeout reads IdentErrorPerceptTimeout, and likewise for the
        /// next three.
        /// </summary>
        public XF_CoreCommon.ErrorLog IdentPerceptTimeout { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentErrorPerceptTimeout; } }
        public XF_CoreCommon.ErrorLog IdentPerceptLoadlibrary { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentErrorPerceptLoadlibrary; } }
        public XF_CoreCommon.ErrorLog IdentPerceptGetproccaddr { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentErrorPerceptGetproccaddr; } }
        public XF_CoreCommon.ErrorLog IdentPerceptNutslibrary { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentErrorPerceptNutslibrary; } }
        /// <summary>
        /// IdentStateInconsistent, IdentFileCreate and IdentMissingDevack likewise read
        /// IdentErrorStateInconsistent, IdentErrorFileCreate and IdentErrorMissingDevack.
        /// </summary>
        public XF_CoreCommon.ErrorLog IdentStateInconsistent { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentErrorStateInconsistent; } }
        public XF_CoreCommon.ErrorLog IdentFileCreate { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentErrorFileCreate; } }
        public XF_CoreCommon.ErrorLog IdentMissingDevack { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.IdentErrorMissingDevack; } }
        /// <summary>
        /// From GetParamsIsEQCustom to NoData the names match the native members again, mixed case
        /// included.
        /// </summary>
        public XF_CoreCommon.ErrorLog GetParamsIsEQCustom { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.GetParamsIsEQCustom; } }
        public XF_CoreCommon.ErrorLog NeedToLockFIR { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.NeedToLockFIR; } }
        public XF_CoreCommon.ErrorLog InvalidModel { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.InvalidModel; } }
        public XF_CoreCommon.ErrorLog FIRCustomNeedNextPkg { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.FIRCustomNeedNextPkg; } }
        /// <summary>
        /// NoData is the last mapping; a further native code has no shared property until a getter
        /// is added here and a matching member is added to IErrorLog.
        /// </summary>
        public XF_CoreCommon.ErrorLog NoData { get { return (XF_CoreCommon.ErrorLog)Mac_CoreCommon.ErrorLogEnum.NoData; } }

        #endregion
    }
}
