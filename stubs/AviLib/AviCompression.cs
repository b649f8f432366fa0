// Stand-in for AviLib's codec choice; the AviWriter of this folder writes every choice uncompressed.
namespace AviLib
{
    public enum AviCompression
    {
        None = 0,
        Indeo5 = 1,
        HuffYUV = 2
    }
}
