// Stand-in for the TWAIN scanner that GdPicture14's Twain* members drive: a device with a feeder and a
// flatbed that scans the image files of the folder named by PAPERCMD_SCANNER_DIR, one file a page in name
// order. Each file is scanned once per run; the feeder is loaded while unscanned files remain. Without the
// folder there is no scanner: no source can be opened or selected. With PAPERCMD_SCANNER_FLATBED=1 it is a
// flatbed-only scanner: no feeder, one page (the next file) a scan.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GdPicture14
{
	public partial class GdPictureImaging
	{
		public const string ScannerFolderVariable = "PAPERCMD_SCANNER_DIR";
		public const string ScannerFlatbedVariable = "PAPERCMD_SCANNER_FLATBED";
		public const string ScannerSourceName = "paperCMD folder scanner";

		private static readonly object s_Twain = new object();
		private static readonly HashSet<string> s_Scanned = new HashSet<string>(StringComparer.Ordinal);
		private static TwainStatus s_TwainState = TwainStatus.TWAIN_PRESESSION;
		private static TwainResultCode s_ResultCode;
		private static TwainConditionCode s_ConditionCode;
		private static bool s_FeederEnabled = true, s_Duplex;
		private static string s_TwainLog;

		private static string ScannerFolder()
		{
			string folder = Environment.GetEnvironmentVariable(ScannerFolderVariable);
			return !string.IsNullOrEmpty(folder) && Directory.Exists(folder) ? Path.GetFullPath(folder) : null;
		}

		private static bool FlatbedOnly()
		{
			return Environment.GetEnvironmentVariable(ScannerFlatbedVariable) == "1";
		}

		/// <summary>The pages still in the feeder: the folder's files not scanned yet, in name order.</summary>
		private static List<string> Unscanned()
		{
			string folder = ScannerFolder();
			if (folder == null)
				return new List<string>();
			return Directory.GetFiles(folder).Where(file => !s_Scanned.Contains(file)).OrderBy(file => file, StringComparer.Ordinal).ToList();
		}

		private static bool Twain(TwainStatus state, bool success)
		{
			if (success && s_TwainState != state)
				TwainLog("state " + state);
			if (success)
				s_TwainState = state;
			s_ResultCode = success ? TwainResultCode.TWRC_SUCCESS : TwainResultCode.TWRC_FAILURE;
			s_ConditionCode = success ? TwainConditionCode.TWCC_SUCCESS : TwainConditionCode.TWCC_NODS;
			return success;
		}

		private static void TwainLog(string line)
		{
			if (s_TwainLog != null)
				File.AppendAllText(s_TwainLog, DateTime.Now.ToString("s") + " " + line + Environment.NewLine);
		}

		public bool TwainLogStart(string LogFile)
		{
			lock (s_Twain)
				s_TwainLog = LogFile;
			TwainLog("log started");
			return true;
		}

		public void TwainSetErrorMessage(bool ShowErrors)
		{
			TwainLog("error messages: " + ShowErrors);
		}

		public TwainStatus TwainGetState()
		{
			return s_TwainState;
		}

		public TwainResultCode TwainGetLastResultCode()
		{
			return s_ResultCode;
		}

		public TwainConditionCode TwainGetLastConditionCode()
		{
			return s_ConditionCode;
		}

		public bool TwainOpenSourceManager(IntPtr HwndParent)
		{
			lock (s_Twain)
				return Twain(s_TwainState > TwainStatus.TWAIN_SM_OPEN ? s_TwainState : TwainStatus.TWAIN_SM_OPEN, true);
		}

		public bool TwainCloseSourceManager(IntPtr HwndParent)
		{
			lock (s_Twain)
				return Twain(TwainStatus.TWAIN_SM_LOADED, s_TwainState <= TwainStatus.TWAIN_SM_OPEN);
		}

		public bool TwainUnloadSourceManager(IntPtr HwndParent)
		{
			lock (s_Twain)
				return Twain(TwainStatus.TWAIN_PRESESSION, s_TwainState <= TwainStatus.TWAIN_SM_LOADED);
		}

		/// <summary>Opens the folder scanner, by its name or, with an empty name, as the default source.</summary>
		public bool TwainOpenSource(IntPtr HwndParent, string SourceName)
		{
			lock (s_Twain)
				return Twain(TwainStatus.TWAIN_SOURCE_OPEN, ScannerFolder() != null && (string.IsNullOrEmpty(SourceName) || SourceName == ScannerSourceName));
		}

		/// <summary>The source selection: the folder scanner is the only source; it is opened when it is there.</summary>
		public bool TwainSelectSource(IntPtr HwndParent)
		{
			return TwainOpenSource(HwndParent, ScannerSourceName);
		}

		public bool TwainCloseSource()
		{
			lock (s_Twain)
				return Twain(TwainStatus.TWAIN_SM_OPEN, s_TwainState == TwainStatus.TWAIN_SOURCE_OPEN);
		}

		public string TwainGetDefaultSourceName(IntPtr HwndParent)
		{
			return ScannerFolder() != null ? ScannerSourceName : "";
		}

		/// <summary>The setup dialog of the source: this scanner has nothing to set; it answers whether the source is open.</summary>
		public bool TwainShowSetupDialogSource(IntPtr HwndParent)
		{
			return s_TwainState == TwainStatus.TWAIN_SOURCE_OPEN;
		}

		public void TwainSetHideUI(bool Hide)
		{
			TwainLog("hide user interface: " + Hide);
		}

		public void TwainSetIndicators(bool ShowIndicators)
		{
			TwainLog("progress indicators: " + ShowIndicators);
		}

		public void TwainSetAutoFeed(bool AutoFeed)
		{
			TwainLog("automatic feed: " + AutoFeed);
		}

		public void TwainSetAutoScan(bool AutoScan)
		{
			TwainLog("automatic scan: " + AutoScan);
		}

		public bool TwainHasFeeder()
		{
			return s_TwainState == TwainStatus.TWAIN_SOURCE_OPEN && !FlatbedOnly();
		}

		public bool TwainHasFlatBed()
		{
			return s_TwainState == TwainStatus.TWAIN_SOURCE_OPEN;
		}

		public bool TwainIsFeederEnabled()
		{
			return s_FeederEnabled && !FlatbedOnly();
		}

		public bool TwainIsFeederSelected()
		{
			return TwainIsFeederEnabled();
		}

		public bool TwainEnableFeeder(bool Enable)
		{
			s_FeederEnabled = Enable;
			return true;
		}

		public bool TwainIsFeederLoaded()
		{
			lock (s_Twain)
				return !FlatbedOnly() && Unscanned().Count > 0;
		}

		public bool TwainIsDuplexEnabled()
		{
			return s_Duplex;
		}

		/// <summary>Duplex: the back of a page is the next file, so each file stays one page either way.</summary>
		public bool TwainEnableDuplex(bool Enable)
		{
			s_Duplex = Enable;
			return true;
		}

		/// <summary>Scans the next page into a new image. The source closes after the last page of the feeder, and
		/// after each page from the flatbed (feeder off); with the source closed nothing is scanned (0).</summary>
		public int TwainAcquireToGdPictureImage(IntPtr HwndParent)
		{
			lock (s_Twain)
			{
				List<string> pages = Unscanned();
				if (s_TwainState != TwainStatus.TWAIN_SOURCE_OPEN || pages.Count == 0)
				{
					Twain(TwainStatus.TWAIN_SM_OPEN, s_TwainState == TwainStatus.TWAIN_SOURCE_OPEN);
					m_Stat = GdPictureStatus.GenericError;
					return 0;
				}
				s_Scanned.Add(pages[0]);
				TwainLog("scanned " + pages[0]);
				if (!TwainIsFeederEnabled() || pages.Count == 1)
					Twain(TwainStatus.TWAIN_SM_OPEN, true);
				int id = CreateGdPictureImageFromFile(pages[0]);
				if (id != 0)
				{
					Picture picture = Get(id);
					foreach (Page extra in picture.Pages.Skip(1))
						extra.Bitmap.Dispose();
					picture.Pages.RemoveRange(1, picture.Pages.Count - 1);
					picture.File = null;
				}
				return id;
			}
		}
	}
}
