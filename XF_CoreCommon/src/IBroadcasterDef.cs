/*
 * Declares four read-only values, a uint, an Int32 and two bytes, for implementers to supply.
 */
using System;

namespace XF_CoreCommon
{
	public interface IBroadcasterDef
	{
		uint MAXDATALEN { get; }
		Int32 TIMEOUT_WAIT_RECEIVER { get; }
		Byte OPCODE_SEND_THEREISANOTHERONE { get; }
		Byte OPCODE_SEND_THEREISANOTHERONE_OLD { get; }
	}
}
