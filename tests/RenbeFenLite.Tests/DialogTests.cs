// Tests of the dialog (list) screens: RadioSelector shows the items it is given and hands the tapped one back.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using uk.co.RenbeFen;
using Xunit;

// The device is process-wide (Device.Current; booting one stops the last) and so are the app's files
// under HOME, so the test classes that boot it must run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenbeFenLite.Tests
{
    public class DialogTests
    {
        [Fact]
        public void RadioSelectorReturnsTheTappedItemToTheActivityThatStartedIt()
        {
            using (var device = TestDevice.Create())
            {
                device.Boot();
                var menu = device.CurrentActivity;
                menu.StartActivity(new Intent(menu, typeof(WorkshopChooser)));

                string list = device.Show();
                Assert.Contains("== Workshop ==  [RadioSelector]", list);
                Assert.Contains("  1. All", list);
                Assert.Contains("  2. North", list);
                Assert.Contains("  3. South", list);

                device.Tap(3);

                var chooser = Assert.IsType<WorkshopChooser>(device.CurrentActivity);
                Assert.Equal(8, chooser.RequestCode);
                Assert.Equal(Result.Ok, chooser.ResultCode);
                Assert.Equal("South", chooser.Value);
            }
        }

        /// <summary>Starts RadioSelector as the main menu's Select Workshop does and keeps its answer.</summary>
        [Activity(Label = "Chooser")]
        public class WorkshopChooser : Activity
        {
            public int RequestCode = -1;
            public Result? ResultCode;
            public string Value;

            protected override void OnCreate(Bundle bundle)
            {
                base.OnCreate(bundle);
                var intent = new Intent(this, typeof(RadioSelector));
                intent.PutExtra("title", "Workshop");
                intent.PutExtra("selecteditem", "North");
                intent.PutStringArrayListExtra("availableitems", new List<string> { "All", "North", "South" });
                StartActivityForResult(intent, 8);
            }

            protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
            {
                RequestCode = requestCode;
                ResultCode = resultCode;
                Value = data == null ? null : data.GetStringExtra("value");
            }
        }
    }
}
