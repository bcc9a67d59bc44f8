/*
 * Cuts an attached Entry's text to MaxLength characters each time the text changes.
 */
using Xamarin.Forms;

namespace calletia.forms
{
    public class MaxLengthValidator: Behavior<Entry>
    {
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(MaxLengthValidator), default(int));

        public int MaxLength {
            get { return (int)GetValue (MaxLengthProperty); }
            set { SetValue (MaxLengthProperty, value); }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += bindable_TextChanged;
        }

        void bindable_TextChanged (object sender, TextChangedEventArgs e)
        {
            // Setting Text raises TextChanged again, but the shortened value fails the length
            // test, so it stops there. With MaxLength 5, "abcdef" becomes "abcde"; with the
            // default of 0, any non-empty text is cleared.
            if (e.NewTextValue != null && e.NewTextValue.Length > 0 && e.NewTextValue.Length > MaxLength) {
                ((Entry)sender).Text = e.NewTextValue.Substring (0, MaxLength);
            }
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= bindable_TextChanged;
        }
    }
}
