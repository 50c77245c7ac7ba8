/*
 * Checks that a certificate's validity window covers the current UTC time, allowing one day of
 * slack before its start date.
 */
using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace Cloud.Common.Communication.Wcf.Authentication
{
    public static class X509CertificateExtensions
    {
        public static void ValidateDates(this X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            if (!AreDatesValid(certificate))
            {
                throw new UnauthorizedAccessException(String.Format(CultureInfo.InvariantCulture, Localization.CertificateHasExpiredOrIsNotYetValid, certificate.NotBefore, certificate.NotAfter, certificate.Subject));
            }
        }

        public static bool AreDatesValid(this X509Certificate2 certificate)
        {
            // Example: a certificate whose NotBefore is twelve hours from now passes, because now
            // plus one day is later than that. One whose NotAfter has already passed fails.
            return DateTime.UtcNow < certificate.NotAfter.ToUniversalTime() && DateTime.UtcNow.AddDays(1) > certificate.NotBefore.ToUniversalTime();
        }
    }
}
