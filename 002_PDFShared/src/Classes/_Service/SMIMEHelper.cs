/*
 * Loads an S/MIME signing certificate from the current user's personal store by thumbprint, or
 * from a password-protected file, and checks that it has a private key and has not expired. It
 * also wraps a MIME body in a multipart/signed entity with a detached CMS signature. Failures come
 * back through out error messages built from localized strings, which fall back to the key name.
 * GetSigningCertificates lists the store certificates that are fit for signing, and two formatting
 * helpers turn certificates and thumbprints into display text.
 */
using MimeKit;
using MimeKit.Cryptography;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using CmsSigner = System.Security.Cryptography.Pkcs.CmsSigner;
using SubjectIdentifierType = System.Security.Cryptography.Pkcs.SubjectIdentifierType;
using X509KeyUsageFlags = System.Security.Cryptography.X509Certificates.X509KeyUsageFlags;

namespace PDFShared.Classes._Service {
    public static class SMIMEHelper {
        /// <summary>
        /// Creates a new ResourceManager on each call; a missing key or any lookup failure returns
        /// the key itself.
        /// </summary>
        private static string GetLocalizedString(string key) {
            try {
                ResourceManager resourceManager = new ResourceManager("PDFShared.GlobalStrings", typeof(SharedGlobalStrings).Assembly);
                return resourceManager.GetString(key) ?? key;
            }
            catch {
                return key;
            }
        }

        /// <summary>
        /// Branches on the configured source, and for a file the password must first be obtained
        /// from the settings. Any exception becomes errorMessage and returns false. The certificate
        /// out value can be non-null even on false, because validation runs after loading.
        /// </summary>
        public static bool TryGetSigningCertificate(SendSettings settings, out X509Certificate2 certificate, out string errorMessage) {
            certificate = null;
            errorMessage = string.Empty;
            try {
                if (settings.SMIMECertificateSource == SendSettings.SMIMECertificateSources.WindowsStore) {
                    return TryGetSigningCertificateFromStore(settings.SMIMECertificateThumbprint, out certificate, out errorMessage);
                }

                if (!settings.TryGetSMIMECertificatePassword(out string password, out errorMessage)) {
                    return false;
                }

                return TryGetSigningCertificateFromFile(settings.SMIMECertificatePath, password, out certificate, out errorMessage);
            }
            catch (Exception ex) {
                errorMessage = ex.Message;
                return false;
            }
        }

        private static bool TryGetSigningCertificateFromStore(string thumbprint, out X509Certificate2 certificate, out string errorMessage) {
            certificate = null;
            errorMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(thumbprint)) {
                errorMessage = GetLocalizedString("SMIMECertificateNotConfigured");
                return false;
            }

            // Spaces are removed and letters uppercased, so "ab cd" becomes "ABCD", which undoes
            // the grouping that FormatThumbprint produces.
            thumbprint = thumbprint.Replace(" ", string.Empty).ToUpperInvariant();
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try {
                store.Open(OpenFlags.ReadOnly);
                // validOnly false lets expired or unchained certificates match, and
                // ValidateCertificate then applies the checks this code requires.
                X509Certificate2Collection matches = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, validOnly: false);
                if (matches.Count == 0) {
                    errorMessage = GetLocalizedString("SMIMECertificateNotInStore");
                    return false;
                }

                // With several matches, the first one is used.
                certificate = matches[0];
            }
            finally {
                store.Dispose();
            }

