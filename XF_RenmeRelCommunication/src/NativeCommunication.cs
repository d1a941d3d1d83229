/*
 * Static network helpers: a reachability test by ICMP echo, and two overloads that bind a socket
 * to a local address and report the port it received. The BindPort overloads differ only in how
 * the address is given and in that the IPAddress one writes failures to the debug log.
 */
using System;
using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace XF_RenmeRelCommunication
{
    public class NativeCommunication
    {
		/// <summary>
		/// Sends one echo request and returns true only for a Success reply. A PingException yields
		/// false, and the Ping is disposed on every path.
		/// </summary>
		public static Boolean PingIP(String ip)
        {
            Boolean bAlive = false;
            Ping ping = null;

            try
            {
                ping = new Ping();
                PingReply pingReply = ping.Send(ip);
                if (pingReply.Status == IPStatus.Success)
                {
                    bAlive = true;
                }
            }
            catch (PingException)
            {
            }
            finally
            {
                if (ping != null)
                {
                    ping.Dispose();
                }
            }

            return bAlive;
        }

        /// <summary>
        /// port stays -1 unless the bind succeeds, and then holds the bound port read back from
        /// LocalEndPoint. A user_port of 0 lets the system choose the port. A failure to set
        /// ReuseAddress does not stop the bind attempt.
        /// </summary>
        public static Boolean BindPort(ref Socket sck, ref int port, Byte[] ip, int user_port, Boolean bReUseAddress)
        {
            if (bReUseAddress)
            {
                try
                {
                    sck.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, bReUseAddress);
                }
                catch (SocketException e)
                {
                    int error = e.ErrorCode;
                }
            }

            Boolean create = false;

            port = -1;

            IPEndPoint localEP = new IPEndPoint(new IPAddress(ip), user_port);

            Boolean bRes = false;
            try
            {
                sck.Bind(localEP);
                bRes = true;
            }
            catch (SocketException e)
            {
                int error = e.ErrorCode;
            }

            if (bRes)
            {
                IPEndPoint pIn = (IPEndPoint)sck.LocalEndPoint;
                port = pIn.Port;
                create = true;
            }
            return create;
        }

        /// <summary>
        /// Same steps as the byte-array overload, with each failure also written to the debug log
        /// with a time stamp.
        /// </summary>
        public static Boolean BindPort(ref Socket sck, ref int port, IPAddress ip, int user_port, Boolean bReUseAddress)
        {
            if(bReUseAddress)
            {
                try
                {
                    sck.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, bReUseAddress);
                }
                catch (SocketException e)
                {
                    int error = e.ErrorCode;
                    LogManager.Instance.OutDebugString(String.Format("{0} BindPort SetSocketOption failed with err : {1}", System.DateTime.Now.ToString("HH:mm:ss.fff"), error));
                }
            }
            
            Boolean create = false;
            port = -1;
            IPEndPoint localEP = new IPEndPoint(ip, user_port);
            Boolean bRes = false;
            try
            {
                sck.Bind(localEP);
                bRes = true;
            }
            catch (SocketException e)
            {
                int error = e.ErrorCode;
                LogManager.Instance.OutDebugString(String.Format("{0} BindPort Bind failed with err : {1}", System.DateTime.Now.ToString("HH:mm:ss.fff"), error));
            }

            if (bRes)
            {
                IPEndPoint pIn = (IPEndPoint)sck.LocalEndPoint;
                port = pIn.Port;
                create = true;
            }
            return create;
        }
    }
}
