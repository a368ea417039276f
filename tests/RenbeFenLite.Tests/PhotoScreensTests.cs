// Tests of the camera, photo details and parts screens, as their callers start them.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using uk.co.RenbeFen;
using Xunit;

namespace RenbeFenLite.Tests
{
    public class PhotoScreensTests : IDisposable
    {
        readonly Device device = TestDevice.Create();

        public void Dispose()
        {
            device.Dispose();
        }

        /// <summary>UnitTesting's camera test: ImageTakerV2 takes a picture with the device's camera and its list reaches JobPhotoDetails.</summary>
        [Fact]
        public void TheCameraScreenHandsItsPicturesBack()
        {
            device.Boot();
            string camera = device.Tap(device.Start("UnitTesting"), "Camera2 Test");
            Assert.Contains("[ImageTakerV2]", camera);
            Assert.Contains("camera: photo saved to", camera);

            string details = device.Menu("Done");

            Assert.Contains("== Job Kwyjibo  Image Details ==", details);
            Assert.Contains("Image 1", details);
            Assert.DoesNotContain("Image 2", details);
        }

        /// <summary>Each picture ImageTakerV2 hands back, as JobPhotoMenu starts it, carries the job's number.</summary>
        [Fact]
        public void TheCameraScreensPicturesCarryTheJobsNumber()
        {
            device.Boot();
            device.StartForResult(c => new Intent(c, typeof(ImageTakerV2)).PutExtra("job", Job("35937")));
            device.Tap(1);

            device.Menu("Done");

            Assert.Equal(Result.Ok, Caller.ResultCode);
            var photos = new PhotoList(Caller.Data.GetStringExtra("photolist"), false);
            Assert.Equal(new[] { "35937", "35937" }, photos.Select(p => p.JobNo));
        }

        /// <summary>
        /// JobPhotoDetails, started as JobPhotoMenu does after a library pick, returns the photo with
        /// the job's number, the caption typed (in Notes), the category picked and its name kept.
        /// </summary>
        [Fact]
        public void PhotoDetailsReturnsTheCaptionAndCategory()
        {
            device.Boot();
            var picked = new PhotoList();
            picked.Add(new Photo(Convert.FromBase64String(KeyServerInterfaceTests.SmallJpeg), 0) { Caption = "Front Damage" });
            string details = device.StartForResult(c => new Intent(c, typeof(JobPhotoDetails))
                .PutExtra("photolist", picked.ToXML("")).PutExtra("job", Job("35937")));

            device.Type(TestDevice.Row(details, "Caption"), "Front wing");
            device.Tap(device.Tap(device.Show(), "Category"), "DO");
            device.Menu("Save");

            Assert.Equal(Result.Ok, Caller.ResultCode);
            var photo = new PhotoList(Caller.Data.GetStringExtra("photolist"), false).Single();
            Assert.Equal("35937", photo.JobNo);
            Assert.Equal("Front wing", photo.Notes);
            Assert.Equal("Documents", photo.Category);
            Assert.Equal("Front Damage", photo.Caption);
        }

        /// <summary>JobView's Parts opens JobParts, which lists the job's parts.</summary>
        [Fact]
        public void JobPartsListsTheJobsParts()
        {
            device.Boot();
            var intent = new Intent(device.CurrentActivity, typeof(JobParts));
            intent.PutExtra("job", Job("35937"));
            device.CurrentActivity.StartActivity(intent);

            string parts = device.Show();

            Assert.Contains("== Job 35937  Parts ==", parts);
            Assert.Contains("R/R Bumper Rubber  0051826660  BADGEBOX  Qty 1", parts);
            Assert.Contains("E.P.A. Charge", parts);
        }

        static string Job(string jobNo)
        {
            return KeyServerJob.GetKeyServerJob(jobNo).ToXML();
        }
    }
}
