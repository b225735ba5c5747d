/*
 * Turns a string into a flag that is false only for the exact text "None" and true for anything
 * else, null included, while input that is not a string throws on the cast; ConvertBack returns
 * null, so bindings must be one-way.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace PrivaTra
{
    [ValueConversion(typeof(string), typeof(Boolean))]
    public class String2BoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String model = (String)value; 

            if (model == "None")
                return false;
            
            return true;


        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
