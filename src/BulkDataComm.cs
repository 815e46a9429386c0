using SecureRadar;
using SecureRadar.BLL.PlayBack;

namespace MultiLaneVelocity
{
    /// <summary>
    /// A PureComm for replaying recorded data with CFAR points:
    /// type 5 frames and the CFAR part of type 37/38 frames fill Cfar_aTarget (slot = point number - 1).
    /// </summary>
    class BulkDataComm : PureComm
    {
        public Target[] Cfar_aTarget;
        public event UpdateData CFAR_UpdateDataEvent;
        private Target[] pool = new Target[1024];

        public void DataAnalyse_new(byte[] data)
        {
            ParseData(data, data.Length);
        }

        protected override void OnFrame(byte[] frame, byte type)
        {
            base.OnFrame(frame, type);
            int[] mask;
            if (type == 5)
            {
                UpdateCfar(Analyse_05_CFAR(frame, 0, frame.Length - 1));
            }
            else if (type == 37 || type == 38)
            {
                UpdateCfar(Analyse_37_38_cfarTargets(frame, 0, frame.Length - 1, out mask));
            }
        }

        /// <summary>
        /// Only the points of the latest frame stand in Cfar_aTarget; the other slots are null, since
        /// RadarZone draws every CFAR slot that is set. Slot objects are kept in a pool for reuse.
        /// </summary>
        private void UpdateCfar(FrameContent[] points)
        {
            for (int i = 0; i < Cfar_aTarget.Length; i++)
            {
                Cfar_aTarget[i] = null;
            }
            foreach (FrameContent fc in points)
            {
                int i = fc.number - 1;
                if (i >= 0 && i < Cfar_aTarget.Length)
                {
                    if (pool[i] == null)
                    {
                        pool[i] = new Target(ATarget[0].polar);
                        pool[i].IsCFar = true;
                    }
                    pool[i].Number = fc.number;
                    pool[i].ClearTrack();
                    pool[i].AddPos(fc.y, fc.x);
                    Cfar_aTarget[i] = pool[i];
                }
            }
            CFAR_UpdateDataEvent?.Invoke(points);
        }
    }
}
