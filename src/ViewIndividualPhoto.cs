/*
 * Hands a single photo record, passed as XML, to an external viewer and then finishes at once. A
 * record with no URL has its HTML saved and opened through the fileserver content URI as
 * text/html. Otherwise the document is downloaded using the URL value as a job number, written
 * next to the image file with a .pdf suffix, and opened as application/pdf. In that branch,
 * outside demo mode, an alert is shown when no installed app can open it.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using InterfaceLayer;
using System.IO;






namespace uk.co.RenbeFen
{
    /// <summary>
    /// This activity is opened with an individual image that the user wants to view.
    /// </summary>
    [Activity(Label = "ViewIndividualPhoto", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ViewIndividualPhoto : Activity
    {
        /// <summary>
        /// Parsed from the "photo" extra. The code after parsing reads Image.URL, so that extra is
        /// required.
        /// </summary>
        private Photo Image;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;

            string photoXML = this.Intent.GetStringExtra("photo");
            if (photoXML != null) Image = new Photo(photoXML, false);



            

            // Used only in the PDF branch, where its JobNo selects the document to download.
            KeyServerJob tempJob = new KeyServerJob();
            if (Image.URL == null)// It is a html file
            {
                // SaveHTML takes the provider's base URI as a string, and its return value is
                // appended to that URI to name the saved file.
                Android.Net.Uri uriNoteRef = Android.Net.Uri.WithAppendedPath(fileserver.CONTENT_URI, Image.SaveHTML(
                    fileserver.CONTENT_URI.ToString()
                    ));

                // Setup the Intent
                Intent intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(uriNoteRef
                    , "text/html"
                );
                // GrantReadUriPermission lets the external viewer read this app's content URI.
                intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                StartActivity(intent);

            }
            else // Not html it is a pdf
            {
                tempJob.JobNo = Image.URL.Value;
                // When the download returns null, nothing is written, but the viewer is still
                // launched on whatever file already has that name.
                byte[] file = tempJob.DownloadDocument("JobDoc");
                if (file != null)
                {
                    FileStream fileStream = new FileStream(Image.Image.FullFileName + ".pdf", FileMode.Create);
                    fileStream.Write(file, 0, file.Length);
                    fileStream.Close();
                }

                string extension = "application/pdf";
                Android.Net.Uri intentUri = Android.Net.Uri.WithAppendedPath(fileserver.CONTENT_URI, Image.Image.FileName + ".pdf");
                
                Intent intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(intentUri, extension);
                intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                if (!ConfigMetaData.DemoMode && Image.URL != null)
                {
                    // ResolveActivity returns null when no installed app handles PDFs, and in that
                    // case an alert is shown instead of the viewer.
                    if (intent.ResolveActivity(this.PackageManager) != null) this.StartActivity(intent);
                    else
                    {
                        Intent nointent = new Intent(this, typeof(YesNoAlert));
                        nointent.PutExtra("yes", "OK");
                        nointent.PutExtra("title", "Unable to view image.");
                        nointent.PutExtra("message", "No application is installed that can handle PDF files.\n\nPlease install an app that can, for example Adobe PDF Reader (free).");
                        this.StartActivity(nointent);
                    }   
                }
                else
                {
                    intent.SetAction(Intent.ActionView);
                    StartActivity(intent);
                }
            }



            

            // Finishes straight after launching, since the viewer runs as its own activity and
            // this one has no layout.
            Finish();
            
        }
        /// <summary>
        /// Any context item cancels and closes the activity.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            SetResult(Result.Canceled);
            Finish();
            return base.OnContextItemSelected(item);
        }
    }
}
