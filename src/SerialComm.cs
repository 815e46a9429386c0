/*
 * Adapts a SerialPort to the CommInterface base. The port's DataReceived event copies whatever
 * bytes are waiting and passes them to ParseData, and sending writes a byte array straight to the
 * port. The constructor attaches the handler, AutoConnection clears both buffers and reattaches
 * it, and DisConnection detaches it. The overridden DataReceived does nothing, so incoming data
 * arrives only through the event handler.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace SecureRadar
{
    class SerialComm : CommInterface
    {
        uint detectTargets;
        public uint DetectTargets
        {
            get { return detectTargets; }
        }

        SerialPort port;
        public SerialComm(SerialPort port)
		{
			velocity = 0;  //从雷达返回的帧中获得
			errorFrame = 0; //从雷达返回的帧中获得
			this.port = port;
            // The handler is attached at construction, so bytes that arrive once the port is open
            // are parsed even before AutoConnection runs.
            this.port.DataReceived += new SerialDataReceivedEventHandler(RadarSerial_DataReceived);
            _lock_target = new FrameContent();
        }

        protected override void DataReceived()
        {
            
        }

        /// <summary>
        /// 串口数据接收事件
        /// </summary>
        /// <param name="sender">指定事件触发者：将sender理解为RadarSerial对象</param>
        /// <param name="e">事件参数:与事件有关的数据记录</param>
        private void RadarSerial_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            //当接受一串数据的最后一个字节在串口所需字节的个数时会触发该事件
            //缓冲区字节数
            int dataAvailable = port.BytesToRead;

            // SerialPort raises DataReceived on a worker thread, so ParseData runs off the UI
            // thread.
            if (dataAvailable > 0)
            {
                byte[] tem_data = new byte[dataAvailable];
                //将读到的数据放到data中
                dataAvailable = port.Read(tem_data, 0, dataAvailable);

                // Read may return fewer bytes than requested, so the count it returned is passed
                // on rather than the buffer length.
                ParseData(tem_data, dataAvailable);
            }
        }

        /// <summary>
		/// 自动连接
		/// </summary>
		/// <returns></returns>
		public override bool AutoConnection()
		{
			try 
			{
				// The discard calls throw when the port is closed; the catch then shows the
				// message and returns false.
				port.DiscardInBuffer();
				port.DiscardOutBuffer();
				// The constructor subscribed already: the handler is taken off first, so it runs once.
				port.DataReceived -= new SerialDataReceivedEventHandler(RadarSerial_DataReceived);
				port.DataReceived += new SerialDataReceivedEventHandler(RadarSerial_DataReceived);
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.Message, "错误");
				return false;
				
			}
			
			return true;
		}
		
		/// <summary>
		/// 断开连接  将串口断开
		/// </summary>
		public override void DisConnection()
		{
			try {
				// The handler is detached first so no parse runs while the buffers are cleared;
				// the port itself is left open.
				port.DataReceived -= new SerialDataReceivedEventHandler(RadarSerial_DataReceived);
				port.DiscardInBuffer();
				port.DiscardOutBuffer();
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.Message, "Error");
			}
		}
        
		/// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data"></param>
        protected override void _SendData(byte[] data,int size)  
        {  
            try
            {
                // Clearing the input buffer before writing drops any received bytes not yet read,
                // and write errors are ignored, so callers get no failure signal.
                port.DiscardOutBuffer();
                port.DiscardInBuffer();
                port.Write(data, 0 ,size);
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// 获取串口缓冲区中的字节数
        /// </summary>
        /// <returns>返回byte数 出错时返回0</returns>
        protected override int _GetDataSize()
        {
            int data = 0;
            try
            {
                // A failed read leaves 0, which looks the same as an empty buffer.
                data = port.BytesToRead;
            }
            catch (Exception)
            {
            }
            return data;
        }
        
    }

}
