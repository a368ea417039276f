// Tests of the camera, photo details and parts screens, as their callers start them.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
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
            string camera = Tap(device.Start("UnitTesting"), "Camera2 Test");
            Assert.Contains("[ImageTakerV2]", camera);
            Assert.Contains("camera: photo saved to", camera);

            string details = device.Menu("Done");

            Assert.Contains("== Job Kwyjibo  Image Details ==", details);
            Assert.Contains("Image 1", details);
            Assert.DoesNotContain("Image 2", details);
        }

        /// <summary>JobPhotoDetails returns the photo list with the caption typed and the category picked for each photo.</summary>
        [Fact]
        public void PhotoDetailsReturnsTheCaptionAndCategory()
        {
            device.Boot();
            device.CurrentActivity.StartActivity(new Intent(device.CurrentActivity, typeof(DetailsCaller)));

            device.Type(Row(device.Show(), "Caption"), "Front wing");
            Tap(Tap(device.Show(), "Category"), "DO");
            device.Menu("Save");

            var caller = Assert.IsType<DetailsCaller>(device.CurrentActivity);
            Assert.Equal(Result.Ok, caller.ResultCode);
            var photo = new PhotoList(caller.PhotoList, false).Single();
            Assert.Equal("Front wing", photo.Notes);
            Assert.Equal("Documents", photo.Category);
        }

        /// <summary>JobView's Parts opens JobParts, which lists the job's parts.</summary>
        [Fact]
        public void JobPartsListsTheJobsParts()
        {
            device.Boot();
            var intent = new Intent(device.CurrentActivity, typeof(JobParts));
            intent.PutExtra("job", KeyServerJob.GetKeyServerJob("35937").ToXML());
            device.CurrentActivity.StartActivity(intent);

            string parts = device.Show();

            Assert.Contains("== Job 35937  Parts ==", parts);
            Assert.Contains("R/R Bumper Rubber  0051826660  BADGEBOX  Qty 1", parts);
            Assert.Contains("E.P.A. Charge", parts);
        }

        int Row(string screen, string label)
        {
            var row = Regex.Match(screen, @"^ *(\d+)\. " + Regex.Escape(label), RegexOptions.Multiline);
            Assert.True(row.Success, "no row \"" + label + "\" on the screen:\n" + screen);
            return int.Parse(row.Groups[1].Value);
        }

        string Tap(string screen, string label)
        {
            return device.Tap(Row(screen, label));
        }

        /// <summary>Starts JobPhotoDetails for one picture of a job, as JobPhotoMenu does after a library pick, and keeps its answer.</summary>
        [Activity(Label = "Details caller")]
        public class DetailsCaller : Activity
        {
            public Result? ResultCode;
            public string PhotoList;

            protected override void OnCreate(Bundle bundle)
            {
                base.OnCreate(bundle);
                var photos = new PhotoList();
                photos.Add(new Photo(Convert.FromBase64String(KeyServerInterfaceTests.SmallJpeg), 0));
                var intent = new Intent(this, typeof(JobPhotoDetails));
                intent.PutExtra("photolist", photos.ToXML(""));
                intent.PutExtra("job", KeyServerJob.GetKeyServerJob("35937").ToXML());
                StartActivityForResult(intent, 3);
            }

            protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
            {
                ResultCode = resultCode;
                PhotoList = data == null ? null : data.GetStringExtra("photolist");
            }
        }
    }
}
