using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace paperCMD
{
	/// <summary>
	/// Contains the information for Archiving or Faxing a document.
	/// </summary>
	public class Filing
	{
		public FilingType Type;
		/// <summary>
		/// The name of the filing.
		/// </summary>
		public string FilingName = "";

		public string RecipientAdress;
		public string TargetFolder;
		public ELOSetting ELOSetting;
		public ProFileSetting ProFileSetting;
		public int Resolution;
		public FileType FileFormat;
		public FileSubType FileCompression;
		public int BitsPerPixel;
		public bool SignDocuments;
		public bool TopDown;
		public bool FulltextOCR;
		public int Threshold = 170;
		public de.solleNix.paperCMD.OCRLanguage OcrLanguage;

		/// <summary>
		/// Folder is the default type; the other constructors chain here and then overwrite Type.
		/// </summary>
		public Filing()
		{
			Type = FilingType.Folder;
		}
		/// <summary>
		/// Creates empty filing instance of known type.
		/// </summary>
		/// <param name="Type">The filing type.</param>
		public Filing(FilingType Type)
			: this()
		{
			this.Type = Type;
		}
		/// <summary>
		/// Instanciates a creates a new handling targeted to a file.
		/// </summary>
		/// <param name="Type">The filing type.</param>
		/// <param name="destination">If the filing type is Archive, destination is interpreted as 
		/// the target folder, if it is Email it is interpreted as recipient address.</param>
		public Filing(FilingType Type, string destination)
			: this(Type)
		{
			// Destination is only stored for Folder and Email; other types ignore it.
			if (Type == FilingType.Folder)
			{
				TargetFolder = destination;
			}

			if (Type == FilingType.Email)
			{
				RecipientAdress = destination;
			}
		}
		/// <summary>
		/// Instanciates a creates a new handling targeted to a file.
		/// </summary>
		/// <param name="Type">The filing type.</param>
		/// <param name="destination">If the filing type is Archive, destination is interpreted as 
		/// the target folder, if it is Email it is interpreted as recipient address.</param>
		/// <param name="name">The specific filing name.</param>
		public Filing(FilingType Type, string destination, string name)
			: this(Type, destination)
		{
			FilingName = name;
		}

		/// <summary>
		/// Instanciates a new filing to ELO archive.
		/// </summary>
		/// <param name="es">The ELOSetting <see cref="ELOSetting"/> instance.</param>
		public Filing(ELOSetting es)
			: this(FilingType.ELO)
		{
			ELOSetting = es;
		}
		public Filing(ELOSetting es, string name)
			: this(es)
		{
			FilingName = name;
		}

		/// <summary>
		/// Chains through the ProFileSetting constructor, so Type is ProFile.
		/// </summary>
		public Filing(ProFileSetting ps, string name)
			: this(ps)
		{
			FilingName = name;
		}

		public Filing(ProFileSetting ps)
			: this(FilingType.ProFile)
		{
			ProFileSetting = ps;
		}
		/// <summary>
		/// Sending is not done by the filing itself.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <returns>Always false.</returns>
		public bool SendDocument(FileHandling file)
		{
			// Always returns false, whatever file is passed.
			return false;
		}
		internal bool IsRecipientMode()
		{
			return (this.Type == FilingType.Email);
		}
		internal bool IsFolderMode()
		{
			return (this.Type == FilingType.Folder);
		}
		internal bool IsEloMode()
		{
			return (this.Type == FilingType.ELO);
		}
		internal bool IsProFileMode()
		{
			return (this.Type == FilingType.ProFile);
		}

		/// <summary>
		/// Empty for ELO and ProFile filings. For Folder it returns the resolved path, not the raw
		/// TargetFolder.
		/// </summary>
		public string DestinationString
		{
			get
			{
				if (IsRecipientMode() == true)
				{
					return RecipientAdress;
				}

				if (IsFolderMode() == true)
				{
					return AbsolutePath;
				}
				return "";
			}
		}
		/// <summary>
		/// A relative TargetFolder is placed under the user's Personal folder, e.g. "Scans" becomes
		/// Personal + separator + "Scans". A rooted path is returned unchanged.
		/// </summary>
		public string AbsolutePath
		{
			get
			{
				if (Path.IsPathRooted(TargetFolder) == false)
				{
					return (Environment.GetFolderPath(Environment.SpecialFolder.Personal)
						+ Path.DirectorySeparatorChar
						+ TargetFolder);
				}
				return TargetFolder;
			}
		}

		/// <summary>
		/// Named accessor for TargetFolder.
		/// </summary>
		public string Folder
		{
			get { return TargetFolder; }
			set { TargetFolder = value; }
		}
		/// <summary>
		/// Named acessor (along with Folder) for RecipientAdress.
		/// </summary>
		public string Recipient
		{
			get { return RecipientAdress; }
			set { RecipientAdress = value; }
		}
		/// <summary>
		/// Named accessor for <see cref="paperCMD.ELOSetting"/>, could be null.
		/// </summary>
		public ELOSetting ELOPath
		{
			get { return ELOSetting; }
		}
		/// <summary>
		/// Named accessor for ProFileSetting, could be null.
		/// </summary>
		public ProFileSetting ProFilePath
		{
			get { return ProFileSetting; }
		}
		/// <summary>
		/// Ordinal, case-sensitive name comparison that ignores Type, so filings of different kinds
		/// with the same name still conflict.
		/// </summary>
		internal bool NameConflictsWith(Filing f, out string reason)
		{
			reason = "";
			if (f.FilingName == FilingName)
			{
				reason = Properties.Resources.GetString73();
				return true;
			}
			return false;
		}
		/// <summary>
		/// Filings of different types never conflict. ProFile filings never report a target
		/// conflict because they fall through the ELO check below.
		/// </summary>
		internal bool TargetConflictsWith(Filing f, out string reason)
		{
			reason = "";

			if (f.Type != Type)
			{
				return false;
			}
			if (f.Type == FilingType.Email && f.RecipientAdress == RecipientAdress)
			{
				reason = Properties.Resources.GetString69();
				return true;
			}
			if (f.Type == FilingType.Folder && f.TargetFolder == TargetFolder)
			{
				reason = Properties.Resources.GetString74();
				return true;
			}
			if (f.Type != FilingType.ELO)
			{
				return false;
			}
			// For ELO, both filings must have a non-null ELOSetting. A conflict requires every
			// compared field to match.
			if (f.ELOPath.folder != ELOSetting.folder)
			{
				return false;
			}
			if (f.ELOPath.mask != ELOSetting.mask)
			{
				return false;
			}
			if (f.ELOPath.additionalText != ELOSetting.additionalText)
			{
				return false;
			}
			if (f.ELOPath.shortDesc != ELOSetting.shortDesc
				|| f.ELOPath.type != ELOSetting.type
				|| f.ELOPath.user != ELOSetting.user
				|| f.ELOPath.xDate != ELOSetting.xDate)
			{
				return false;
			}
			// Values must match in count and in order. The same entries in a different order do
			// not conflict.
			if (f.ELOPath.values.Count == ELOSetting.values.Count)
			{
				for (int i = 0; i < f.ELOPath.values.Count; i++)
				{
					if (f.ELOPath.values[i] != ELOSetting.values[i])
					{
						return false;
					}
				}
			}
			else
			{
				return false;
			}
			reason = Properties.Resources.GetString68();
			return true;
		}
		internal string GetDisplayText()
		{
			if (this.IsEloMode() == true)
			{
				// ProFile filings get no display text. Folder shows TargetFolder as entered, not
				// AbsolutePath.
				return string.Format("↻({0})", this.ELOSetting.folder);
			}
			if (this.IsRecipientMode() == true)
			{
				return string.Format("➚({0})", RecipientAdress);
			}
			if (this.IsFolderMode() == true)
			{
				return string.Format("➚({0})", TargetFolder);
			}
			return "";
		}
		internal Image GetIcon()
		{
			if (this.IsEloMode() == true)
			{
				// ELO and ProFile share one icon.
				return Properties.Resources.GetBitmap30();
			}
			if (this.IsProFileMode() == true)
			{
				return Properties.Resources.GetBitmap30();
			}

			if (this.IsRecipientMode() == true)
			{
				return Properties.Resources.GetBitmap61();
			}
			if (this.IsFolderMode() == true)
			{
				return Properties.Resources.GetBitmap108();
			}
			return null;
		}
	}
}
