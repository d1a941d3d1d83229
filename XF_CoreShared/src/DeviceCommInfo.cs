using System;
using System.ComponentModel;

namespace XF_CoreShared
{
    /// <summary>
    /// How the program reaches a device: its network settings and, once connected, the socket
    /// handle and port. Address raises PropertyChanged for itself and AddressString.
    /// </summary>
    public class DeviceCommInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private byte[] address;
        public byte[] Address
        {
            get { return address; }
            set
            {
                address = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Address"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AddressString"));
            }
        }

        /// <summary>
        /// Dotted form of Address, for example "192.168.1.20".
        /// </summary>
        public string AddressString
        {
            get { return (address == null) ? string.Empty : string.Join(".", address); }
        }

        public byte[] subnetmask;
        public byte[] gateway;
        public byte[] macaddress;
        public bool bUseDHCP;
        public CommunicationMode Mode;
        public IntPtr handle;
        public int port;
        public bool isMock;

        public DeviceCommInfo()
        {
            address = new byte[4];
            subnetmask = new byte[4];
            gateway = new byte[4];
            macaddress = new byte[6];
            Mode = CommunicationMode.TCP;
            handle = IntPtr.Zero;
        }

        /// <summary>
        /// Copies into the arrays this object already holds, except Address, which gets a copy.
        /// </summary>
        public void CopyFrom(DeviceCommInfo src)
        {
            Address = (byte[])src.address.Clone();
            Array.Copy(src.subnetmask, subnetmask, 4);
            Array.Copy(src.gateway, gateway, 4);
            Array.Copy(src.macaddress, macaddress, 6);
            bUseDHCP = src.bUseDHCP;
            Mode = src.Mode;
            handle = src.handle;
            port = src.port;
            isMock = src.isMock;
        }
    }
}
