/*
 * Holds a log file name constant and a helper that opens a file for appending, creating the file
 * first when it does not exist.
 */
using System.IO;

public class TextLogWriter
{
    public const string kSpinboardScoreLogPath = "SpinboardScore.text";

    public static void Write(string filePath, string text)
    {
    }

    private static StreamWriter getFileStreamWriter(string filePath)
    {
        if (false == File.Exists(filePath))
            return File.CreateText(filePath);

        return File.AppendText(filePath);
    }

}
