// Stand-in for the NativeShare plugin: prints what would be shared; the file must exist.
using System;
using System.IO;

public static class NativeShare
{
	public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
	{
		if (!File.Exists(filePath))
			throw new FileNotFoundException("Nothing to share", filePath);
		Console.WriteLine("Share (" + mimeType + ", " + filePath + "): " + body);
	}
}
