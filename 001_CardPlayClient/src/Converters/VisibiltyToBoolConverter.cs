/*
 * Converts between WPF Visibility and bool in either direction. By default Convert maps Visibility
 * to bool and ConvertBack maps bool to Visibility, and setting Inverted swaps the two so one class
 * serves either binding. Not flips the sense of the bool on both paths. An input of the wrong type
 * yields DependencyProperty.UnsetValue instead of throwing.
 */
namespace CardPlay.Client.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class VisibiltyToBoolConverter : IValueConverter
    {
        public VisibiltyToBoolConverter()
        {
            Not         = false;
            Inverted    = false;
        }

        public bool         Inverted
        {
            get;
            set;
        }

        public bool         Not
        {
            get;
            set;
        }

        private object      VisibilityToBool(Object value)
        {
            if (!(value is Visibility))
                return DependencyProperty.UnsetValue;

            // Equality binds tighter than XOR, so Visible gives true, Hidden or Collapsed give
            // false, and Not then flips the result.
            return (Visibility)value == Visibility.Visible ^ Not;
        }

        private Object      BoolToVisibility(Object value)
        {
            if (!(value is bool))
                return DependencyProperty.UnsetValue;

            // The false side maps to Collapsed, never Hidden, so a Hidden value passed through
            // both conversions comes back as Collapsed.
            return (bool)value ^ Not ? Visibility.Visible : Visibility.Collapsed;
        }

        public Object       Convert(Object      value,
                                    Type        targetType,
                                    Object      parameter,
                                    CultureInfo culture)
        {
            return Inverted
                   ? BoolToVisibility(value)
                   : VisibilityToBool(value);
        }

        public Object       ConvertBack(Object      value,
                                        Type        targetType,
                                        Object      parameter,
                                        CultureInfo culture)
        {
            return Inverted
                   ? VisibilityToBool(value)
                   : BoolToVisibility(value);
        }
    }
}
