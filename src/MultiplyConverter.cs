/*
 * Multi-binding converter that returns the product of its double inputs as one value, for one-way
 * bindings only, since ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace PrivaTra
{ 
    public class MultiplyConverter : IMultiValueConverter
    {
        /// Implement IMultiValueConverter.Convert.
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting at 1 means inputs that are not doubles, such as an unset value before a
            // source resolves, are skipped instead of zeroing the result: {2.0, "x", 3.5} gives
            // 7.0, and an empty array gives 1.
            double product = 1;
        
            for (int i = 0; i < values.Length; i++)
            {
            
                if (values[i] is double)
                {
                    product *= (double)values[i];
                }
                  
            }
      
            return product;
        }

        /// Implement IMultiValueConverter.ConvertBack.
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new Exception("Not implemented");
        }
    }
}
