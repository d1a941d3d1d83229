using System;
using System.Collections.Generic;
using XF_CoreShared;

namespace RenmeRel
{
	/// <summary>
	/// Program-side commands that DSPSendCommand handles itself (0xFF00 range, beside the
	/// numeric ones already used there), followed by the aux-pin read codes of GetPinAUXEnum.
	/// </summary>
	public enum MsgCodes
	{
		MSG_SEND_SYNCPARAMS = 0xFF30,
		CMD_DEV_DELETE = 0xFF31,

		DAC_DEV_AUX_PINGET = 0xFF38,
		DAC_DEV_AUX_PINGET_L,
		DAC_DEV_AUX_PINGET1,
		DAC_DEV_AUX_PINGET1_L,
		DAC_DEV_AUX_PINGET2,
		DAC_DEV_AUX_PINGET2_L,
		DAC_DEV_AUX_PINGET3,
		DAC_DEV_AUX_PINGET3_L,
	}

	/// <summary>
	/// Passed as lv: the command is queued without waiting for a reply.
	/// </summary>
	public enum DSPPktWait
	{
		NO_WR = 0,
	}

	/// <summary>
	/// Passed as wParam: the command is not tied to one message ID.
	/// </summary>
	public enum MsgIDs
	{
		ID_ANY = 0,
	}

	/// <summary>
	/// Program-side command codes passed to DSPSendCommand without a cast.
	/// </summary>
	public static class GUICommandEnum
	{
		/// <summary>
		/// Restores the device's outgoing-message timer; wParam carries the new period in ms.
		/// </summary>
		public const int CHANGE_TIMER_OUTMSG_RESET = 0xFF32;
	}

	public enum SystemSWInfoEnum
	{
		/// <summary>
		/// Tells the device that its configuration was set by the user.
		/// </summary>
		donebyuser = 0xFF33,
	}

	/// <summary>
	/// Software-log opcodes of the server exchanges.
	/// </summary>
	public enum LogModule : uint
	{
		RenmeRel = (uint)Opcode.SW_POST_SERVER,
		RenmeRelUpload = (uint)Opcode.SW_UPLOADFILE_SERVER,
	}

	/// <summary>
	/// Passed as the log entry's count; 0 prints the parameters without a count.
	/// </summary>
	public enum LogMessageType : byte
	{
		Normal = 0,
	}

	/// <summary>
	/// Device status sent to the server with a production-test record.
	/// </summary>
	public enum DevStatusEnum
	{
		DEVSTATUS_BU = 1,
	}

	/// <summary>
	/// Kind of entry written in the manufacturing-test database.
	/// </summary>
	public enum EntryType
	{
		MANTEST_DONE = 1,
	}

	public enum GotoTaskLogStatus
	{
		JUMP_TO_NONE = 0,
	}

	/// <summary>
	/// Board clock setting (BoardInfo.clock) and, for older firmware, the index in
	/// FirmwareInfo.availableSR of the rate that clock also supports.
	/// </summary>
	public enum ECLOCKTYPE
	{
		CLOCK_88_2 = 1,
		CLOCK_44_1 = 2,
	}

	/// <summary>
	/// Firmware memory the device runs from (MultiFWInfo.fw_current).
	/// </summary>
	public enum FirmwareCurrent
	{
		mem0 = 0,
		mem1 = 1,
	}

	/// <summary>
	/// Files used by a manufacturing test: the firmware and configuration paths (empty when not
	/// given) and the model to set first (-1 keeps the device's own).
	/// </summary>
	public class ManProdTest_FileInfo
	{
		public SOLNEREXModel model = (SOLNEREXModel)(-1);
		public string path_fw = String.Empty;
		public string path_conf = String.Empty;
	}

	/// <summary>
	/// Progress report of a firmware-update task.
	/// </summary>
	public class ProgressStruct
	{
	}

	/// <summary>
	/// Debug trace of the state machines; written to the debug output only.
	/// </summary>
	public static class Log
	{
		public static void ddd(string msg)
		{
			System.Diagnostics.Debug.WriteLine(msg);
		}
	}

	public partial class RenmeRelApp
	{
		/// <summary>
		/// Headers written as plain chars; every other header is a TCHAR string. The speaker
		/// firmware header is the one StateMachine_UpdateFirmware reads.
		/// </summary>
		public const string SOLNEREX_FILECONST = "NUCOREOEMSPEAKER_FWFILE";
		public const string BT_FILECONST = "NUCOREOEMBT_FWFILE";
		public const string NKAU_FILECONST = "NUCOREOEMNKAU_FWFILE";
	}
}

namespace XF_FWUpdaterSOLNEREX.DataManager
{
	/// <summary>
	/// One entry of the default library's amplifier or connector list: the amplifier and board
	/// IDs it serves, its channel reference (-1 none) and its auxiliary pins.
	/// </summary>
	public class LibDefaultElement
	{
		const int NUM_PINAUX = 32;

		public List<Int32> ampli_id_list;
		public List<Int32> board_id_list;
		public Int32 ch_ref = -1;
		public String description = String.Empty;
		public PinAuxInfo[] pin_aux_ad = NewPinAux();
		public PinAuxInfo[] pin_aux_in = NewPinAux();
		public PinAuxInfo[] pin_aux_out = NewPinAux();

		static PinAuxInfo[] NewPinAux()
		{
			PinAuxInfo[] v = new PinAuxInfo[NUM_PINAUX];
			for (int i = 0; i < v.Length; i++)
				v[i] = new PinAuxInfo();
			return v;
		}
	}
}
