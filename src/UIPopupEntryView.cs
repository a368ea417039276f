/*
 * Shows a non-cancelable dialog with a message and a single text field, prefilled and configured
 * from intent extras, and returns the entered text under "value". The activity watches the field
 * as an ITextWatcher, so after each edit AfterTextChanged enables the stored button only while the
 * field holds text. Button labels come from the "ok" and "cancel" extras. Confirming returns an OK
 * result unless input is required and the field is empty, and cancelling returns a cancelled
 * result with no data.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace uk.co.RenbeFen
{
    [Activity(Label = "UIPopupEntry", ScreenOrientation = Android.Content.PM.ScreenOrientation.Sensor, Theme = "@style/Theme.Transparent")]
    public class UIPopupEntryView : Activity, ITextWatcher
    {
        private string Value = string.Empty;
        private EditText ValueObject;
        private TextView MessageObject;
        private AlertDialog LoginDialog;
        private bool InputRequired = false;
        private Button OKButton = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            string sValue;

            var alert = LayoutInflater.From(this);
            var view = alert.Inflate(Resource.Layout.UIPopupEntry, null);
            MessageObject = view.FindViewById<TextView>(Resource.Id.AlertMessage);
            sValue = Intent.GetStringExtra("message");

            if (!string.IsNullOrEmpty(sValue))
                MessageObject.Text = sValue;

            ValueObject = view.FindViewById<EditText>(Resource.Id.PopupEntryValue);

            // The watcher is registered before the prefill below, so setting the prefilled text
            // already runs AfterTextChanged; LoginDialog is still null at that point, so nothing
            // changes yet.
            ValueObject.AddTextChangedListener(this);

            sValue = Intent.GetStringExtra("value");

            if (!string.IsNullOrEmpty(sValue))
                ValueObject.Text = sValue;

            sValue = Intent.GetStringExtra("hint");

            if (!string.IsNullOrEmpty(sValue))
                ValueObject.Hint = sValue;

            sValue = Intent.GetStringExtra("type");

            // "B" = Boolean
            // "I" = Integer
            // "F" = Float (Real)
            // "D" = Date
            // "T" = Time
            // "P" = Password

            switch (sValue)
            {
                case "P":
                    ValueObject.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
                    break;
                case "I":
                    ValueObject.InputType = InputTypes.ClassNumber;
                    break;
                case "F":
                    ValueObject.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
                    break;
                case "D":
                    ValueObject.InputType = InputTypes.ClassDatetime | InputTypes.DatetimeVariationDate;
                    break;
                case "T":
                    ValueObject.InputType = InputTypes.ClassDatetime | InputTypes.DatetimeVariationTime;
                    break;
                case "B":
                    ValueObject.InputType = InputTypes.ClassDatetime;
                    break;
                // A missing or unknown type code keeps the input type from the layout.
                default:
                    break;
            }

            RequestWindowFeature(WindowFeatures.NoTitle);
            RequestWindowFeature(WindowFeatures.ActionModeOverlay);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            builder.SetCancelable(false);

            InputRequired = Intent.GetBooleanExtra("inputrequired", false);

            string sCancel = string.Empty;
            sValue = Intent.GetStringExtra("cancel");

            if (!string.IsNullOrEmpty(sValue))
                sCancel = sValue;

            sValue = Intent.GetStringExtra("ok");

            string sOk = string.Empty;

            if (!string.IsNullOrEmpty(sValue))
                sOk = sValue;

            // With one label given, a single negative button is made: cancel when no OK label is
            // set, otherwise confirm. With both labels, confirm takes the negative slot and cancel
            // the positive one. With neither, the cancel handler gets an empty label.
            if (string.IsNullOrEmpty(sOk) || string.IsNullOrEmpty(sCancel))
            {
                if (string.IsNullOrEmpty(sOk))
                    builder.SetNegativeButton(sCancel, CancelStub);
                else
                    builder.SetNegativeButton(sOk, OkStub);
            }
            else
            {
                builder.SetNegativeButton(sOk, OkStub);
                builder.SetPositiveButton(sCancel, CancelStub);
            }

            LoginDialog = builder.Create();

            // The dialog's buttons exist only after Show, so the button lookup has to follow it.
            LoginDialog.Show();

            // The button in the negative slot starts disabled, and AfterTextChanged enables it
            // once the field has text.
            OKButton = LoginDialog.GetButton((int)DialogButtonType.Negative);

            if (OKButton != null)
                OKButton.Enabled = false;

            // The capitalisation flag is ORed onto whatever input type the type code set; capitals
            // are the default when the extra is absent.
            if (Intent.GetBooleanExtra("uppercaseonly", true))
                ValueObject.InputType |= InputTypes.TextFlagCapCharacters;
            else
                ValueObject.InputType |= InputTypes.TextFlagCapSentences;
        }

        public void AfterTextChanged(IEditable o)
        {
            if (LoginDialog != null)
            {
                // If no button was found in OnCreate, the positive slot is tried instead.
                if (OKButton == null)
                    OKButton = LoginDialog.GetButton((int)DialogButtonType.Positive);

                if (OKButton != null)
                    OKButton.Enabled = ValueObject.Text.Length > 0;
            }
        }

        /// <summary>
        /// Left empty because only the finished text is checked, in AfterTextChanged.
        /// </summary>
        public void BeforeTextChanged(Java.Lang.ICharSequence cs, int a, int b, int c)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence cs, int a, int b, int c)
        {
        }

        private void OkStub(object o, DialogClickEventArgs e)
        {
            Result Result = Result.Ok;

            // When "inputrequired" is set, an empty value is reported as cancelled, although the
            // empty text is still attached.
            if (InputRequired && ValueObject.Text.Length == 0)
                Result = Result.Canceled;

            Intent intent = new Intent();

            intent.PutExtra("value", ValueObject.Text);

            SetResult(Result, intent);
            Finish();
        }

        private void CancelStub(object o, DialogClickEventArgs e)
        {
            SetResult(Result.Canceled);
            Finish();
        }
    }
}
