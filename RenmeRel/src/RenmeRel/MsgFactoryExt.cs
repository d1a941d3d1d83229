/*
 * Builds the group-list packet for a DSP device on one channel and hands back the buffer and the
 * expected send and reply lengths through ref parameters.
 */
using System;
using System.Linq;

using XF_FWUpdaterSOLNEREX.Interfaces;
using XF_CoreShared;
using XF_CoreCommon;

namespace RenmeRel
{
    /* Implement the scope to deal with sending msg for DSP device 
     *  - Both normal and faulty
     */
    public class MsgFactoryExt
    {
        #region For OD-650 implementation
        public static ErrorLog Create_SendGroupList(ProtocolType protocol, int ch, object[] grouplist, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.GROUP_SET_DEVLIST;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];

            send_data[0] = (byte)WCommon.DevOpcode.GROUP_SET_DEVLIST;
            // Only the low four bits of ch are sent, so ch 0x13 becomes 0x03.
            send_data[1] = (byte)((int)ch & 0x0F);
            for (int i = 0; i < WCommon.CommonDef.NUMDEVGROUP_MAX; i++)
            {
                // grouplist needs at least NUMDEVGROUP_MAX entries, and a non-null entry that is
                // not GroupParams throws here.
                if (grouplist[i] != null)
                {
                    send_data[2 + i] = (byte)((grouplist[i] as GroupParams).ID);

                    char[] nameArray = (grouplist[i] as GroupParams).label.ToCharArray();
                    // Each name gets a fixed DSPNAME_MAXLEN-byte slot from offset 10, so slot 1
                    // starts at 10 + DSPNAME_MAXLEN, and each char keeps only its low byte.
                    for (int j = 0, len = Math.Min(WCommon.CommonDef.DSPNAME_MAXLEN, nameArray.Length); j < len; j++)
                        send_data[10 + i * WCommon.CommonDef.DSPNAME_MAXLEN + j] = (byte)nameArray[j];
                }
                else
                {
                    // Empty slots carry ID 0xFF and leave their name bytes zero.
                    send_data[2 + i] = 0xFF;
                }
            }

            return ErrorLog.Success;
        }

        #endregion
    }
}
