/*
 * Plays a recorded file back as if it were arriving live. StartPlayBack reads the whole file and
 * cuts it into 100-byte chunks on the calling thread. A new foreground thread then passes each
 * chunk to the given callback, reports progress through update, and sleeps sendInterval
 * milliseconds between chunks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SecureRadar.BLL.PlayBack
{
    public delegate void UpdateReceive(ulong bytes, int frames, double vel);

    public class BLL_PlayBack
    {
        /// <summary>
        /// Read on every loop pass, so a change takes effect during a running playback.
        /// </summary>
        public int sendInterval = 100;
        byte[] targetBytes = null;
        List<byte[]> targetList = new List<byte[]>();
        private AnalyseDataDelegate analyseData;
        public UpdateReceive update;
        public void StartPlayBack(string path, AnalyseDataDelegate func)
        {
            ReadTargetData(path);
            divideTargetBytes();
            analyseData = func;
            Thread thread = new Thread(TimingDataToAnalyse);
            thread.Start();
        }

        private void ReadTargetData(string path)
        {
            targetBytes = File.ReadAllBytes(path);
        }

        private void divideTargetBytes()
        {
            // A new list, so a playback still running keeps its own chunks.
            targetList = new List<byte[]>();
            // Only whole chunks are made: a 250-byte file gives chunks at offsets 0 and 100, and
            // the last 50 bytes are dropped.
            for (int i = 100; i <= targetBytes.Length; i = i + 100)
            {
                byte[] targetByte = new byte[100];
                Array.Copy(targetBytes, i - 100, targetByte, 0, 100);
                targetList.Add(targetByte);
            }

        }

        private void TimingDataToAnalyse()
        {
            // The chunks, parser and report this playback started with; a later StartPlayBack
            // changes the fields, not these.
            List<byte[]> chunks = targetList;
            AnalyseDataDelegate analyse = analyseData;
            UpdateReceive report = update;
            for (int i = 0; i < chunks.Count; i++)
            {
                analyse.Invoke(chunks[i]);
                // The chunk index goes into all three arguments. update must be set before
                // StartPlayBack, because a null report throws here after the first chunk is
                // parsed.
                report((ulong)i, i, i);
                Thread.Sleep(sendInterval);
            }
        }
    }
}
