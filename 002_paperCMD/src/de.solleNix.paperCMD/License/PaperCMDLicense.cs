namespace de.solleNix.paperCMD.License
{
    /// <summary>
    /// The licence of paperCMD: counts the pages that were processed (scanned or read from files).
    /// It holds no key and lets nothing pass: it only counts.
    /// </summary>
    public class PaperCMDLicense
    {
        private int m_PagesProcessed;

        /// <summary>The pages processed under this licence so far</summary>
        public int PagesProcessed
        {
            get { return m_PagesProcessed; }
        }

        /// <summary>Counts pages that were processed.</summary>
        /// <param name="pages">The number of pages</param>
        public void PageLeft(int pages)
        {
            System.Threading.Interlocked.Add(ref m_PagesProcessed, pages);
        }
    }
}
