using System;
using System.IO;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace paperCMD
{
    /// <summary>
    /// Makes the self-signed signing certificate (BouncyCastle, which MimeKit brings; .NET Framework 4.8 has no CertificateRequest).
    /// </summary>
    internal static class CertificateFactory
    {
        /// <summary>
        /// Returns a PKCS#12 file without password holding a self-signed certificate and its RSA-2048 private key.
        /// </summary>
        internal static byte[] CreateSelfSignedCertificate(string subject, DateTime from, DateTime to)
        {
            SecureRandom random = new SecureRandom();
            RsaKeyPairGenerator keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair keys;
            // Mono hands a stored key to a certificate (BoringSSL) with each of its numbers in the length of its place,
            // leading zero bytes kept, and BoringSSL refuses such a number: the certificate would come without its key.
            // So the key is one whose numbers all fill their places.
            do
            {
                keys = keyGenerator.GenerateKeyPair();
            }
            while (!FillsItsPlaces((RsaPrivateCrtKeyParameters)keys.Private));

            X509Name name = new X509Name(true, subject);
            X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(new BigInteger(64, random).Add(BigInteger.One));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(from.ToUniversalTime());
            generator.SetNotAfter(to.ToUniversalTime());
            generator.SetPublicKey(keys.Public);
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            X509Certificate certificate = generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", keys.Private, random));

            // Mono's certificate stores keep no private key: on loading a certificate they take the key container
            // named after its hash (that of its signed part, SHA-256 here), so the key is kept there.
            if (Type.GetType("Mono.Runtime") != null)
            {
                CspParameters container = new CspParameters();
                using (SHA256 sha = SHA256.Create())
                    container.KeyContainerName = BitConverter.ToString(sha.ComputeHash(certificate.GetTbsCertificate())).Replace("-", "");
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(container))
                {
                    rsa.ImportParameters(DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)keys.Private));
                    rsa.PersistKeyInCsp = true;
                }
            }

            // The builder's defaults are the older PKCS#12 encryptions (3DES, RC2) that Mono can read.
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            X509CertificateEntry entry = new X509CertificateEntry(certificate);
            store.SetCertificateEntry(subject, entry);
            store.SetKeyEntry(subject, new AsymmetricKeyEntry(keys.Private), new[] { entry });
            using (MemoryStream stream = new MemoryStream())
            {
                store.Save(stream, new char[0], random);
                return stream.ToArray();
            }
        }

        /// <summary>Whether the private exponent is as long as the modulus and the primes and CRT numbers half as long, in bytes.</summary>
        private static bool FillsItsPlaces(RsaPrivateCrtKeyParameters key)
        {
            int half = key.Modulus.BitLength / 2;
            return key.Exponent.BitLength > key.Modulus.BitLength - 8 && key.P.BitLength > half - 8 && key.Q.BitLength > half - 8
                && key.DP.BitLength > half - 8 && key.DQ.BitLength > half - 8 && key.QInv.BitLength > half - 8;
        }
    }
}
