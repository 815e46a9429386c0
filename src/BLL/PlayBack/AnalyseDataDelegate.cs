/*
 * Declares the callback type that playback uses to hand over each byte chunk.
 */
namespace SecureRadar.BLL.PlayBack
{
    public delegate void AnalyseDataDelegate(byte[] data);
}
