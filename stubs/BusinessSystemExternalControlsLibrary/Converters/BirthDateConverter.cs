// Stand-in for BusinessSystemExternalControlsLibrary's BirthDateConverter: a birth date as its
// short date text. It is called directly, not bound, so it implements no WPF interface.
using System;
using System.Globalization;

namespace BusinessSystemExternalControlsLibrary.Converters
{
    public class BirthDateConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime))
                return value;

            return ((DateTime)value).ToString("d", culture ?? CultureInfo.CurrentCulture);
        }
    }
}
