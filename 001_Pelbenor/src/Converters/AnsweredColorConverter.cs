/*
 * Turns a bool into a color for a view binding: true gives Colors.Green, while false or any
 * non-bool value, including null, gives Colors.White.
 */
using System;
using System.Globalization;

namespace Pelbenor.Converters
{
    public class AnsweredColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool input)
            {
                return input ? Colors.Green : Colors.White;
            }
            return Colors.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion runs one way only, so a binding that writes back throws.
            throw new NotSupportedException();
        }
    }
}
