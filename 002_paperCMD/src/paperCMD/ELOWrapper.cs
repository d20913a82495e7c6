using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using EloOfficeSharp;

namespace paperCMD
{
    /// <summary>
    /// Files documents into the ELO archive and reads its folders and masks for the setup dialogs.
    /// </summary>
    public class ELOWrapper
    {
        private Archive m_Archive;

        /// <summary>
        /// Opens the archive; throws when there is none.
        /// </summary>
        public ELOWrapper()
        {
            m_Archive = new Archive();
        }

        /// <summary>
        /// Stores the file in the folder with the mask's keyword values; returns the document's id, or a negative number on failure.
        /// </summary>
        public int DocumentToELO(string file, int folder, int type, int mask, int user, string shortDesc, string text, List<string> values, string xDate)
        {
            try
            {
                return m_Archive.StoreDocument(folder, file, mask, type, user, shortDesc, text, values, xDate);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// The id of the folder at the path (names separated by '/', "" the archive's root folder); 0 when unknown.
        /// </summary>
        public int GetFolderIndex(string path)
        {
            return m_Archive.FindFolder(path);
        }

        public string GetPath(int id)
        {
            return m_Archive.GetPath(id);
        }

        public int[] GetChildFolders(int id)
        {
            return m_Archive.GetChildren(id);
        }

        public string GetName(int id)
        {
            return m_Archive.GetName(id);
        }

        public string[] GetMaskNames()
        {
            return m_Archive.Masks.Select(mask => mask.Name).ToArray();
        }

        public string[] GetMaskFields(int mask)
        {
            return m_Archive.Masks[mask].Fields;
        }
    }
}
