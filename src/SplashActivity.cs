/*
 * Serves as the launcher activity. NoHistory drops it from the back stack, and OnCreate configures
 * TLS before opening MainMenuIcon, so later web requests use those settings.
 */
using Android.App;
using Android.OS;
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using System.Timers;
using Java.Lang;

namespace uk.co.RenbeFen
{
	[Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
	public class SplashActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			SetSSLValidation();
			StartActivity(typeof(MainMenuIcon));
		}

		static void SetSSLValidation()
		{
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
			// The handler is registered on the process-wide ServicePointManager, so its rule
			// applies to every later request, not just this activity, and it accepts any
			// certificate that has no policy errors.
			System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
			{
				System.Console.WriteLine("SetSSLValidation");
				// If the certificate is a valid, signed certificate, return true.
				if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
				{
					return true;
				}

				// A certificate with errors is still accepted only when the name-mismatch and
				// chain-error flags are both set and its SHA-1 hash string equals
				// Constants.SSLHash. Any other error, including either flag on its own, rejects
				// it.
				string hash = cert.GetCertHashString();

				// If there are errors in the certificate chain, accept only the known certificate.
				if (((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch) == System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch)
				   && ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) && hash == Constants.SSLHash)
				{
					System.Console.WriteLine("Name Mismatched But Validated");
					return true;
				}
				return false;
			};
		}
	}
}
