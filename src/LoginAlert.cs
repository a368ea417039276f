/*
 * Collects a user name and password in a non-cancelable dialog hosted by a transparent activity,
 * and prefills the user name from the "username" intent extra. OnCreate builds the dialog,
 * OnAttachedToWindow shows it and moves focus to the user name field, and OnDetachedFromWindow
 * dismisses it and drops the references. A login request, from the button or from Enter in the
 * password field, returns both values as "username" and "password" extras with an OK result when
 * the user name is not empty; Cancel returns a cancelled result.
 */
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
    [Activity(Label = "Login", ScreenOrientation = ScreenOrientation.Sensor, Theme = "@style/Theme.Transparent")]
    public class LoginAlert : Activity
    {
        private string Username = string.Empty;
        private EditText UserNameObject;
        private EditText PasswordObject;
        private AlertDialog LoginDialog;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            string sValue = Intent.GetStringExtra("username");

            if (!string.IsNullOrEmpty(sValue))
                Username = sValue;

            var alert = LayoutInflater.From(this);
            var view = alert.Inflate(Resource.Layout.Login, null);
            UserNameObject = view.FindViewById<EditText>(Resource.Id.User);
            UserNameObject.Text = Username;
            UserNameObject.SetSingleLine();
            // User name entry is set to capital letters, with suggestions turned off.
            UserNameObject.SetRawInputType(InputTypes.ClassText | InputTypes.TextFlagCapCharacters | InputTypes.TextFlagNoSuggestions);
            PasswordObject = view.FindViewById<EditText>(Resource.Id.Password);
            PasswordObject.SetSingleLine();
            PasswordObject.TransformationMethod = new PasswordTransformationMethod();
            PasswordObject.SetRawInputType(InputTypes.ClassText | InputTypes.TextVariationWebPassword | InputTypes.TextFlagNoSuggestions);
            PasswordObject.KeyPress += CheckPasswordCommit;
            PasswordObject.SetRawInputType(InputTypes.TextVariationPassword);

            RequestWindowFeature(WindowFeatures.NoTitle);
            RequestWindowFeature(WindowFeatures.ActionModeOverlay);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            builder.SetCancelable(false);
            // Login is attached to the negative button and Cancel to the positive one; the handler
            // each button calls decides the result.
            builder.SetNegativeButton("Login", LoginStub);
            builder.SetPositiveButton("Cancel", CancelStub);

            // The dialog is only created here and is shown once the activity's window is attached.
            LoginDialog = builder.Create();
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            LoginDialog.Show();

            // Focus is requested in a UI-thread callback queued after the dialog is shown,
            // following the Time.Delay(20) call.
            RunOnUiThread(() =>
            {
                Time.Delay(20);
                UserNameObject.RequestFocus();
            }
            );
        }

        public override void OnDetachedFromWindow()
        {
            // The dialog is dismissed first and the fields are cleared afterwards, so no handler
            // may use them once the window has detached.
            LoginDialog.Dismiss();

            UserNameObject = null;
            PasswordObject = null;

            LoginDialog = null;

            base.OnDetachedFromWindow();
        }

        private void CheckPasswordCommit(object o, View.KeyEventArgs e)
        {
            // Only the release of Enter submits, so one key press makes one login attempt; every
            // other key is left unhandled, so typing works as normal.
            if (e.Event.Action == KeyEventActions.Up && e.Event.KeyCode == Keycode.Enter)
            {
                e.Handled = true;
                LoginStub(o, new DialogClickEventArgs(1));
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// While the user name is empty the prompt stays open: the button has closed the dialog, so
        /// it is shown again once that is done.
        /// </summary>
        private void LoginStub(object o, DialogClickEventArgs e)
        {
            if (UserNameObject.Text.Length > 0)
            {
                Intent intent = new Intent();

                intent.PutExtra("username", UserNameObject.Text);
                intent.PutExtra("password", PasswordObject.Text);

                SetResult(Result.Ok, intent);
                Finish();
            }
            else
                SynchronizationContext.Current.Post(state => LoginDialog?.Show(), null);
        }

        private void CancelStub(object o, DialogClickEventArgs e)
        {
            SetResult(Result.Canceled);
            Finish();
        }
    }
}
