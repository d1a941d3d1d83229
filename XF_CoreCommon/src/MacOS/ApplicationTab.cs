/*
 * Maps every value that IApplicationTab asks for onto the member of the same name on
 * XF_CoreCommon.ApplicationTab. Shared Xamarin.Forms code can then get these values on macOS by
 * resolving IApplicationTab through DependencyService. The assembly attribute is what lets that
 * lookup find this class, and DependencyService builds it with the implicit parameterless
 * constructor. The class holds no state, so every getter returns the same value on every call and
 * any two instances behave the same.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.ApplicationTab))]

namespace XF_CoreCommon.MacOS{
	/// <summary>
	/// This class has the same name as the shared type, so every property type and value below
	/// carries the full XF_CoreCommon prefix. Inside namespace XF_CoreCommon.MacOS, a bare
	/// ApplicationTab would name this class, not the shared one.
	/// </summary>
	public class ApplicationTab : IApplicationTab
	{
		/// <summary>
		/// Each property passes its value straight through, and the name here matches the name on
		/// the shared type. Adding a value to IApplicationTab means adding a getter here that
		/// returns the shared member of the same name.
		/// </summary>
		public XF_CoreCommon.ApplicationTab all{
			get{return XF_CoreCommon.ApplicationTab.all;}
		}

		public XF_CoreCommon.ApplicationTab allinput{
			get{return XF_CoreCommon.ApplicationTab.allinput;}
		}

		public XF_CoreCommon.ApplicationTab alloutput{
			get{return XF_CoreCommon.ApplicationTab.alloutput;}
		}

		public XF_CoreCommon.ApplicationTab other{
			get{return XF_CoreCommon.ApplicationTab.other;}
		}

		public XF_CoreCommon.ApplicationTab config{
			get{return XF_CoreCommon.ApplicationTab.config;}
		}

		public XF_CoreCommon.ApplicationTab eqin1{
			get{return XF_CoreCommon.ApplicationTab.eqin1;}
		}

		public XF_CoreCommon.ApplicationTab xover{
			get{return XF_CoreCommon.ApplicationTab.xover;}
		}

		public XF_CoreCommon.ApplicationTab eqout1{
			get{return XF_CoreCommon.ApplicationTab.eqout1;}
		}

		public XF_CoreCommon.ApplicationTab eqout2{
			get{return XF_CoreCommon.ApplicationTab.eqout2;}
		}

		public XF_CoreCommon.ApplicationTab delayin{
			get{return XF_CoreCommon.ApplicationTab.delayin;}
		}

		public XF_CoreCommon.ApplicationTab gainin{
			get{return XF_CoreCommon.ApplicationTab.gainin;}
		}

		public XF_CoreCommon.ApplicationTab delayout{
			get{return XF_CoreCommon.ApplicationTab.delayout;}
		}

		public XF_CoreCommon.ApplicationTab gainout{
			get{return XF_CoreCommon.ApplicationTab.gainout;}
		}

		public XF_CoreCommon.ApplicationTab limiter{
			get{return XF_CoreCommon.ApplicationTab.limiter;}
		}

		public XF_CoreCommon.ApplicationTab compressor{
			get{return XF_CoreCommon.ApplicationTab.compressor;}
		}

		public XF_CoreCommon.ApplicationTab firout{
			get{return XF_CoreCommon.ApplicationTab.firout;}
		}

		public XF_CoreCommon.ApplicationTab mixer{
			get{return XF_CoreCommon.ApplicationTab.mixer;}
		}

		public XF_CoreCommon.ApplicationTab group{
			get{return XF_CoreCommon.ApplicationTab.group;}
		}

		public XF_CoreCommon.ApplicationTab vbass{
			get{return XF_CoreCommon.ApplicationTab.vbass;}
		}

		public XF_CoreCommon.ApplicationTab nmasking{
			get{return XF_CoreCommon.ApplicationTab.nmasking;}
		}

		public XF_CoreCommon.ApplicationTab iir{
			get{return XF_CoreCommon.ApplicationTab.iir;}
		}

		public XF_CoreCommon.ApplicationTab anc{
			get{return XF_CoreCommon.ApplicationTab.anc;}
		}

		public XF_CoreCommon.ApplicationTab phaseinv{
			get{return XF_CoreCommon.ApplicationTab.phaseinv;}
		}

		public XF_CoreCommon.ApplicationTab eqdyn{
			get{return XF_CoreCommon.ApplicationTab.eqdyn;}
		}

		public XF_CoreCommon.ApplicationTab speaker{
			get{return XF_CoreCommon.ApplicationTab.speaker;}
		}

		public XF_CoreCommon.ApplicationTab audio3D{
			get{return XF_CoreCommon.ApplicationTab.audio3D;}
		}

		/// <summary>
		/// The overlay getters follow the same one-to-one pattern as the tab getters above them and
		/// derive nothing from delayout or gainout.
		/// </summary>
		public XF_CoreCommon.ApplicationTab delayoverlay{
			get{return XF_CoreCommon.ApplicationTab.delayoverlay;}
		}

		public XF_CoreCommon.ApplicationTab gainoverlay{
			get{return XF_CoreCommon.ApplicationTab.gainoverlay;}
		}

		public XF_CoreCommon.ApplicationTab monitor{
			get{return XF_CoreCommon.ApplicationTab.monitor;}
		}

		public XF_CoreCommon.ApplicationTab multilim{
			get{return XF_CoreCommon.ApplicationTab.multilim;}
		}

		public XF_CoreCommon.ApplicationTab firin{
			get{return XF_CoreCommon.ApplicationTab.firin;}
		}

		public XF_CoreCommon.ApplicationTab eqin2{
			get{return XF_CoreCommon.ApplicationTab.eqin2;}
		}

		public XF_CoreCommon.ApplicationTab outmodule{
			get{return XF_CoreCommon.ApplicationTab.outmodule;}
		}

		/// <summary>
		/// The class must supply a getter for every member IApplicationTab declares, or it will not
		/// compile against the interface. A value added to the interface needs its getter here as
		/// well.
		/// </summary>
		public XF_CoreCommon.ApplicationTab percept{
			get{return XF_CoreCommon.ApplicationTab.percept;}
		}
	}
}
