// Stand-in for the SOLNEREX device firmware's GPIO test (DEVICE_SET_GPIOTEST) in the form the
// program's LED identification sends it (MsgFactory.Create_StartLEDwGPIOTest): it keeps
// and prints the output pin, value and time it is given, holds the pin for that time, and acks
// with DEVICE_ACK_GPIOTEST as MsgParser.Parse_GetGPIOTestResult reads it.
using System;
using XF_CoreCommon;

namespace SolnerexDevice
{
	public partial class Device
	{
		// The pin held at a fixed value by the last GPIO test (-1: none yet), the value, the time in
		// milliseconds and when it began.
		public int GPIOTestPin = -1, GPIOTestValue, GPIOTestTime;
		public DateTime GPIOTestStart;

		public bool GPIOTestOn => GPIOTestPin >= 0 && DateTime.UtcNow < GPIOTestStart.AddMilliseconds (GPIOTestTime);

		// Fixed output (bit 6 of byte 35): the pin at 67, its value at 68, the time in 100 ms at 71.
		// The ack carries the state of pins 0 to 31, one bit each from byte 2.
		byte [] GPIOTest (byte [] req)
		{
			var op = WCommon.DevOpcode;
			if (req.Length > 71 && (req [35] & 0x40) != 0) {
				GPIOTestStart = DateTime.UtcNow;
				GPIOTestPin = req [67];
				GPIOTestValue = req [68];
				GPIOTestTime = req [71] * 100;
				Console.WriteLine ("{0}: GPIO test: pin {1} at {2} for {3} ms", Name, GPIOTestPin, GPIOTestValue, GPIOTestTime);
			}
			var r = New (WCommon.LenRcvd.DEVICE_ACK_GPIOTEST, op.SECONDARY_MSG_ACK);
			r [1] = (byte) op.DEVICE_ACK_GPIOTEST;
			if (GPIOTestOn && GPIOTestPin < 32 && GPIOTestValue != 0)
				r [2 + GPIOTestPin / 8] |= (byte) (1 << (GPIOTestPin % 8));
			return r;
		}
	}
}
