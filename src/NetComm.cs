/*
 * Carries frames over UDP to one device address and port: DataReceived blocks on the socket in an
 * endless loop and hands each datagram from that address to ParseData, while _SendData and
 * _GetDataSize send and query through the same UdpClient. AutoConnection and DisConnection wrap
 * StartAcq and StopAcq.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SecureRadar
{
    class NetComm : CommInterface
    {
        UdpClient udpPort;
        string ip;
        int netPort;

        public NetComm(UdpClient udp, string ip, int port)
        {
            udpPort = udp;
            this.ip = ip;
            this.netPort = port;
            _lock_target = new FrameContent();
        }
        protected override void DataReceived()
        {
            byte[] inputBytes = new byte[FRAMEMAXLEN];
            // Receive overwrites remote with each sender's endpoint, so the address is checked per
            // datagram and other senders are dropped.
            IPEndPoint remote = new IPEndPoint(IPAddress.Parse(this.ip), this.netPort);
            while (true)
            {
                // Any receive or parse error is swallowed and the loop goes on; the loop has no
                // exit.
                try
                {
                    byte[] buffer = udpPort.Receive(ref remote);
                    if (remote.Address.ToString() == this.ip)
                    {
                        ParseData(buffer, buffer.Length);
                    }
                    continue;
                }
                catch (Exception)
                {
                }
            }
        }
        public override void DisConnection()
        {
            try
            {
                this.StopAcq();
                this.CloseDataFile();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "错误");
            }
        }
        public override bool AutoConnection()
        {
            this.StartAcq();
            return true;
        }
        protected override void _SendData(byte[] data, int size)
        {
            try
            {
                IPEndPoint remote = new IPEndPoint(IPAddress.Parse(this.ip), this.netPort);
                this.udpPort.Send(data, size, remote);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        /// <summary>
        /// Returns the bytes waiting on the socket, or 0 if reading Available throws.
        /// </summary>
        protected override int _GetDataSize()
        {
            int num = 0;
            try
            {
                num = this.udpPort.Available;
            }
            catch (Exception)
            {
            }
            return num;
        }
    }
}
