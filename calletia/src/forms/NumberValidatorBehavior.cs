/*
 * Marks an attached Entry valid only while its text parses as an int, and shows invalid text in
 * red.
 */
using Xamarin.Forms;

namespace calletia.forms
{
    public class NumberValidatorBehavior: Behavior<Entry>
    {
        /// <summary>
        /// Read-only: outside code can read and bind IsValid, but only this class can set it,
        /// through the key.
        /// </summary>
        private static readonly BindablePropertyKey IsValidPropertyKey =
            BindableProperty.CreateReadOnly("IsValid", typeof(bool), typeof(NumberValidatorBehavior), default(bool));
        
        public static readonly BindableProperty IsValidProperty = IsValidPropertyKey.BindableProperty;
        
        public bool IsValid {
            get { return (bool)GetValue(IsValidProperty); }
            private set { SetValue(IsValidPropertyKey, value); }
        }
        
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += bindable_TextChanged;
        }

        void bindable_TextChanged (object sender, TextChangedEventArgs e)
        {
            int result;
            // Uses the current culture and integer style, so "-42" passes, while "4.2", empty or
            // null text and values beyond the int range fail.
            IsValid = int.TryParse(e.NewTextValue, out result);
            ((Entry)sender).TextColor = IsValid ? Color.Default : Color.Red;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= bindable_TextChanged;
        }
    }
}
