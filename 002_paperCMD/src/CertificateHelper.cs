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
        System.Security.Cryptography.X509Certificates.X509Certificate2Collection q;
        q = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByThumbprint, AppStartup.Config.SignatureCertificateThumbPrint, false);

        store.Close();

        if (q.Count <= 0)
        {
            return null;
        }
        
        if (q[0].HasPrivateKey == false)
        {
            return null;
        }
        
        System.Security.Cryptography.X509Certificates.X509Certificate2 r_certificate;
        r_certificate = q[0];
        try
        {
            var r_csp = (RSACryptoServiceProvider) r_certificate.PrivateKey;
        }
        catch (CryptographicException)
        {
            return null;
        }

        return r_certificate;
    }

    internal static void InstallSigningCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 c)
    {
        System.Security.Cryptography.X509Certificates.X509Store q;
        q = new System.Security.Cryptography.X509Certificates.X509Store((StoreName)StaticDataAccess.IntAt(5), StoreLocation.CurrentUser);

        X509Certificate2 usedCertificate;
        
        if (c.HasPrivateKey == true)
        {
            usedCertificate = new X509Certificate2(c.Export(X509ContentType.Cert), (string)null, (X509KeyStorageFlags)StaticDataAccess.IntAt(11));    
        }
        else
        {
            usedCertificate = c;    
        }
        
        
        try { usedCertificate.FriendlyName = paperCMD.Properties.Resources.GetString162(); }
        catch (PlatformNotSupportedException) { } // Mono cannot name a certificate
        q.Open(OpenFlags.ReadWrite);
        q.Add(usedCertificate);
        q.Close();
    }

    internal static void RemoveCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 c)
    {
        System.Security.Cryptography.X509Certificates.X509Store q;
        X509Certificate2 usedCertificate;
        
        if (c.HasPrivateKey == true)
        {
            usedCertificate = new X509Certificate2(c.Export(X509ContentType.Cert), (string)null, (X509KeyStorageFlags)StaticDataAccess.IntAt(11));    
        }
        else
        {
            usedCertificate = c;    
        }

        q = new System.Security.Cryptography.X509Certificates.X509Store((StoreName)StaticDataAccess.IntAt(5), StoreLocation.CurrentUser);
        q.Open(OpenFlags.ReadWrite);
        q.Remove(usedCertificate);
        q.Close();
    }
}
