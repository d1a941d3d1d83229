/*
 * Exposes 13 read-only CompVersion properties, one per name, whose values come from the
 * implementing class; nothing here relates one to another.
 */
namespace XF_CoreCommon
{
	public interface ICompVersion
	{
		CompVersion FILEMULTIPOINT { get; }
		CompVersion TEMPREC { get; }
		CompVersion FILEPRESET { get; }
		CompVersion FILESETUP { get; }
		CompVersion FILESPEAKER { get; }
		CompVersion FILEMODULE { get; }
		CompVersion FILEDEVICE { get; }
		CompVersion FILETARGET { get; }
		CompVersion FILEMAP { get; }
		CompVersion FILEZONE { get; }
		CompVersion FILEFIR { get; }
		CompVersion FILEPERCEPT { get; }
		CompVersion UPDATEBTFW { get; }
	}
}
