/* Stand-in for the Windows kernel32 Beep (no speaker here): AlarmSound.Beep reaches it through a
   Mono dllmap; it writes the tone to stderr and waits for its duration. */
#include <stdio.h>
#include <unistd.h>

int Beep(int dwFreq, int dwDuration)
{
    fprintf(stderr, "Beep %d Hz %d ms\n", dwFreq, dwDuration);
    if (dwDuration > 0)
    {
        usleep((useconds_t)dwDuration * 1000);
    }
    return 1;
}
