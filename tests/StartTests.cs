/*
 * Smoke tests of a freshly started Form1. Each test starts the form with App.Start, fetches
 * private controls by field name through Reflect, and checks their state inside a Ui.Run callback.
 * Paint and click handlers are called directly instead of through real input.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace SecureRadar.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsRibbonPanelsAndRadarView()
        {
            Form1 form = App.Start();
            Ui.Run(() =>
            {
                RibbonControl ribbon = Reflect.Get<RibbonControl>(form, "ribbon");
                Assert.True(ribbon.Pages.Count >= 6);
                Assert.True(Reflect.Get<DockPanel>(form, "dockPanel_Targets").Visible);
                Assert.Equal(DockVisibility.Hidden, Reflect.Get<DockPanel>(form, "dockPanel_About").Visibility);
                PictureBox view = Reflect.Get<PictureBox>(form, "pb_radar");
                RadarZone polar = Reflect.Get<RadarZone>(form, "polar");
                // The radar origin sits at half the view's width and 20 pixels above its bottom
                // edge. For a 400 by 300 view that is (200, 280).
                Assert.Equal(new Point(view.Width / 2, view.Height - 20), polar.Center);
                using (Bitmap bmp = new Bitmap(view.Width, view.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // Painting into an off-screen bitmap lets the test read pixels back
                        // without the form being shown on screen.
                        Reflect.Call(form, "pb_radar_Paint", view, new PaintEventArgs(g, view.ClientRectangle));
                    }
                    // The radar centre is drawn in red over the view's dark background.
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(polar.Center.X, polar.Center.Y).ToArgb());
                }
            });
        }

        [Fact]
        public void AboutPanelOpensAndCloses()
        {
            Form1 form = App.Start();
            Ui.Run(() =>
            {
                DockPanel about = Reflect.Get<DockPanel>(form, "dockPanel_About");
                // Opening About disables its ribbon item, and closing the panel enables it again,
                // so the item stays disabled only while the panel is shown.
                Reflect.Handler(form, "barButtonItem28_ItemClick");
                Assert.True(about.Visible);
                Assert.False(Reflect.Get<DevExpress.XtraBars.BarItem>(form, "barButtonItem28").Enabled);
                about.Close();
                Assert.Equal(DockVisibility.Hidden, about.Visibility);
                Assert.True(Reflect.Get<DevExpress.XtraBars.BarItem>(form, "barButtonItem28").Enabled);
            });
        }
    }
}
