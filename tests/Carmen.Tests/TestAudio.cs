using System.IO;

namespace Carmen.Tests;

/// <summary>
/// Makes real MP3 files for the tests: silent MPEG-1 layer III frames (128 kbit/s, 44.1 kHz,
/// 26.12 ms each) with ID3 tags written through TagLib.
/// </summary>
public static class TestAudio
{
    private const int FrameBytes = 417;
    public const double FrameMilliseconds = 1152 * 1000.0 / 44100;

    public static string MakeMp3(string pFile, int pMilliseconds, string pArtist = null, string pTitle = null, uint pYear = 0)
    {
        int frames = (int)(pMilliseconds / FrameMilliseconds);
        var data = new byte[frames * FrameBytes];
        for (int i = 0; i < frames; i++)
        {
            data[i * FrameBytes] = 0xFF;
            data[i * FrameBytes + 1] = 0xFB;
            data[i * FrameBytes + 2] = 0x90;
            data[i * FrameBytes + 3] = 0x64;
        }
        File.WriteAllBytes(pFile, data);
        if (pArtist != null || pTitle != null)
        {
            using (var file = TagLib.File.Create(pFile))
            {
                file.Tag.Performers = pArtist == null ? new string[0] : new[] { pArtist };
                file.Tag.Title = pTitle;
                file.Tag.Year = pYear;
                file.Save();
            }
        }
        return pFile;
    }
}
