/*
 * Holds plain data types: RadarSlip pairs an ID, open state and alarm flag with an array of
 * points, and Global keeps one static target ID.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using System.Drawing.Drawing2D;

using Newtonsoft.Json;


namespace SecureRadar
{
    public class RadarSlip
    {
        public int Id;
        public bool isOpen;
        public int alarmFlag;
        public PointF[] pointArrays;
    }

    class Global
    {
        public static int ptz_TargetID;//当前造影头锁定的目标ID
    }
}
