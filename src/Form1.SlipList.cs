/*
 * Adds to the main form a static list of RadarSlip records, shared by every Form1 instance, plus
 * two delegate signatures: one taking a control and object, one a list of AlarmZone.
 */
namespace SecureRadar
{
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraGrid;
    using Newtonsoft.Json;
    using System.Windows.Forms;

    public partial class Form1 : RibbonForm
    {
        private static System.Collections.Generic.List<RadarSlip> slipList = new System.Collections.Generic.List<RadarSlip>();
        public delegate void UpdateGrid(System.Windows.Forms.Control ct, object obj);
        private delegate void UpdateSlip(System.Collections.Generic.IList<AlarmZone> list);
    }
}
