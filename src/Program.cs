/*
 * At startup, restores the saved UI culture and authority level, builds the main form behind a
 * splash screen, then runs the message loop.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using SecureRadar.BLL.Authority;

namespace SecureRadar
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The saved culture picks Form1's captions (Form1.resx, Form1.en.resx, Form1.uk.resx).
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.language);
            // The saved authority string must name a PermissionLevel member; otherwise Enum.Parse
            // throws and no window opens.
            BLL_authority.SetAuthority((PermissionLevel)Enum.Parse(typeof(PermissionLevel), Properties.Settings.Default.authority));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The splash is shown only while Form1's constructor runs, and it closes before
            // Application.Run shows the form.
            SplashScreenManager.ShowForm(typeof(SplashScreen1));
            Form1 form = new Form1();
            SplashScreenManager.CloseForm();
            Application.Run(form);
        }
    }
}
