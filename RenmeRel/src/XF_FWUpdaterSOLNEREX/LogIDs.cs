using XF_CoreShared;

namespace XF_FWUpdaterSOLNEREX
{
	/// <summary>
	/// Identifiers of the child windows, numbered as ChildUIID.
	/// </summary>
	public enum UI_IDs
	{
		GENERAL_SETTINGS = (int)ChildUIID.GENERALSETTINGSUI,
	}

	/// <summary>
	/// Software-log opcodes written by the settings window.
	/// </summary>
	public enum LogIDs : uint
	{
		ACTION_SHOW_GENERAL_SETTINGS = (uint)Opcode.SW_OPENCHILDWND,
		ACTION_CLOSE_GENERAL_SETTINGS = (uint)Opcode.SW_CLOSECHILDWND,
		ACTION_GENERAL_SETTINGS = (uint)Opcode.SW_GENSETTINGS_LOG,
	}

	/// <summary>
	/// Software-log opcodes of main-page commands.
	/// </summary>
	public enum LogCommand : uint
	{
		CHANGE_LANG_OP = (uint)Opcode.SW_CHANEGLANG,
	}

	/// <summary>
	/// Software-log opcodes written when a child window is shown or hidden.
	/// </summary>
	public enum LogID : uint
	{
		LOG_SHOWWND = (uint)Opcode.SW_OPENCHILDWND,
		LOG_HIDEWND = (uint)Opcode.SW_CLOSECHILDWND,
	}

	/// <summary>
	/// Passed as the log entry's count; 0 prints the parameters without a count.
	/// </summary>
	public enum LogSeverity : byte
	{
		Info = 0,
	}
}
