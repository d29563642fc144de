// Stand-in of the NativeShare plug-in (the phone's share sheet, a device this machine lacks):
// it says what would be shared.
public static class NativeShare
{
    public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
    {
        UnityEngine.Debug.Log("Share: " + subject + " " + body + " " + url);
    }
}
