/*
 * Registers a certificate callback that accepts a server certificate only when there are no SSL
 * policy errors.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace LotteryData.SourceSite.CP908
{
    public static class Utils
    {
        public static void SetCertificatePolicy()
        {
            // Removing before adding leaves a single registration however often this runs.
            ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }

        private static bool RemoteCertificateValidate(
           object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }
    }
}