            return ValidateCertificate(certificate, out errorMessage);
        }

        private static bool TryGetSigningCertificateFromFile(string certificatePath, string password, out X509Certificate2 certificate, out string errorMessage) {
            certificate = null;
            errorMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(certificatePath)) {
                errorMessage = GetLocalizedString("SMIMECertificatePathNotConfigured");
                return false;
            }

            if (!File.Exists(certificatePath)) {
                errorMessage = GetLocalizedString("SMIMECertificateFileNotFound") + " " + certificatePath;
                return false;
            }

            try {
                // A wrong password or an unreadable file throws CryptographicException, which is
                // reported with the generic invalid-certificate message.
                certificate = new X509Certificate2(certificatePath, password, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
            catch (System.Security.Cryptography.CryptographicException) {
                errorMessage = GetLocalizedString("SMIMECertificateInvalid");
                return false;
            }

            return ValidateCertificate(certificate, out errorMessage);
        }

        /// <summary>
        /// Checks only two conditions, the presence of a private key and NotAfter compared with
        /// local time. An expired certificate's message includes its end date in yyyy-MM-dd format.
        /// </summary>
        private static bool ValidateCertificate(X509Certificate2 certificate, out string errorMessage) {
            errorMessage = string.Empty;
            if (!certificate.HasPrivateKey) {
                errorMessage = GetLocalizedString("SMIMECertificateNoPrivateKey");
                return false;
            }

            if (certificate.NotAfter < DateTime.Now) {
                errorMessage = GetLocalizedString("SMIMECertificateExpired") + $" ({certificate.NotAfter:yyyy-MM-dd})";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the body with CRLF line endings because the signature must cover exactly those
        /// bytes as sent. The signature is detached, so the content is not embedded in it. The body
        /// becomes the first part and the signature the second.
        /// </summary>
        public static MimeEntity SignBody(MimeEntity body, X509Certificate2 certificate) {
            using MemoryStream bodyStream = new MemoryStream();
            FormatOptions options = FormatOptions.Default.Clone();
            options.NewLineFormat = NewLineFormat.Dos;
            body.WriteTo(options, bodyStream);

            ContentInfo contentInfo = new ContentInfo(bodyStream.ToArray());
            SignedCms signedCms = new SignedCms(contentInfo, detached: true);
            // The signer is identified by issuer and serial number, and the digest OID set here
            // must match the micalg parameter added below.
            CmsSigner signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certificate) {
                DigestAlgorithm = new System.Security.Cryptography.Oid("2.16.840.1.101.3.4.2.1")
            };
            // silent: true computes the signature without prompting the user for key access.
            signedCms.ComputeSignature(signer, silent: true);
            byte[] signature = signedCms.Encode();

            MultipartSigned signed = new MultipartSigned();
            signed.ContentType.Parameters.Add("protocol", "application/pkcs7-signature");
            signed.ContentType.Parameters.Add("micalg", "sha-256");
            signed.Add(body);

            ApplicationPkcs7Signature signatureEntity = new ApplicationPkcs7Signature(new MemoryStream(signature));
            signed.Add(signatureEntity);

            return signed;
        }

        /// <summary>
        /// Skips certificates without a private key and expired ones. A certificate with a
        /// key-usage extension is kept only if DigitalSignature is set, and one with no such
        /// extension is kept.
        /// </summary>
        public static List<X509Certificate2> GetSigningCertificates() {
            List<X509Certificate2> certificates = new List<X509Certificate2>();
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try {
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 cert in store.Certificates) {
                    if (!cert.HasPrivateKey || cert.NotAfter < DateTime.Now) {
                        continue;
                    }

                    bool hasKeyUsage = false;
                    bool hasSigningUsage = false;
                    foreach (X509Extension extension in cert.Extensions) {
                        if (extension is X509KeyUsageExtension keyUsage) {
                            hasKeyUsage = true;
                            if ((keyUsage.KeyUsages & X509KeyUsageFlags.DigitalSignature) == 0) {
                                // Stops at the first key-usage extension either way, so
                                // hasKeyUsage true with hasSigningUsage false excludes the
                                // certificate.
                                break;
                            }

                            hasSigningUsage = true;
                            break;
                        }
                    }

                    if (hasSigningUsage || !hasKeyUsage) {
                        certificates.Add(cert);
                    }
                }
            }
            finally {
                store.Dispose();
            }

            return certificates;
        }

        /// <summary>
        /// Uses the simple name, or the full Subject when that is empty, followed by the localized
        /// "valid until" label and the expiry date in yyyy-MM-dd format.
        /// </summary>
        public static string GetCertificateDisplayName(X509Certificate2 cert) {
            string subjectName = cert.GetNameInfo(X509NameType.SimpleName, false);
            if (string.IsNullOrEmpty(subjectName)) {
                subjectName = cert.Subject;
            }

            string validUntilLabel = GetLocalizedString("ValidUntil");
            return $"{subjectName} ({validUntilLabel} {cert.NotAfter:yyyy-MM-dd})";
        }

        /// <summary>
        /// Splits into pairs joined by spaces, so "ABCDEF" becomes "AB CD EF" and an odd length
        /// leaves a single last character. Null, empty and strings shorter than 4 come back
        /// unchanged.
        /// </summary>
        public static string FormatThumbprint(string thumbprint) {
            if (string.IsNullOrEmpty(thumbprint) || thumbprint.Length < 4) {
                return thumbprint;
            }

            List<string> parts = new List<string>();
            for (int i = 0; i < thumbprint.Length; i += 2) {
                parts.Add(thumbprint.Substring(i, Math.Min(2, thumbprint.Length - i)));
            }

            return string.Join(" ", parts);
        }
    }
}
