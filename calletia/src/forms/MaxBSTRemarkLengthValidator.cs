/*
 * Editor behavior that cuts the text to MaxLength whenever it changes and publishes the outcome in
 * a read-only IsValid property. OnAttachedTo subscribes the TextChanged handler and
 * OnDetachingFrom removes it. MaxLength defaults to 0, so any non-empty text is cleared until a
 * limit is set.
 */
using System;

using Xamarin.Forms;


namespace calletia.forms
{
    /// <summary>
    /// This class can be used to handle the max length for bst remark.
    /// is placed here only because this is the main place where is used.
    /// </summary>
    public class MaxBSTRemarkLengthValidator : Behavior<Editor>
    {
        /// <summary>
        /// Only this key can write IsValid, through the private setter; bindings can read it but
        /// not set it. It stays false until the first text change.
        /// </summary>
        public static readonly BindablePropertyKey IsValidPropertyKey =
            BindableProperty.CreateReadOnly(propertyName: "IsValid", returnType: typeof(Boolean), declaringType: typeof(MaxBSTRemarkLengthValidator), defaultValue: default(Boolean));

        public static readonly BindableProperty IsValidProperty = IsValidPropertyKey.BindableProperty;

        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(propertyName: "MaxLength", returnType: typeof(int), declaringType: typeof(MaxBSTRemarkLengthValidator), defaultValue: default(int));

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            private set { SetValue(IsValidPropertyKey, value); }
        }

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        protected override void OnAttachedTo(Editor bindable)
        {
            bindable.TextChanged += bindable_TextChanged;
        }

        private void bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e == null)
                return;

            if (e.NewTextValue == null)
                return;

            if (sender == null)
                return;

            // For example, with MaxLength 5, the text "abcdefg" becomes "abcde". Setting Text
            // raises TextChanged again with five characters, and that second pass leaves the text
            // unchanged.
            if (e.NewTextValue.Length > 0 && e.NewTextValue.Length > MaxLength)
                ((Editor)sender).Text = e.NewTextValue.Substring(0, MaxLength);

            if (((Editor)sender).Text == null)
                return;

            // Text is read back after any trimming, so this is normally true once a cut has
            // happened.
            IsValid = ((Editor)sender).Text.Length <= MaxLength;
        }

        protected override void OnDetachingFrom(Editor bindable)
        {
            bindable.TextChanged -= bindable_TextChanged;
        }
    }
}
