/*
 * Starts the program and holds, in static fields, the state its windows share: the imaging engine,
 * the loaded settings with the current batch setting, the optional ELO bridge and the main window.
 * Main hooks both paths for unhandled exceptions, points NLog at a daily file, runs Start and only
 * then builds the main window, whose handlers read Config. Start prepares the folders, loads the
 * XML settings file next to the executable or creates it, and reads the marker key images; on the
 * first start it also writes those images. The logging helpers append plain text to files in the
 * same folder as the NLog file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using de.solleNix.paperCMD;
using de.solleNix.paperCMD.HCL;
using GdPicture14;
using paperCMD;

using NLog;

internal static class AppStartup
{

    #region GlobalStuff

    /// <summary>
    /// Nine marker colour indexes, 1 to 9, set in Start.
    /// </summary>
    public static Int32[] ColorIndexes;

    /// <summary>
    /// Set in Main after Start has run; null until then.
    /// </summary>
    public static FormMainView MainView;

    public static int CurrentIndex = 0;

    /// <summary>
    /// The one imaging engine: documents are opened with it, and each marker colour's
    /// ImageProcessor is built on it.
    /// </summary>
    public static GdPictureImaging Imaging;

    /// <summary>
    /// Null until LoadProgramSettings has read the file; Start fills in defaults on the first
    /// start.
    /// </summary>
    public static ProgramSettings Config;

    /// <summary>
    /// The batch setting named by Config.CurrentSetting, or the first one when none has that name.
    /// </summary>
    public static BatchSettings BatchConfig;

    /// <summary>
    /// Made only when Config.UseELO is set; stays null if its construction throws
    /// InvalidOperationException.
    /// </summary>
    public static ELOWrapper EloBridge;

    public static List<RGBfromHCLAccelerator> AcceleratorColors;

    /// <summary>
    /// Folder of the last opened file, empty until a file is opened; the open dialog starts there.
    /// </summary>
    public static string LastFilePath;

    public static System.Resources.ResourceManager Resources;
    public static Object SyncRoot;

    /// <summary>
    /// Folder of the executable; the marker key images are read and written relative to it.
    /// </summary>
    private static string Startupdir;

    [STAThread]
    public static void Main()
    {
        // Catches exceptions that no code handles on any thread; Application.ThreadException below
        // takes those raised in window handlers.
        AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
        // an exception in a window's handler is logged; as on .NET, its dialog lets the user go on or quit
        Application.ThreadException += (sender, e) =>
        {
            // Logged through the same handler; false because the dialog below may let the process
            // go on.
            CurrentDomainOnUnhandledException(sender, new UnhandledExceptionEventArgs(e.Exception, false));
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
            {
                if (dialog.ShowDialog() == DialogResult.Abort)
                {
                    // the documents' threads would keep the process after its windows
                    Application.Exit();
                    Environment.Exit(1);
                }
            }
        };
        // One file target for all levels, named by the day of the start, so a run past midnight
        // keeps writing to the first day's file.
        var logConfig = new NLog.Config.LoggingConfiguration();
        logConfig.AddRuleForAllLevels(new NLog.Targets.FileTarget("paperCMD") { FileName = Path.Combine(GetLoggingPath(), GetLogFileName()) });
        LogManager.Configuration = logConfig;

        // Both calls must come before any window is created.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // Start must run before the window is built, because its Shown and Load handlers read
        // Config.
        Start();

        MainView = new FormMainView();
        Application.Run(MainView);
    }

    /// <summary>
    /// Sets up what the program holds: imaging, settings (defaults written at the first start), program data, marker colours.
    /// </summary>
    internal static void Start()
    {
        SyncRoot = new Object();
        Resources = new System.Resources.ResourceManager(typeof(FormMainView));
        LastFilePath = string.Empty;
        ColorIndexes = new Int32[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        Imaging = new GdPictureImaging();

        // The assembly location is used so these folders follow the executable and not the working
        // directory.
        Startupdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        // Copies the shipped images from the images folder next to the executable into the local
        // application data folder.
        PrepareProgramDataSettingsPath(Environment.SpecialFolder.LocalApplicationData, Path.Combine(Startupdir, "images"));
        // Opened documents are copied to this temp folder; it is created here so later copies can
        // rely on it.
        FileHandling.TempFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), paperCMD.Properties.Resources.CompanyFolderName, "paperCMD", "temp");
        Directory.CreateDirectory(FileHandling.TempFilePath);

        // Leaves Config null when there is no settings file, and that null marks the first start.
        LoadProgramSettings();
        var firstStart = Config == null;
        if (firstStart)
        {
            Config = new ProgramSettings();
            Config.Settings = new List<BatchSettings> { new BatchSettings("default") };
            Config.CurrentSetting = Config.Settings[0].SettingName;
            Config.Filings = new List<Filing>();
        }
        BatchConfig = Config.Settings.FirstOrDefault(s => s.SettingName == Config.CurrentSetting) ?? Config.Settings[0];

        if (Config.UseELO)
        {
            try
            {
                EloBridge = new ELOWrapper();
            }
            catch (InvalidOperationException ex)
            {
                LogException(ex);
            }
        }

        // Reads each marker colour's key image. On the first start ApplyMarkerColors then writes
        // the images and the new settings are saved, so the next start finds the file and skips
        // this branch.
        ProcessMarkerColors();
        if (firstStart)
        {
            ApplyMarkerColors();
            SaveProgramSettings();
        }
    }

    /// <summary>
    /// One log name per day: the current date as year, month and day digits, followed by .log.
    /// </summary>
    public static string GetLogFileName()
    {
        return string.Format("{0}.log", DateTime.Now.Date.ToString("yyyyMMdd"));
    }

    /// <summary>
    /// only if not present!
    /// </summary>
    private static void PrepareProgramDataSettingsPath(Environment.SpecialFolder folder, string programDataPath)
    {
        // CreateDirectory does nothing when a folder already exists, so repeating these calls on
        // every start changes nothing.
        var progamDataBasePath = Path.Combine(Environment.GetFolderPath(folder), "solleNix");
        Directory.CreateDirectory(progamDataBasePath);

        var imagePath = Path.Combine(progamDataBasePath, "images");
        Directory.CreateDirectory(imagePath);
        Directory.CreateDirectory(Path.Combine(imagePath, "HCL"));
        Directory.CreateDirectory(Path.Combine(imagePath, "rotation"));

        // Each image is copied only when its copy is missing, so a copy already there is kept as
        // it is.
        var migratedFile = Path.Combine(imagePath, "HCL", "RGBfromHCL.png");
        var sourceFile = Path.Combine(programDataPath, "RGBfromHCL.png");
        if (!File.Exists(migratedFile))
        {
            File.Copy(sourceFile, migratedFile);
        }

        migratedFile = Path.Combine(imagePath, "rotation", "0_x.gif");
        sourceFile = Path.Combine(programDataPath, "0_x.gif");
        if (!File.Exists(migratedFile))
        {
            File.Copy(sourceFile, migratedFile);
        }

        migratedFile = Path.Combine(imagePath, "rotation", "90_x.gif");
        sourceFile = Path.Combine(programDataPath, "90_x.gif");
        if (!File.Exists(migratedFile))
        {
            File.Copy(sourceFile, migratedFile);
        }

        migratedFile = Path.Combine(imagePath, "rotation", "180_x.gif");
        sourceFile = Path.Combine(programDataPath, "180_x.gif");
        if (!File.Exists(migratedFile))
        {
            File.Copy(sourceFile, migratedFile);
        }

        migratedFile = Path.Combine(imagePath, "rotation", "270_x.gif");
        sourceFile = Path.Combine(programDataPath, "270_x.gif");
        // This copy is also skipped when its source is missing.
        if (!File.Exists(migratedFile) && File.Exists(sourceFile))
        {
            File.Copy(sourceFile, migratedFile);
        }
    }

    private static void MigrateProgramDataSettingsPath(Environment.SpecialFolder folder, string programDataPath)
    {
        var keyImagePath = Path.Combine(Path.Combine(Environment.GetFolderPath(folder), "solleNix", "Images"), "RGBfromHCL.png");
        var programDataL = Path.Combine(programDataPath, "RGBfromHCL.png");
        if (!File.Exists(keyImagePath) && File.Exists(programDataL))
        {
            File.Move(programDataL, keyImagePath);
        }
    }

    /// <summary>
    /// Allgemeine Fehlerroutine
    /// </summary>
    /// <param name="ex">Fehlermeldung</param>
    public static void LogException(Exception ex)
    {
        // Writes the exception text, with its inner exceptions, through LogMessage.
        LogMessage(GetExceptionString(ex));
    }

    /// <summary>
    /// Allgemeine Fehlerroutine
    /// </summary>
    /// <param name="errText">Fehlermeldung</param>
    public static void LogMessage(string errText)
    {
        // Appends to the file named Fehlermeldung in the logging folder; unlike LogError it adds
        // no line break.
        WriteLogEntry(errText, "Fehlermeldung");
    }

    /// <summary>
    /// Allgemeine Fehlerroutine
    /// </summary>
    /// <param name="loggeditem">Fehlermeldung</param>
    public static void LogError(string loggeditem)
    {
        // Uses the same folder but another file, and each entry ends with a line break.
        WriteLogEntry(string.Concat(loggeditem, Environment.NewLine), "Fehler.log");
    }

    private static string GetLoggingPath()
    {
        // Personal is the user's documents folder; all three levels are created on every call so
        // the returned path exists.
        var loggingBasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Logging");
        Directory.CreateDirectory(loggingBasePath);

        var loggingPath = Path.Combine(loggingBasePath, "paperCMD");
        Directory.CreateDirectory(loggingPath);

        var loggingPathLogging = Path.Combine(loggingPath, "LoggingConfigure");
        Directory.CreateDirectory(loggingPathLogging);

        return loggingPathLogging;
    }

    /// <summary>
    /// Allgemeine Fehlerroutine
    /// </summary>
    /// <param name="errText">Fehlermeldung</param>
    public static void WriteLogEntry(string errText, string info)
    {
        // Appends to the file named info in the logging folder and creates that file with the
        // first entry.
        File.AppendAllText(Path.Combine(GetLoggingPath(), info), errText);
    }

    private static string GetExceptionString(Exception ex)
    {
        var sb = new StringBuilder();

        sb.Append(ex.ToString());

        // The recursion adds each inner exception's text after its outer one, down the chain until
        // InnerException is null.
        if (ex.InnerException != null)
        {
            sb.Append(GetExceptionString(ex.InnerException));
        }

        return sb.ToString();
    }

    private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        Logger logger = LogManager.GetLogger("paperCMD");

        // ExceptionObject need not be an Exception, so a fixed text is logged for anything else.
        var ex = e.ExceptionObject as Exception;
        if (ex != null)
        {
            var sb = new StringBuilder();
            sb.Append(ex.Message).Append(ex.StackTrace);
            logger.Error(sb.ToString());
        }
        else
        {
            logger.Error("exception from domain");

        }

        // Flushed because the process may end right after this handler.
        LogManager.Flush();
    }

    public static void LoadProgramSettings()
    {
        // Create an instance of the XmlSerializer specifying type.
        var serializer = new XmlSerializer(typeof(ProgramSettings));

        // The settings file lives next to the executable, not in the user's folders.
        var settingsFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "paperCMDgd.Settings.xml");
        try
        {
            var fs = new FileStream(settingsFile, FileMode.Open);
            Config = serializer.Deserialize(fs) as ProgramSettings;
            fs.Close();
        }
        catch (Exception ex)
        {
            // only a missing file is a first start: one that can't be read is left as it is, not overwritten with the defaults
            if (File.Exists(settingsFile))
            {
                LogException(ex);
                MessageBox.Show(string.Format("The settings file {0} could not be read: {1} {2}", settingsFile, ex.Message, ex.InnerException == null ? string.Empty : ex.InnerException.Message), "paperCMD", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Exit code 1; the main window is never built.
                Environment.Exit(1);
            }
        }
    }

    public static void SaveProgramSettings()
    {
        // Create an instance of the XmlSerializer specifying type.
        var serializer = new XmlSerializer(typeof(ProgramSettings));

        // FileMode.Create replaces the whole file with the current Config.
        var fs = new FileStream(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "paperCMDgd.Settings.xml"), FileMode.Create);
        serializer.Serialize(fs, Config);
        fs.Close();
    }

    /// <summary>
    /// Replaces # with a number one above the count of .png and .tif files in the folder, and
    /// counts up while that name exists. Example: with three images in the folder the first try is
    /// AccelKey4.png, then AccelKey5.png. Without a # the name comes back unchanged at once,
    /// because the loop stops when the candidate equals fileName.
    /// </summary>
    public static string FindFreeFileName(string fileName)
    {
        var directory = Path.GetDirectoryName(fileName);
        var number = 1;
        Directory.CreateDirectory(directory);

        number = Directory.GetFiles(directory).Count(file => IsImage(file));

        string candidate;
        do
        {
            number = number + 1;
            candidate = fileName.Replace("#", string.Format("{0}", number));
        }
        while (File.Exists(candidate) && candidate != fileName);

        return candidate;
    }

    /// <summary>
    /// Compares in lower case, and only .png and .tif count, not .tiff.
    /// </summary>
    private static bool IsImage(string thisfile)
    {
        thisfile = thisfile.ToLower();
        if (thisfile.EndsWith(".png"))
        {
            return true;
        }

        return thisfile.EndsWith(".tif");
    }

    public static void ApplyMarkerColors()
    {
        foreach (ColorDefinition acckey in BatchConfig.MarkerColors)
        {
            // An ID of 0 gets a free AccelKey#.png name in the images folder next to the
            // executable before its key image is written.
            if (acckey.AccelImageID == 0)
            {
                var keyFile = FindFreeFileName(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "images", "AccelKey#.png"));
                acckey.AccelImageName = Path.GetFileName(keyFile);
            }

            acckey.SetKeyImage(new ImageProcessor(Imaging), Startupdir);
        }
    }

    /// <summary>
    /// Runs on every start, after BatchConfig is chosen, and reads each marker colour's key image
    /// relative to the executable's folder.
    /// </summary>
    public static void ProcessMarkerColors()
    {
        foreach (ColorDefinition acckey in BatchConfig.MarkerColors)
        {
            acckey.GetKeyImage(new ImageProcessor(Imaging), Startupdir);
        }
    }
    #endregion
}
