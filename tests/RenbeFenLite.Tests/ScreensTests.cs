// Tests of the app's screens as a user drives them: settings, help, the message log, the login and
// hours dialogs, and View Productive.
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Host;
using uk.co.RenbeFen;
using Xunit;

namespace RenbeFenLite.Tests
{
    public class ScreensTests : IDisposable
    {
        readonly Device device = TestDevice.Create();

        public void Dispose()
        {
            device.Dispose();
            // Later tests start on a device that has run in demo mode.
            ConfigMetaData.DemoMode = true;
            ConfigMetaData.LogToServer = false;
            ConfigMetaData.SaveConfiguration();
        }

        /// <summary>From the main menu, switches the app to the server on this port in its Settings screen and answers Yes to deleting the old data.</summary>
        string SwitchToServer(string menu, int port)
        {
            string settings = device.Tap(menu, "Settings");
            device.Type(TestDevice.Row(settings, "IP Address"), "127.0.0.1");
            foreach (string ticked in new[] { "Server Requires Encryption  [x]", "Demo Mode  [x]" })
                if (settings.Contains(ticked))
                    device.Tap(settings, ticked);
            device.Type(TestDevice.Row(settings, "Port"), port.ToString());
            Assert.Contains("message: Delete Remote Data?", device.Menu("Save"));
            return device.Button("positive");
        }

        /// <summary>Turning Demo Mode off and answering Yes deletes the demo data and closes Settings with the settings saved.</summary>
        [Fact]
        public void SwitchingDemoModeOffClearsTheOldDataAndSavesTheSettings()
        {
            KeyServerInterfaceTests.WithServer(port =>
            {
                string menu = device.Boot();
                string saved = Constants.GetFullPath(new[] { Constants.DocumentsFolder, Constants.FilesFolder, "demo.pdf" }, true);
                File.WriteAllText(saved, "demo");

                Assert.StartsWith("== RenbeFen Lite ==  [MainMenuIcon]", SwitchToServer(menu, port));

                Assert.False(File.Exists(saved));
                Assert.True(ConfigMetaData.LoadConfiguration());
                Assert.False(ConfigMetaData.DemoMode);
                Assert.Equal(port.ToString(), ConfigMetaData.ServerPort);

                // Settings saved on a device whose dates use dots load again.
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    ConfigMetaData.SaveConfiguration();
                    Assert.True(ConfigMetaData.LoadConfiguration());
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
            });
        }

        /// <summary>In server mode the main menu's Help opens the server's Help.pdf through the app's fileserver in the PDF viewer.</summary>
        [Fact]
        public void HelpOpensTheHelpPdfInTheViewer()
        {
            KeyServerInterfaceTests.WithServer(port =>
            {
                string help = device.Tap(SwitchToServer(device.Boot(), port), "Help");

                Assert.Contains("viewer: opened Help.pdf (application/pdf", help);
                Assert.Contains("from content://uk.co.elromex.renbefen_lite.fileserver.files/Help.pdf", help);
            });
        }

        /// <summary>With Log To Server on, Settings' View message history lists the log's messages, and Clear message history empties it.</summary>
        [Fact]
        public void MessageHistoryListsTheLogAndIsCleared()
        {
            KeyServerInterfaceTests.WithServer(port =>
            {
                SwitchToServer(device.Boot(), port);
                ConfigMetaData.LogToServer = true;
                string settings = null, history = null;
                for (int tries = 0; tries < 5; tries++)
                {
                    // The upload daemon, still busy from the switch, sends the log and starts a new
                    // one at the end of each pass; a message that went into a replaced log is added
                    // to the new one and looked for again.
                    UploadStatus log = ConfigMetaData.LastUploadStatus;
                    log.AddMessage("Test message", "", MyMessageType.Warning);
                    settings = device.Tap(device.Show(), "Settings");
                    history = settings.Contains("View message history") ? device.Tap(settings, "View message history") : "";
                    if (history != "") device.Back();
                    if (history.Contains("Test message") || log == ConfigMetaData.LastUploadStatus) break;
                    device.Up();
                }

                Assert.Contains("Test message", history);
                device.Tap(settings, "Clear message history");
                Assert.DoesNotContain("Test message", device.Tap(settings, "View message history"));
            });
        }

        /// <summary>LoginAlert stays open while the user name is empty, then hands back the user name and password typed.</summary>
        [Fact]
        public void LoginAlertHandsBackTheUserNameAndPassword()
        {
            device.Boot();
            device.StartForResult(c => new Intent(c, typeof(LoginAlert)));

            Assert.Contains("buttons: positive: Cancel | negative: Login", device.Button("negative"));
            Assert.Null(Caller.ResultCode);

            device.Type(1, "CHRIS");
            device.Type(2, "secret");
            device.Button("negative");
            Assert.Equal(Result.Ok, Caller.ResultCode);
            Assert.Equal("CHRIS", Caller.Data.GetStringExtra("username"));
            Assert.Equal("secret", Caller.Data.GetStringExtra("password"));
        }

        /// <summary>HoursPickerView holds the hours picked to its range and hands them back.</summary>
        [Fact]
        public void HoursPickerHandsBackTheHoursPickedWithinItsRange()
        {
            device.Boot();
            device.StartForResult(c => new Intent(c, typeof(HoursPickerView))
                .PutExtra("valuemin", 2.0).PutExtra("valuemax", 5.0).PutExtra("valuestart", 3.0));

            Assert.Contains("field 1: <5>", device.Type(1, "6"));
            device.Type(2, "4");
            Assert.Contains("field 2: <0>", device.Show());
            device.Type(1, "2");
            device.Type(2, "4");
            device.Button("positive");

            Assert.Equal(Result.Ok, Caller.ResultCode);
            Assert.Equal(2.4, Caller.Data.GetDoubleExtra("value", 0), 3);
        }

        /// <summary>Main Menu on a JobView opened from View Productive's Supplementary Status goes back to the main menu.</summary>
        [Fact]
        public void MainMenuFromASupplementarysJobReturnsToTheMainMenu()
        {
            device.Tap(device.Tap(device.OpenProductive("Chris Marsh"), "Supplementary Status"), "35925");

            Assert.StartsWith("== RenbeFen Lite ==  [MainMenuIcon]", device.Menu("Main Menu"));
        }

        /// <summary>View Productive offers an employee who is on site Clock On Job.</summary>
        [Fact]
        public void AnEmployeeOnSiteIsOfferedClockOnJob()
        {
            string employee = device.OpenProductive("Rob Gresley");

            Assert.Contains("Onsite since", employee);
            Assert.Contains(". Clock On Job", employee);
        }
    }
}
