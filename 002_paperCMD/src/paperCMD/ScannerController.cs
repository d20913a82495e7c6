/*
 * Wraps one shared GdPicture imaging engine to drive a TWAIN scanner: it opens a source,
 * configures feeding, and acquires images, reporting progress through three events. SetupScanner
 * first tries the remembered source and, if that fails, reloads the source manager and lets the
 * user pick one; the chosen name is then stored for the next call. ScanSinglePage calls SetupTwain
 * and SetupScanner itself, then temporarily switches off duplex and feeder so that only one image
 * is kept, and afterwards restores both settings. A native-layout memory status class sits
 * alongside.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GdPicture14;

namespace paperCMD
{
  public partial class ScannerController
  {
    /// <summary>
    /// Static, so every ScannerController instance shares one TWAIN session; SetupScanner on one
    /// instance closes whatever source another instance had open.
    /// </summary>
    private static GdPictureImaging _gdPictureImaging = GdPictureSetup.InitializeGdPicture();

    /// <summary>
    /// Starts as the constructor argument (null becomes empty) but is overwritten with the default
    /// source name after SetupScanner, so later calls retry the source that was actually opened.
    /// </summary>
    private string _twainSource;

    public int ConfiguredBitDepth { get; private set; }

    public ScannerController(string twainSource)
    {
      _twainSource = twainSource ?? "";
    }

    public bool SetupScanner(IntPtr hwnd, bool enableIndicator = false)
    {
      // Closing any open source and manager first lets repeated calls start from a known state
      // instead of failing because a source is already open.
      _gdPictureImaging.TwainCloseSource();
      _gdPictureImaging.TwainCloseSourceManager(hwnd);

      // Try to open the configured source first
      if (!_gdPictureImaging.TwainOpenSource(hwnd, _twainSource))
      {
        // The fallback path fully unloads the source manager before reopening it, so the selection
        // dialog starts fresh.
        _gdPictureImaging.TwainCloseSource();
        _gdPictureImaging.TwainCloseSourceManager(hwnd);
        _gdPictureImaging.TwainUnloadSourceManager(hwnd);

        if (!_gdPictureImaging.TwainOpenSourceManager(hwnd))
        {
          _gdPictureImaging.TwainUnloadSourceManager(hwnd);
          OnErrorOpenScanner(Properties.Resources.GetString139());
          return false;
        }

        // Let the user pick a source
        if (!_gdPictureImaging.TwainSelectSource(hwnd))
        {
          _gdPictureImaging.TwainUnloadSourceManager(hwnd);
          OnErrorOpenScanner(string.Format(Properties.Resources.GetString85(),
            _gdPictureImaging.TwainGetLastResultCode().ToString(),
            _gdPictureImaging.TwainGetLastConditionCode().ToString()));
          return false;
        }
        // The result of this open is not checked here; the state test further down decides whether
        // the source is really open.
        _gdPictureImaging.TwainOpenSource(hwnd, _gdPictureImaging.TwainGetDefaultSourceName(hwnd));
      }

      _twainSource = _gdPictureImaging.TwainGetDefaultSourceName(hwnd);
      OnOpenedScanner(_twainSource);

      // A source that is not in the open state gets one chance through its setup dialog; if it is
      // still not open, the misconfiguration event fires a second time and setup fails.
      if (TwainGetState() != TwainStatus.TWAIN_SOURCE_OPEN)
      {
        OnScannerMisconfigured(Properties.Resources.GetString83());
        if (!TwainShowSetupDialogSource(hwnd) || TwainGetState() != TwainStatus.TWAIN_SOURCE_OPEN)
        {
          OnScannerMisconfigured(Properties.Resources.GetString83());
          return false;
        }
      }

      // Hiding the driver UI lets acquisition run without the scanner's own dialog.
      _gdPictureImaging.TwainSetHideUI(true);
      // turn indicator display on/off
      _gdPictureImaging.TwainSetIndicators(enableIndicator);
      if (IsFeederSelected())
      {
        // Activates the automatic feeder
        _gdPictureImaging.TwainSetAutoFeed(true);
        // Activates continuous scanning
        _gdPictureImaging.TwainSetAutoScan(true);
      }

      return true;
    }


    public bool IsFeederSelected()
    {
      return _gdPictureImaging.TwainIsFeederSelected();
    }

    public bool IsFlatbedSelected()
    {
      // Derived only from the feeder flag, so a device with neither feeder nor flatbed still
      // reports flatbed.
      return IsFeederSelected() == false;
    }

    public bool TwainHasFlatBed()
    {
      return _gdPictureImaging.TwainHasFlatBed();
    }

    public bool IsFeederLoaded()
    {
      return _gdPictureImaging.TwainIsFeederLoaded();
    }

    /// <summary>
    /// Logging starts only when the flag is set and the path is non-empty; library error popups are
    /// turned off, so failures surface through return values and events.
    /// </summary>
    public void SetupTwain(bool generateLog, string logFilePath)
    {
      if (generateLog && !string.IsNullOrEmpty(logFilePath))
        _gdPictureImaging.TwainLogStart(logFilePath);
      _gdPictureImaging.TwainSetErrorMessage(false);
    }

    public TwainStatus TwainGetState()
    {
      return _gdPictureImaging.TwainGetState();
    }

    /// <summary>
    /// Returns a GdPicture image id; ScanSinglePage treats 0 as "no more images".
    /// </summary>
    public int TwainAcquireToGdPictureImage(IntPtr hwnd)
    {
      return _gdPictureImaging.TwainAcquireToGdPictureImage(hwnd);
    }

    /// <summary>
    /// The native image is released once it has been converted, so the caller owns only the
    /// returned Bitmap.
    /// </summary>
    public Bitmap TwainAcquireBitmap(IntPtr hwnd)
    {
      int imageId = TwainAcquireToGdPictureImage(hwnd);
      Bitmap img = _gdPictureImaging.GetBitmapFromGdPictureImage(imageId);
      _gdPictureImaging.ReleaseGdPictureImage(imageId);
      return img;
    }

    public bool TwainCloseSource()
    {
      return _gdPictureImaging.TwainCloseSource();
    }

    public bool TwainUnloadSourceManager(IntPtr hwnd)
    {
      return _gdPictureImaging.TwainUnloadSourceManager(hwnd);
    }

    public bool TwainCloseSourceManager(IntPtr hwnd)
    {
      return _gdPictureImaging.TwainCloseSourceManager(hwnd);
    }

    public bool TwainShowSetupDialogSource(IntPtr hwnd)
    {
      return _gdPictureImaging.TwainShowSetupDialogSource(hwnd);
    }

    /// <summary>
    /// Returns the id of the first acquired image, or 0 if scanner setup failed; the caller must
    /// release a non-zero id.
    /// </summary>
    public int ScanSinglePage()
    {
      int imgScanned = 0;
      SetupTwain(false, null);
      if (!SetupScanner(IntPtr.Zero, false))
        return 0;

      // Duplex is remembered and switched off so that the back side does not count as a page.
      bool duplexWasEnabled = _gdPictureImaging.TwainIsDuplexEnabled();
      if (duplexWasEnabled)
        _gdPictureImaging.TwainEnableDuplex(false);

      bool usingAutoFeeder = false;
      bool feederWasEnabled = false;
      bool showRetryDialog = false;
      // With a feeder present it is disabled to take a single sheet; without one, the user may
      // open the source setup, and that choice triggers a second prompt after scanning.
      if (_gdPictureImaging.TwainHasFeeder())
      {
        usingAutoFeeder = true;
        feederWasEnabled = _gdPictureImaging.TwainIsFeederEnabled();
        if (feederWasEnabled)
          _gdPictureImaging.TwainEnableFeeder(false);
      }
      else if (MessageBox.Show(Properties.Resources.GetString8(), Properties.Resources.GetString9(), MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        _gdPictureImaging.TwainShowSetupDialogSource(IntPtr.Zero);
        showRetryDialog = true;
      }

      imgScanned = TwainAcquireToGdPictureImage(IntPtr.Zero);
      int extraImage;
      // Drains any further pending images and releases them: if the source delivers three images,
      // the first is returned and the other two are freed.
      while ((extraImage = TwainAcquireToGdPictureImage(IntPtr.Zero)) != 0)
      {
        _gdPictureImaging.ReleaseGdPictureImage(extraImage);
      }

      // Duplex is switched off unconditionally and then switched back on only if it was on before.
      _gdPictureImaging.TwainEnableDuplex(false);
      if (usingAutoFeeder && feederWasEnabled)
        _gdPictureImaging.TwainEnableFeeder(feederWasEnabled);
      if (duplexWasEnabled)
        _gdPictureImaging.TwainEnableDuplex(true);

      // After the user has changed settings for this scan, they are offered to reopen the scanner
      // with indicators on and adjust the setup again.
      if (showRetryDialog && MessageBox.Show(Properties.Resources.GetString10(), Properties.Resources.GetString9(), MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        SetupScanner(IntPtr.Zero, true);
        _gdPictureImaging.TwainShowSetupDialogSource(IntPtr.Zero);
      }

      return imgScanned;
    }
    /// <summary>
    /// Event-queue for all listeners interested in OpenedScannerEvent events.
    /// </summary>
    public event EventHandler<OpenedScannerEventArgs> ScannerOpened;

    /// <summary>
    /// Copying the delegate to a local first means a handler removed between the null check and the
    /// call cannot cause a null invocation; the two other raisers follow the same pattern.
    /// </summary>
    void OnOpenedScanner(string message)
    {
      EventHandler<OpenedScannerEventArgs> openedScanner = ScannerOpened;
      if (openedScanner != null)
        openedScanner(this, new OpenedScannerEventArgs(message));
    }

    /// <summary>
    /// Event-queue for all listeners interested in ErrorOpenScannerEvent events.
    /// </summary>
    public event EventHandler<ErrorOpenScannerEventArgs> ErrorOpenScanner;

    void OnErrorOpenScanner(string message)
    {
      EventHandler <ErrorOpenScannerEventArgs> errorOpenScanner = ErrorOpenScanner;
      if (errorOpenScanner != null)
        errorOpenScanner(this, new ErrorOpenScannerEventArgs(message));
    }

    /// <summary>
    /// Event-queue for all listeners interested in WrongConfigureScannerEvent events.
    /// </summary>
    public event EventHandler<WrongConfigureScannerEventArgs> ScannerMisconfigured;

    void OnScannerMisconfigured(string message)
    {
      EventHandler<WrongConfigureScannerEventArgs> handler = ScannerMisconfigured;
      if (handler != null)
        handler(this, new WrongConfigureScannerEventArgs(message));
    }
  }
}

/// <summary>
/// Sequential layout keeps the fields in declaration order so the class can be marshaled to a
/// native memory-status structure.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
internal class MemoryStatus
{
  public uint Length;
  public uint MemoryLoad;
  public ulong TotalPhysical;
  public ulong AvailablePhysical;
  public ulong TotalPageFile;
  public ulong AvailablePageFile;
  public ulong TotalVirtual;
  public ulong AvailableVirtual;
  public ulong AvailableExtendedVirtual;

  public MemoryStatus()
  {
    // The size comes from the marshaled layout: two uints (8 bytes) plus seven ulongs (56 bytes)
    // give 64.
    Length = (uint)Marshal.SizeOf(typeof(MemoryStatus));
  }
}
