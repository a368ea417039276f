/*
 * Shows a non-cancelable dialog with three number wheels for units, tenths and hundredths, used to
 * pick a decimal value within the minimum and maximum passed in the intent. OnCreate builds the
 * wheels and the dialog, SetValue splits a number across the wheels, and GetValue recombines them.
 * Every wheel change runs ValueChanged, which clamps the combined value and writes it back to the
 * wheels only when it had to clamp. OK returns the last clamped value under the "value" extra, and
 * cancel returns no data.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace uk.co.RenbeFen
{
    [Activity(Label = "HoursPickerView", ScreenOrientation = Android.Content.PM.ScreenOrientation.Sensor, Theme = "@style/Theme.Transparent")]
    public class HoursPickerView : Activity
    {
        private double ValueCurrent;
        private double ValueMin;
        private double ValueMax;
        private double ValueStart;
        private NumberPicker Units;
        private NumberPicker Tenths;
        private NumberPicker Hundredths;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            ValueMin = Intent.GetDoubleExtra("valuemin", 0);
            ValueMax = Intent.GetDoubleExtra("valuemax", ValueMax);
            ValueStart = Intent.GetDoubleExtra("valuestart", ValueMin);
            // The start value is not clamped here; the limits are applied only once a wheel
            // changes.
            ValueCurrent = ValueStart;

            var alert = LayoutInflater.From(this);
            var view = alert.Inflate(Resource.Layout.HoursPicker, null);
            RequestWindowFeature(WindowFeatures.NoTitle);
            RequestWindowFeature(WindowFeatures.ActionModeOverlay);

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetView(view);
            builder.SetCancelable(false);

            Units = view.FindViewById<NumberPicker>(Resource.Id.NumberUnits);
            // The units wheel reaches one step past the limits on each side and never goes below
            // 0: for a range of 2.5 to 7.3 it spans 1 to 8, and ValueChanged pulls any
            // out-of-range choice back.
            if ((int)ValueMin > 0)
                Units.MinValue = (int)ValueMin - 1;
            else
                Units.MinValue = 0;
            Units.MaxValue = (int)ValueMax + 1;
            Units.ValueChanged += ValueChanged;
            Units.WrapSelectorWheel = false;

            Tenths = view.FindViewById<NumberPicker>(Resource.Id.NumberTenths);
            Tenths.MinValue = 0;
            Tenths.MaxValue = 9;
            Tenths.ValueChanged += ValueChanged;
            Tenths.WrapSelectorWheel = false;

            Hundredths = view.FindViewById<NumberPicker>(Resource.Id.NumberHundredths);
            Hundredths.MinValue = 0;
            Hundredths.MaxValue = 9;
            Hundredths.ValueChanged += ValueChanged;
            Hundredths.WrapSelectorWheel = false;

            SetValue(ValueCurrent);

            string sValue = Intent.GetStringExtra("message");
            if (!string.IsNullOrEmpty(sValue))
            {
                TextView Message = view.FindViewById<TextView>(Resource.Id.AlertMessage);
                Message.Text = sValue;
            }

            sValue = Intent.GetStringExtra("cancel");
            // The cancel button exists only when the caller supplies its label, and the dialog is
            // not cancelable otherwise.
            if (!string.IsNullOrEmpty(sValue))
                builder.SetNegativeButton(sValue, CancelStub);

            sValue = Intent.GetStringExtra("ok");
            if (string.IsNullOrEmpty(sValue))
                sValue = "Ok";

            builder.SetPositiveButton(sValue, OkStub);

            AlertDialog diag = builder.Create();
            diag.Show();
        }

        private void ValueChanged(object o, NumberPicker.ValueChangeEventArgs e)
        {
            double Current = GetValue();
            bool Changed = false;

            if (Current < ValueMin)
            {
                Current = ValueMin;
                Changed = true;
            }

            if (Current > ValueMax)
            {
                Current = ValueMax;
                Changed = true;
            }

            ValueCurrent = Current;

            // Writing back only after clamping means ordinary wheel turns are left exactly as the
            // user set them.
            if (Changed)
            {
                SetValue(Current);
            }
        }

        private void SetValue(double value)
        {
            // Adding 0.005 rounds to the nearest hundredth before truncation: 3.456 becomes 346,
            // which gives units 3, tenths 4 and hundredths 6.
            int val = (int)((value + 0.005) * 100);
            Units.Value = val / 100;
            val -= (Units.Value * 100);
            Tenths.Value = val / 10;
            val -= (Tenths.Value * 10);
            Hundredths.Value = val;

            Units.Invalidate();
            Tenths.Invalidate();
            Hundredths.Invalidate();
        }

        /// <summary>
        /// Reverses SetValue, so wheels at 3, 4 and 6 give 3.46.
        /// </summary>
        private double GetValue()
        {
            double val = Units.Value;
            val += (Tenths.Value / 10.0);
            val += (Hundredths.Value / 100.0);
            return val;
        }

        /// <summary>
        /// Returns ValueCurrent, which ValueChanged keeps within the limits after any wheel change.
        /// </summary>
        private void OkStub(object o, DialogClickEventArgs e)
        {
            Intent intent = new Intent();

            intent.PutExtra("value", ValueCurrent);

            SetResult(Result.Ok, intent);
            Finish();
        }

        private void CancelStub(object o, DialogClickEventArgs e)
        {
            SetResult(Result.Canceled);
            Finish();
        }
    }
}
