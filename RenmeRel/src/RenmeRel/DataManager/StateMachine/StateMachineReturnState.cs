/*
 * Carries an opcode, an integer state and an optional device reference together; the
 * three-argument constructor leaves the device null when omitted.
 */
using XF_CoreShared;

namespace RenmeRel.DataManager.StateMachine
{
    public class StateMachineReturnState
    {
        public uint opcode;
        public int state;
        public DeviceParams dev;
        public StateMachineReturnState() { }
        public StateMachineReturnState(uint _opcode, int _state, DeviceParams _dev = null)
        {
            opcode = _opcode;
            state = _state;
            dev = _dev;
        }
    }
}
