/*
 * Feeds a given byte buffer straight to the base class's ParseData with its full length, and
 * DataAnalyse has the AnalyseDataDelegate signature. The connection, send and size overrides do
 * nothing, returning false and 0 where a value is needed.
 */
using SecureRadar.BLL;

namespace SecureRadar.BLL.PlayBack
{
    class PureComm : CommInterface
    {

        public void DataAnalyse(byte[] data)
        {
            ParseData(data, data.Length);
        }

        protected override void DataReceived()
        {
        }

        public override void DisConnection()
        {
        }

        public override bool AutoConnection()
        {
            return false;
        }

        protected override void _SendData(byte[] data, int size)
        {
        }

        protected override int _GetDataSize()
        {
            return 0;
        }
    }
}
