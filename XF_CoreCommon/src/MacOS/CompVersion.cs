/*
 * Supplies the XF_CoreCommon.CompVersion values that ICompVersion requires on macOS. The assembly
 * attribute registers the class with DependencyService, so shared code can fetch the values
 * without referencing this platform project. Each getter returns the shared value of the same name
 * unchanged, and the class keeps no state.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.CompVersion))]

namespace XF_CoreCommon.MacOS{
	/// <summary>
	/// Inside this namespace, a bare CompVersion names this class, hence the XF_CoreCommon
	/// qualification on every member.
	/// </summary>
	public class CompVersion : ICompVersion
	{
		public XF_CoreCommon.CompVersion FILEMULTIPOINT{
			get{return XF_CoreCommon.CompVersion.FILEMULTIPOINT;}
		}
		public XF_CoreCommon.CompVersion TEMPREC{
			get{return XF_CoreCommon.CompVersion.TEMPREC;}
		}
		public XF_CoreCommon.CompVersion FILEPRESET{
			get{return XF_CoreCommon.CompVersion.FILEPRESET;}
		}
		public XF_CoreCommon.CompVersion FILESETUP{
			get{return XF_CoreCommon.CompVersion.FILESETUP;}
		}
		public XF_CoreCommon.CompVersion FILESPEAKER{
			get{return XF_CoreCommon.CompVersion.FILESPEAKER;}
		}
		public XF_CoreCommon.CompVersion FILEMODULE{
			get{return XF_CoreCommon.CompVersion.FILEMODULE;}
		}
		public XF_CoreCommon.CompVersion FILEDEVICE{
			get{return XF_CoreCommon.CompVersion.FILEDEVICE;}
		}
		public XF_CoreCommon.CompVersion FILETARGET{
			get{return XF_CoreCommon.CompVersion.FILETARGET;}
		}
		public XF_CoreCommon.CompVersion FILEMAP{
			get{return XF_CoreCommon.CompVersion.FILEMAP;}
		}
		public XF_CoreCommon.CompVersion FILEZONE{
			get{return XF_CoreCommon.CompVersion.FILEZONE;}
		}
		public XF_CoreCommon.CompVersion FILEFIR{
			get{return XF_CoreCommon.CompVersion.FILEFIR;}
		}
		public XF_CoreCommon.CompVersion FILEPERCEPT{
			get{return XF_CoreCommon.CompVersion.FILEPERCEPT;}
		}
		/// <summary>
		/// UPDATEBTFW uses the same pass-through as the FILE-prefixed getters; the different prefix
		/// adds no logic here.
		/// </summary>
		public XF_CoreCommon.CompVersion UPDATEBTFW{
			get{return XF_CoreCommon.CompVersion.UPDATEBTFW;}
		}

	}
}
