/*
 * Checks whether a newer release is published by reading its version from a web page and comparing
 * dotted version strings part by part. AppStoreVersionCheck returns the scraped version text, and
 * CheckVersionStrings decides whether it is newer than the running one.
 */
using System;
using System.Net;

namespace uk.co.RenbeFen
{
    public class VersionCheck
    {
        /// <summary>
        /// Returns the text between the release-notes marker and the next double quote, for example
        /// 2.3.1 from What&amp;#39;s New in Version 2.3.1". It returns an empty string when the
        /// marker is absent and null when the download or substring step throws, and such failures
        /// are only logged as information.
        /// </summary>
        public static string AppStoreVersionCheck(Action<double> callBack)
        {
            WebClient webClient = new WebClient();
            Uri url = new Uri(Constants.UpdateWebAddress);

            string htmlPage = string.Empty;

            string appStoreVersion;
            try
            {
                htmlPage = webClient.DownloadString(url);
                appStoreVersion = htmlPage;

                if (appStoreVersion.Contains("What&#39;s New in Version "))
                {
                    appStoreVersion = appStoreVersion.Substring(appStoreVersion.IndexOf("What&#39;s New in Version ")
                      + "What&#39;s New in Version ".Length);
                    appStoreVersion = appStoreVersion.Substring(0, appStoreVersion.IndexOf("\""));
                }
                else
                    appStoreVersion = "";
            }
            catch (WebException e)
            {
                ConfigMetaData.LastUploadStatus.AddMessage("VersionCheckFromAppStore: Exception: " + e.Message + ", " + e.StackTrace, "", MyMessageType.Information);
                appStoreVersion = null;
            }
            catch (Exception e)
            {
                ConfigMetaData.LastUploadStatus.AddMessage("VersionCheckFromAppStore: Exception: " + e.Message + ", " + e.StackTrace, "", MyMessageType.Information);
                appStoreVersion = null;
            }
            return appStoreVersion;
        }
        /// <summary>
        /// True only when both strings have the same number of dot-separated parts and the first
        /// differing part is larger in the app store version. So 2.3.1 against 2.2.9 gives true,
        /// while equal versions, or 2.3 against 2.3.0, give false.
        /// </summary>
        public static bool CheckVersionStrings(string appStoreVersion, string currentVersion)
        {
            bool returnValue = false;

            string[] splitAppstoreVersion = appStoreVersion.Split('.');
            string[] splitSelectedVersion = currentVersion.Split('.');

            if (splitAppstoreVersion.Length == splitSelectedVersion.Length)
            {
                int index = 0;
                int appStore = -1;
                int deviceStore = -1;

                while (appStore == deviceStore && index < splitAppstoreVersion.Length)
                {
                    // Reset on each pass so that a part that is not an integer compares as -1.
                    appStore = -1;
                    deviceStore = -1;
                    int i = -1;
                    if (int.TryParse(splitAppstoreVersion[index], out i))
                        appStore = i;
                    if (int.TryParse(splitSelectedVersion[index], out i))
                        deviceStore = i;

                    index++;

                    if (appStore != deviceStore)
                        break;
                }
                // A non-numeric current part gives false even when the app store part is larger.
                if (deviceStore < 0)
                    returnValue = false;
                else
                {
                    if (appStore > deviceStore)
                        returnValue = true;
                }
            }

            return returnValue;
        }
    }
}
