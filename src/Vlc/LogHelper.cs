/*
 * Supplies the VLC logger and fresh, empty log file paths in the vlc log folder. On first use it
 * also starts a background sweep that deletes log files whose id-based names parse to a time
 * before the age limit.
 */
using System.IO;
using System.Threading.Tasks;
using System;
using BelsaTra.Utils;
using RSLogger;

namespace CytaRo.Vlc;

class LogHelper
{
    public static IRSLogger Logger { get; }
    /// <summary>
    /// Runs once, when LogHelper is first touched. The cleanup is handed to the thread pool, so it
    /// does not hold up that first use.
    /// </summary>
    static LogHelper()
    {
        Logger = RSLogManager.GetLogger("VlcPlayer");
        Task.Run(Cleanup);
    }

    public static string GetNewLogPath()
    {
        string path = Path.Combine(FileUtils.AssureValidPath(GlobalUtils.GetLogFolder("vlc")), $"{TormeraIdGenerator.New()}.txt");
        if(File.Exists(path))
            path = FileUtils.GetFinalPath(path);
        File.WriteAllText(path, ""); // Reset the log file
        return path;
    }

    static void Cleanup()
    {
        try
        {
            OnCleanup();
        }
        catch(Exception e)
        {
            RSLogManager.DefaultLogger.ErrorExt(e, "Error cleaning VLC log files");
        }
    }

    static void OnCleanup()
    {
        // Delete log files older than 7 minutes
        var limit = DateTime.Now.AddMinutes(-7);
        foreach(var file in Directory.GetFiles(GlobalUtils.GetLogFolder("vlc"), "*.txt"))
        {
            try
            {
                // Each file name is a generated id that parses back to a time, so a file's age
                // comes from its name and not from file timestamps. An exception on one file is
                // logged, and the loop moves on to the next.
                if(TormeraIdGenerator.ParseTormeraId(Path.GetFileNameWithoutExtension(file)) < limit)
                {
                    File.Delete(file);
                    RSLogManager.DefaultLogger.Info($"Deleted log file: {file}");
                }
            }
            catch(Exception e)
            {
                RSLogManager.DefaultLogger.ErrorExt(e, file, "OnCleanup");
            }
        }
    }
}
