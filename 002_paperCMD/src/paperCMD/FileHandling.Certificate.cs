/*
 * IPTC tag lookups on GdPicture images, certificate checks and display, OCR completion signalling
 * and the document's path and e-mail accessors for the shared document class. The two IPTC helpers
 * scan tags the same way and differ only in what they return when a tag matches or is absent.
 */
using GdPicture14;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace paperCMD
{
    public partial class FileHandling
    {
        private byte[] GetIPTCTag(int imageID, IPTCTags searchTag)
        {
            // Tag positions run from 1 to the count inclusive, and the first tag equal to
            // searchTag wins; with no match the caller gets null.
            int tagCount = m_GdPI.GetIPTCTagCount(imageID);
            for (int i = 1; i <= tagCount; i++)
            {
                if (m_GdPI.GetIPTCTag(imageID, i) == searchTag)
                {
                    // The buffer is sized from the tag's reported size before it is filled, so it
                    // holds exactly that tag's bytes.
                    int tagSize = m_GdPI.GetIPTCTagSize(imageID, i);
                    byte[] tagData = new byte[tagSize];
                    m_GdPI.GetIPTCTag(imageID, i, ref tagData);
                    return tagData;
                }
            }
            return null;
        }

        private string GetIPTCTagString(int imageID, IPTCTags searchTag)
        {
            int tagCount = m_GdPI.GetIPTCTagCount(imageID);
            for (int i = 1; i <= tagCount; i++)
            {
                if (m_GdPI.GetIPTCTag(imageID, i) == searchTag)
                {
                    return m_GdPI.GetIPTCTagAsString(imageID, i);
                }
            }
            // A missing tag gives an empty string rather than null, so callers can concatenate or
            // compare it directly.
            return "";
        }

        /// <summary>Removes the document's signatures and shows it unsigned.</summary>
        public abstract void ClearSignatures();

        public bool HasCert()
        {
            return null != m_Cert;
        }

        internal void ValidateCertificate()
        {
            // Without a certificate nothing is installed and VerifySignature is not called either.
            if (null != m_Cert)
            {
                CertificateHelper.InstallSigningCertificate(m_Cert);

                VerifySignature();
            }
        }

        public void DisplayPublicCertificate()
        {
            if (null != m_Cert)
            {
                try { X509Certificate2UI.DisplayCertificate(m_Cert); }
                catch (NotImplementedException) { } // Mono cannot show a certificate
            }
        }

        protected void OnTaskFinished(GdPictureStatus ResultingStatus)
        {
            // The status is stored before the event is set, so a waiter released by the event
            // already sees the final code; the event was created as a ManualResetEvent and stays
            // signalled for every waiter until reset.
            OcrResultCode = (int)ResultingStatus;
            ((EventWaitHandle)m_OCRCompletedEvent[0]).Set();
        }

        public string GetFilename()
        {
            // The extension is appended after combining, so m_Extension must carry its leading
            // dot, as Path.GetExtension returns it.
            return Path.Combine(m_Directory, m_Name) + m_Extension;
        }

        public string EmailRecipient
        {
            get { return m_EmailAddress; }
            set { m_EmailAddress = value; }
        }

        public string OCRFullText { get { return OcrText; } }
    }
}
