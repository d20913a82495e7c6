/*
 * Links parent and child documents, exposes commit readiness and preview naming, and closes a
 * document: a document counts as a parent as soon as AddChild has given it one child.
 */
namespace paperCMD
{
    public partial class FileHandling
    {
        public bool IsParentDocument()
        {
            return 0 < m_ChildDocuments.Count;
        }

        public bool IsCommitable()
        {
            return CommitReady;
        }

        public FileHandling ParentDocument
        {
            get { return m_ParentDocument; }
            set { m_ParentDocument = value; }
        }

        public string PreviewName
        {
            get { return m_PreviewName; }
            set { m_PreviewName = value; }
        }

        public int FirstPageOriginalCopy 
        { 
            set { m_FirstPageOriginalCopy = value; }
        }

        public void AddChild(FileHandling childDoc)
        {
            // The back-link is set before the child is listed, so the child knows its parent once
            // it counts as one.
            childDoc.ParentDocument = this;
            m_ChildDocuments.Add(childDoc);
        }

        public void CloseDocumentAndView()
        {
            // Listeners are told first so views can let go of the document before
            // FinishPendingWork ends its background work with Visible left false.
            OnDocumentDeleting();
            FinishPendingWork();
        }
    }
}
