// Stand-in for the Android platform (Mono.Android): Android.App dialogs; the device shows the open one and presses its buttons.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        internal readonly Context Owner;
        internal bool Cancelable = true;

        public Dialog(Context context)
        {
            Owner = context;
        }

        internal bool IsShowing { get; private set; }

        public virtual void Show()
        {
            IsShowing = true;
            Device.Require().DialogShown(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            Device.Require().DialogDismissed(this);
        }

        /// <summary>Raised when the dialog is cancelled (the back key on a cancelable dialog), not when a button closes it.</summary>
        public event EventHandler CancelEvent;

        /// <summary>
        /// This is internal here, so app code cannot call it, whereas Android's Dialog.Cancel is
        /// public.
        /// </summary>
        internal void Cancel()
        {
            if (!IsShowing)
                return;
            Dismiss();
            CancelEvent?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A dialog with a title, a message, an optional view and up to three buttons. Pressing a
    /// button runs its handler and then dismisses the dialog, as Android does.
    /// </summary>
    public class AlertDialog : Dialog
    {
        internal string Title;
        internal string Message;
        internal View View;
        internal readonly SortedDictionary<int, DialogButton> Buttons = new SortedDictionary<int, DialogButton>();

        protected AlertDialog(Context context) : base(context)
        {
        }

        public Button GetButton(int whichButton)
        {
            DialogButton button;
            if (!IsShowing || !Buttons.TryGetValue(whichButton, out button))
                return null;
            return button.View;
        }

        public override void Show()
        {
            if (View != null)
                View.DispatchAttachedToWindow();
            base.Show();
        }

        public override void Dismiss()
        {
            bool wasShowing = IsShowing;
            base.Dismiss();
            if (wasShowing && View != null)
                View.DispatchDetachedFromWindow();
        }

        /// <summary>Presses a button as the user would: a disabled or missing button does nothing.</summary>
        internal bool Press(int whichButton)
        {
            DialogButton button;
            if (!IsShowing || !Buttons.TryGetValue(whichButton, out button) || !button.View.Enabled)
                return false;
            if (button.Handler != null)
                button.Handler(this, new DialogClickEventArgs(whichButton));
            Dismiss();
            return true;
        }

        internal sealed class DialogButton
        {
            public Button View;
            public EventHandler<DialogClickEventArgs> Handler;
        }

        /// <summary>
        /// Only the positive and negative buttons can be set here. Android's builder also offers a
        /// neutral button and item lists.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            string title;
            string message;
            View view;
            bool cancelable = true;
            readonly SortedDictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> buttons = new SortedDictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                this.view = view;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons[(int)DialogButtonType.Positive] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons[(int)DialogButtonType.Negative] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                dialog.Title = title;
                dialog.Message = message;
                dialog.View = view;
                dialog.Cancelable = cancelable;
                foreach (var pair in buttons)
                {
                    var button = new Button(context);
                    button.Text = pair.Value.Key;
                    dialog.Buttons[pair.Key] = new DialogButton { View = button, Handler = pair.Value.Value };
                }
                return dialog;
            }
        }
    }

    /// <summary>A "please wait" dialog: a title and a message, no buttons.</summary>
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        /// <summary>
        /// The indeterminate argument is ignored here and no progress state is kept, while
        /// Android's ProgressDialog sets its indeterminate mode from it.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
        {
            var dialog = new ProgressDialog(context);
            dialog.Title = title;
            dialog.Message = message;
            dialog.Cancelable = cancelable;
            dialog.Show();
            return dialog;
        }
    }
}
