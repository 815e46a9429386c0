/*
 * Exposes a shared alarm flag and the Windows kernel32 Beep call for alarm tones.
 */
using System.Runtime.InteropServices;

namespace SecureRadar
{
    public class AlarmSound
    {
        public static bool isAlarmTarget;

        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        public static extern int Beep(int dwFreq, int dwDuration);
    }
}
