/*
 * Presents the strings from the "availableitems" extra as a single-choice list, with the item
 * matching "selecteditem" marked and the "title" extra as the window title. The list is built when
 * the window attaches. Picking an item unmarks the others and returns its caption under "value"
 * with an OK result, while any options menu item returns a cancelled result.
 */
using Android.App;
using Android.Content;
using Android.Dialog;
using Android.OS;
using Android.Views;
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
    [Activity(Label = "RadioSelector")]
    public class RadioSelector : DialogActivity
    {
        private List<string> AvailableItems;
        private string SelectedItem;
        private Android.Dialog.Section section;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            string sValue = this.Intent.GetStringExtra("title");

            if (!string.IsNullOrEmpty(sValue))
                Title = sValue;

            sValue = this.Intent.GetStringExtra("selecteditem");

            if (!string.IsNullOrEmpty(sValue))
                SelectedItem = sValue;

            // The extra is copied into a new list, and GenerateMenu builds the rows from this
            // copy.
            AvailableItems = new List<string>(this.Intent.GetStringArrayListExtra("availableitems"));
        }

        public override void OnAttachedToWindow()
        {
            // The list is rebuilt each time the window attaches, before the base call runs.
            GenerateMenu();

            base.OnAttachedToWindow();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            SetResult(Result.Canceled);
            this.Finish();

            return base.OnOptionsItemSelected(item);
        }

        private bool GenerateMenu()
        {
            bool bReturn = false;
            // An existing root is cleared and reused, so a repeated call does not add a second
            // section.
            if (Root == null)
                Root = new Android.Dialog.RootElement("");
            else
                Root.Clear();

            section = InterfaceLayer.Section.NewSection();

            foreach (string s in AvailableItems)
                section.Add(new CheckRightElement(s, SelectedItem == s, ItemSelectedStub));

            Root.Add(section);

            // A new adapter is set each time, so the list view shows the rebuilt root.
            ListView.Adapter = new Android.Dialog.DialogAdapter(this, base.Root, ListView);

            bReturn = true;
            return bReturn;
        }

        private void ItemSelectedStub(CheckRightElement inputElement)
        {
            // Clears every other check mark so only the chosen item stays marked; elements of any
            // other type are skipped.
            foreach (Android.Dialog.Element e in section)
            {
                if (e is CheckRightElement)
                {
                    CheckRightElement element = e as CheckRightElement;

                    if (element != inputElement)
                        element.Value = false;
                }
            }

            Time.Delay(5);
            Intent intent = new Intent();

            intent.PutExtra("value", inputElement.Caption);

            SetResult(Result.Ok, intent);
            this.Finish();
        }
    }
}
