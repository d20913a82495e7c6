namespace paperCMD
{
  using System.Collections.Generic;
  using de.solleNix.paperCMD;
  using EloOfficeSharp;
  using GdPicture14;
  /// <summary>
  /// Ein einzelnes Dokument, das beim Trennen eines gescannten Stapels entsteht.
  /// </summary>
  public class SplittedDocument
  {
    /// <summary>
    /// Zähler für die aktuelle Dokumentennummer.
    /// </summary>
    public int DocumentNumber = 0;

    /// <summary>
    /// Die Datei (<see cref="paperCMD.FileHandling"/>) des Dokuments.
    /// </summary>
    public FileHandling File;

    /// <summary>
    /// Das Ergebnis (<see cref="de.solleNix.paperCMD.PageResult"/>) des Dokuments (Separator-Code, Pagecount).
    /// </summary>
    public PageResult Result;
    /// <summary>
    /// Liste der Dateinamen der gescannten Seiten (z.B. "00000001").
    /// </summary>
    public List<string> Filenames = new List<string>();
    /// <summary>
    /// Diese Liste <see cref="ELOSetting"/> überprüft, ob, für eine Seite in einem Dokument ELO-Regeln passen und die benötigten Informationen bandhaben.
    /// </summary>
    public List<ELOSetting> ELOSettings = new List<ELOSetting>();

    /// <summary>
    /// Liste von von Profifile-Einstellungen <see cref="ProFileSetting"/>, die beim Trennen von  Dokument ggf. den Regeln passen und Informationen enthalten.
    /// </summary>
    public List<ProFileSetting> proFileSettings = new List<ProFileSetting>();



  }
}
