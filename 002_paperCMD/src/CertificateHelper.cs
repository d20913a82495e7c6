/*
 * Looks up, adds and removes a certificate in the current user's certificate stores.
 * LoadSigningCertificate finds the certificate with the configured thumbprint and returns it when
 * its private key can be read; it returns null when the store can't be opened, nothing matches, or
 * the key is missing or can't be read. InstallSigningCertificate and RemoveCertificate both cut a
 * certificate that carries a private key down to its public part before touching the store, so the
 * two calls handle the same form of the certificate.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

internal sealed class CertificateHelper
{
    internal static System.Security.Cryptography.X509Certificates.X509Certificate2 LoadSigningCertificate()
    {
        System.Security.Cryptography.X509Certificates.X509Store store;
        store = new System.Security.Cryptography.X509Certificates.X509Store((StoreName)StaticDataAccess.IntAt(10), StoreLocation.CurrentUser);
        try
        {
            store.Open((System.Security.Cryptography.X509Certificates.OpenFlags)StaticDataAccess.IntAt(3));
        }
        catch (CryptographicException)
        {
            // No such store yet (mono makes a user's store at its first certificate): no certificate.
            return null;
        }
        System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificates;
        // validOnly is false, so expired or untrusted certificates still match the thumbprint.
        certificates = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByThumbprint, AppStartup.Config.SignatureCertificateThumbPrint, false);

        store.Close();

        if (certificates.Count <= 0)
        {
            return null;
        }
        
        // Only the first match is checked; a second entry with the same thumbprint is never looked
        // at.
        if (certificates[0].HasPrivateKey == false)
        {
            return null;
        }
        
        System.Security.Cryptography.X509Certificates.X509Certificate2 certificate;
        certificate = certificates[0];
        try
        {
            // Reading PrivateKey is the test here: a key that is present but can't be opened
            // throws CryptographicException, and the certificate is then treated as absent. The
            // value read is not used.
            var privateKey = (RSACryptoServiceProvider) certificate.PrivateKey;
        }
        catch (CryptographicException)
        {
            return null;
        }

        return certificate;
    }

    internal static void InstallSigningCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
    {
        System.Security.Cryptography.X509Certificates.X509Store store;
        store = new System.Security.Cryptography.X509Certificates.X509Store((StoreName)StaticDataAccess.IntAt(5), StoreLocation.CurrentUser);

        X509Certificate2 usedCertificate;
        
        if (certificate.HasPrivateKey == true)
        {
            // Export with X509ContentType.Cert writes only the public certificate, so the copy put
            // into the store carries no private key.
            usedCertificate = new X509Certificate2(certificate.Export(X509ContentType.Cert), (string)null, (X509KeyStorageFlags)StaticDataAccess.IntAt(11));    
        }
        else
        {
            usedCertificate = certificate;    
        }
        
        
        try { usedCertificate.FriendlyName = paperCMD.Properties.Resources.GetString162(); }
        catch (PlatformNotSupportedException) { } // Mono cannot name a certificate
        store.Open(OpenFlags.ReadWrite);
        store.Add(usedCertificate);
        store.Close();
    }

    internal static void RemoveCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
    {
        System.Security.Cryptography.X509Certificates.X509Store store;
        X509Certificate2 usedCertificate;
        
        if (certificate.HasPrivateKey == true)
        {
            // This makes the same public-only copy that InstallSigningCertificate makes, so the
            // certificate removed has the form that was added.
            usedCertificate = new X509Certificate2(certificate.Export(X509ContentType.Cert), (string)null, (X509KeyStorageFlags)StaticDataAccess.IntAt(11));    
        }
        else
        {
            usedCertificate = certificate;    
        }

        store = new System.Security.Cryptography.X509Certificates.X509Store((StoreName)StaticDataAccess.IntAt(5), StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.Remove(usedCertificate);
        store.Close();
    }
}
