/*
 * Converter returning true only when the same non-null object arrives twice in a row; ConvertBack
 * returns the last one seen.
 */
using System;
using System.Windows.Data;

namespace TreeViewInDropDownButton
{
    public class ObjectToFalseConverter : IValueConverter
    {
        private WeakReference oldValue = new WeakReference(null);

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert(A) stores A and gives false, and a repeat Convert(A) gives true. Once A is
            // collected, the weak reference reads null, giving false.
            if (value != oldValue.Target || oldValue.Target == null)
            {
                oldValue.Target = value;
                return false;
            }

            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return oldValue.Target;
        }

        #endregion
    }

}
