// Stand-in for the ELO archive that EloOfficeSharp connects to: a plain archive kept in a local folder tree.
// Its root folder is named by the environment variable PAPERCMD_ELO_ARCHIVE; every folder below it is an
// archive folder. Beside the folders, archive.txt keeps the ids ("F id path" a folder, "D id path" a document;
// the root is folder 1, new folders get their id when the archive is opened) and masks.txt holds one mask a
// line: its name, then its keyword fields, separated by ';'. A stored document is its file copied into its
// folder under its id, with "<id>.index.txt" beside it holding its index values and its text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EloOfficeSharp
{
	public class Mask
	{
		public string Name;
		public string[] Fields;
	}

	public class Archive
	{
		public const string RootVariable = "PAPERCMD_ELO_ARCHIVE";
		public const int RootId = 1;

		private string m_Root;
		private Dictionary<int, string> m_Folders = new Dictionary<int, string>();
		private int m_NextId = RootId + 1;

		/// <summary>
		/// Opens the archive named by PAPERCMD_ELO_ARCHIVE (created when missing) and gives new folders their ids.
		/// </summary>
		public Archive()
		{
			m_Root = Environment.GetEnvironmentVariable(RootVariable);
			if (string.IsNullOrEmpty(m_Root))
			{
				throw new InvalidOperationException("No ELO archive: " + RootVariable + " is not set.");
			}
			Directory.CreateDirectory(m_Root);
			if (!File.Exists(MasksFile))
			{
				File.WriteAllText(MasksFile, "Free entry" + Environment.NewLine);
			}
			m_Folders[RootId] = "";
			if (File.Exists(IndexFile))
			{
				foreach (string line in File.ReadAllLines(IndexFile))
				{
					string[] parts = line.Split(new char[] { ' ' }, 3);
					int id = int.Parse(parts[1]);
					if (parts[0] == "F")
					{
						m_Folders[id] = parts[2];
					}
					m_NextId = Math.Max(m_NextId, id + 1);
				}
			}
			foreach (string directory in Directory.GetDirectories(m_Root, "*", SearchOption.AllDirectories).OrderBy(d => d))
			{
				string path = directory.Substring(m_Root.Length).Replace('\\', '/').Trim('/');
				if (!m_Folders.ContainsValue(path))
				{
					m_Folders[m_NextId] = path;
					File.AppendAllText(IndexFile, "F " + m_NextId++ + " " + path + Environment.NewLine);
				}
			}
		}

		private string IndexFile { get { return Path.Combine(m_Root, "archive.txt"); } }

		private string MasksFile { get { return Path.Combine(m_Root, "masks.txt"); } }

		public List<Mask> Masks
		{
			get
			{
				return File.ReadAllLines(MasksFile).Where(line => line.Trim().Length > 0).Select(line => line.Split(';').Select(part => part.Trim()).ToArray())
					.Select(parts => new Mask { Name = parts[0], Fields = parts.Skip(1).ToArray() }).ToList();
			}
		}

		/// <summary>
		/// The folder's path below the root, its names separated by '/' ("" for the root); null when unknown.
		/// </summary>
		public string GetPath(int id)
		{
			string path;
			return m_Folders.TryGetValue(id, out path) ? path : null;
		}

		/// <summary>
		/// The id of the folder at the path, 0 when there is none.
		/// </summary>
		public int FindFolder(string path)
		{
			path = (path ?? "").Replace('\\', '/').Trim('/');
			return m_Folders.Where(folder => folder.Value == path).Select(folder => folder.Key).FirstOrDefault();
		}

		public string GetName(int id)
		{
			return id == RootId ? Path.GetFileName(m_Root.TrimEnd('/', '\\')) : GetPath(id).Split('/').Last();
		}

		public int[] GetChildren(int id)
		{
			string path = GetPath(id);
			return m_Folders.Where(folder => folder.Key != RootId && folder.Value.Substring(0, Math.Max(0, folder.Value.LastIndexOf('/'))) == path)
				.OrderBy(folder => folder.Value).Select(folder => folder.Key).ToArray();
		}

		/// <summary>
		/// Stores a copy of the file in the folder with its index values (one a keyword field of the mask); returns its id.
		/// </summary>
		public int StoreDocument(int folder, string file, int mask, int type, int user, string shortDesc, string text, IList<string> values, string xDate)
		{
			string path = GetPath(folder);
			List<Mask> masks = Masks;
			if (path == null || mask < 0 || mask >= masks.Count)
			{
				throw new ArgumentException(path == null ? "Unknown folder " + folder : "Unknown mask " + mask);
			}
			int id = m_NextId++;
			string target = Path.Combine(Path.Combine(m_Root, path), id + Path.GetExtension(file));
			File.Copy(file, target);
			List<string> index = new List<string>();
			index.Add("ShortDesc: " + shortDesc);
			index.Add("Mask: " + masks[mask].Name);
			index.Add("Type: " + type);
			index.Add("User: " + user);
			index.Add("XDate: " + xDate);
			for (int i = 0; i < masks[mask].Fields.Length && values != null && i < values.Count; i++)
			{
				index.Add(masks[mask].Fields[i] + ": " + values[i]);
			}
			File.WriteAllText(Path.ChangeExtension(target, ".index.txt"), string.Join(Environment.NewLine, index.Select(line => line.Replace("\r\n", " "))) + Environment.NewLine + Environment.NewLine + text);
			File.AppendAllText(IndexFile, "D " + id + " " + (path.Length == 0 ? "" : path + "/") + Path.GetFileName(target) + Environment.NewLine);
			return id;
		}
	}
}
