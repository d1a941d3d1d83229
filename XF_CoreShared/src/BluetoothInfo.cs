/*
 * Holds two flags and a numeric pincode, all false or zero by default. Copy overwrites each of the
 * three from another instance.
 */
namespace XF_CoreShared
{
    public class BluetoothInfo
    {
        public bool bEnable;
        public bool bAutoVisible;
        public int pincode;

        public BluetoothInfo()
        {
            bEnable = false;
            bAutoVisible = false;
            pincode = 0;
        }

        public void Copy(BluetoothInfo src)
        {
            bEnable = src.bEnable;
            bAutoVisible = src.bAutoVisible;
            pincode = src.pincode;
        }
    }
}
