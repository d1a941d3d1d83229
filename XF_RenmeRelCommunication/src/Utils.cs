/*
 * Two static helpers: a linear search for a value among the first len entries of an array, and a
 * routine that drops the send and receive payload buffers of a route-confirmation GUI event passed
 * by reference.
 */
using XF_CoreShared;
using XF_CoreCommon;
using XF_CoreMessages;

namespace XF_RenmeRelCommunication
{
    public static class Utils
    {
        /// <summary>
        /// Returns false for a null vect or zero len; len must not exceed vect.Length.
        /// </summary>
        public static bool FindDataInVect(uint val, uint[] vect, int len)
        {
            bool e = false;

            // Check arguments
            if (vect == null) { return e; }
            if (len == 0) { return e; }

            // Trouver la matricule dans le vecteur
            for (int m = 0; m < len; m++)
            {
                if (vect[m] == val)
                {
                    e = true;
                    break;
                }
            }
            return e;
        }

        /// <summary>
        /// Only GUIEVENT_CONFIRMROUTE events are cleared; other types pass through unchanged.
        /// </summary>
        public static void ClearGUIEvent(ref GUIEvent e)
        {
            if (e.type == GUIEventType.GUIEVENT_CONFIRMROUTE)
            {
                // Clean msg.sndmsg.msg.data
                if (e.msg.sndmsg.msg.data != null) { e.msg.sndmsg.msg.data = null; }
                // Clean msg.rcvmsg.msg.data
                if (e.msg.rcvmsg.msg.data != null) { e.msg.rcvmsg.msg.data = null; }
            }
        }
    }
}
