/*
 * Page moves between documents, renames and folder moves, which all go through Commit, plus
 * read-only document properties, the ELO and ProFile target paths shown as preview names, and
 * unique temp-file names.
 */
using System;
using System.IO;

namespace paperCMD
{
    public partial class FileHandling
    {
        public int MoveImagesFromFile(FileHandling FromFile, int StartPageNumber, int AddAfter, int NumberOfImages = 1)
        {
            // Every page is queued at the same AddAfter position, stored and visible; pages whose
            // image ID is not positive are skipped, yet DeletePages below still removes the whole
            // range from the source.
            for (int i = StartPageNumber; i < StartPageNumber + NumberOfImages; i++)
            {
                var imageId = FromFile.GetPageImageID(i);

                if (imageId > 0)
                {
                    AddImages(new int[] { imageId }, true, AddAfter, true, false);
                }
            }

            FromFile.DeletePages(StartPageNumber, NumberOfImages);

            return 0;
        }

        public int MoveToFolder(string NewFolder)
        {
            // The move keeps the current base name and extension; Commit makes the path rooted and
            // free of clashes only when no ProFile setting is given, and sets the document up for
            // filing without copying anything.
            Commit(Path.Combine(NewFolder, m_Name + m_Extension), null, null);
            return 0;
        }

        public int PageCount { get { return m_PageCount; } }
        public string Name { get { return m_Name + m_Extension; } set { m_Name = value; } }
        public string Directory { get { return m_Directory; } }
        public int ImageID { get { return m_MultiPageImageID; } }
        public FileType Type { get { return m_Type; } }
        public FileSubType SubType { get { return m_SubType; } }

        public string ProFilePath
        {
            get
            {
                // Each field with a value adds its name, or its url when the name is empty,
                // followed by the value in brackets; fields ("Client","","42") and ("","u","x")
                // give "Client[42]u[x]".
                if (m_ProFileSetting == null) return "";
                string path = "";
                if (m_ProFileSetting.fields != null)
                {
                    foreach (var @field in m_ProFileSetting.fields)
                    {
                        if (@field.value != "")
                        {
                            if ("" != @field.name)
                                path = path + @field.name;
                            else
                                path = path + @field.url;
                            path = string.Concat(path, "[", @field.value, "]");
                        }
                    }
                }
                return path;
            }
        }
        public string ELOPath
        {
            get
            {
                if (m_ELOSetting == null) return "";
                // The ELO folder path from the bridge is joined with the short description by a
                // slash.
                return string.Concat(AppStartup.EloBridge.GetPath(m_ELOSetting.folder), "/", m_ELOSetting.shortDesc);
            }
        }
        public string Extension { get { return m_Extension; } }

        public int Rename(string NewDocName)
        {
            // Only directory and base name come from NewDocName; the document's own extension is
            // always kept, so "x.pdf" for a TIFF becomes "x.tif" or whatever m_Extension holds.
            Commit(Path.Combine(Path.GetDirectoryName(NewDocName), Path.GetFileNameWithoutExtension(NewDocName) + m_Extension), null, null);
            return 0;
        }

        public static string GetTempFileName()
        {
            return GetTempFileName(".pdf");
        }

        public static string GetTempFileName(string extension)
        {
            // A new GUID per call makes names collide practically never; with 36 characters plus
            // extension, the 64-character allowance of TempFilePath leaves room for them.
            var tempPath = TempFilePath;
            var tempFilename = Guid.NewGuid().ToString() + extension;
            return Path.Combine(tempPath, tempFilename);
        }
    }
}
