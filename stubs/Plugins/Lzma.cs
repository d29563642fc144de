// Stand-in of the lzma plug-in (native 7-Zip decompression, which no served package gives here):
// it has no decompressor, so every archive fails with the plug-in's error result, as a missing
// or unreadable archive does.
public static class lzma
{
    public static string persitentDataPath;

    // Returns 1 on success, a negative code on failure; progress[0] counts the files written.
    public static int doDecompress7zip(string sevenZipFilePath, string exctractionPath, int[] progress, bool largeFiles, bool fullPaths, string entry, byte[] FileBuffer)
    {
        bool hasInput = (FileBuffer != null && FileBuffer.Length > 0) || System.IO.File.Exists(sevenZipFilePath);
        UnityEngine.Debug.LogWarning("lzma stand-in: no 7z decompressor here, " + sevenZipFilePath + " not extracted");
        return hasInput ? -2 : -1;
    }
}
