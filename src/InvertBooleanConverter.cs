/*
 * Negates a boolean for WPF data binding in both directions, so a control can bind to the opposite
 * of a bool property.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace PrivaTra
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InvertBooleanConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Unboxing throws on null or non-bool input; the other arguments are ignored.
            Boolean c = (Boolean)value;
            return !c;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            Boolean c = (Boolean)value;
            return !c;
        }
    }
}
