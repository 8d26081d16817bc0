// Stand-in for the drop-down control library's RadDropDownButton and ValidationTooltip.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDropDownButton : ContentControl
    {
        private bool _isOpen;
        private object _dropDownContent;

        /// <summary>
        /// Closing the drop-down raises DropDownClosed.
        /// </summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                // Opening raises nothing here; the Telerik control also raises DropDownOpened.
                bool closing = _isOpen && !value;
                _isOpen = value;
                if (closing && DropDownClosed != null)
                    DropDownClosed(this, new RoutedEventArgs());
            }
        }

        public object DropDownContent
        {
            get { return _dropDownContent; }
            set { _dropDownContent = value; }
        }

        public bool IsFocused
        {
            get { return Control.Focused == this; }
        }

        public event RoutedEventHandler DropDownClosed;
    }
}

namespace Telerik.Windows.Controls.Chromes
{
    public class ValidationTooltip
    {
    }
}
