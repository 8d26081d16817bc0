/*
 * Drop-down button that loads its own style from a packaged resource dictionary and marks itself
 * invalid while Content is null. Focus, blur, drop-down close and load each re-check Content and
 * move the control to the InvalidFocused, InvalidUnfocused or Valid visual state. Because
 * useTransitions is false, each switch happens at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Chromes;

namespace TreeViewInDropDownButton
{
    public class CustomRadDropDownButton : RadDropDownButton
    {
        private BindingExpression _content;
        private ValidationTooltip _validationTooltip;

        public CustomRadDropDownButton()
        {
            // The dictionary is merged before the style lookup below, which reads the style key
            // from this control's Resources.
            this.Resources.MergedDictionaries.Add(new ResourceDictionary()
            {
                 Source = new Uri("/TreeViewInDropDownButton;component/RadDropDownButton.xaml", UriKind.Relative)
            });

            this.Style = (Style) this.Resources["RadDropDownButtonStyle"];
            Loaded += new RoutedEventHandler(CustomRadDropDownButton_Loaded);
            this.DropDownClosed += new RoutedEventHandler(CustomRadDropDownButton_DropDownClosed);
            this.LostFocus += new RoutedEventHandler(CustomRadDropDownButton_LostFocus);
            this.GotFocus += new RoutedEventHandler(CustomRadDropDownButton_GotFocus);
        }

        void CustomRadDropDownButton_GotFocus(object sender, RoutedEventArgs e)
        {
            RadDropDownButton button = (RadDropDownButton)sender;
            // A focused button with no Content shows the focused invalid state. Any non-null
            // Content, even an empty string, counts as valid.
            if (button.Content == null)
                VisualStateManager.GoToState(button, "InvalidFocused", false);
            else
                VisualStateManager.GoToState(button, "Valid", false);
        }

        void CustomRadDropDownButton_LostFocus(object sender, RoutedEventArgs e)
        {
            RadDropDownButton button = (RadDropDownButton)sender;
            if (button.Content == null)
                VisualStateManager.GoToState(button, "InvalidUnfocused", false);
            else
                VisualStateManager.GoToState(button, "Valid", false);
        }

        private void CustomRadDropDownButton_DropDownClosed(object sender, RoutedEventArgs e)
        {
            RadDropDownButton button = (RadDropDownButton)sender;
            if (button.Content == null)
            {
                // Closing the drop-down can leave focus on the button or elsewhere, so the focus
                // state is read here rather than assumed.
                if (button.IsFocused)
                    VisualStateManager.GoToState(button, "InvalidFocused", false);
                else
                    VisualStateManager.GoToState(button, "InvalidUnfocused", false);
            }
            else
            {
                VisualStateManager.GoToState(button, "Valid", false);
            }
        }

        private void CustomRadDropDownButton_Loaded(object sender, RoutedEventArgs e)
        {
            RadDropDownButton button = (RadDropDownButton)sender;

            // The check is queued on the dispatcher so it runs after the Loaded handlers return.
            // When Content is already set, nothing is applied here and the current state stays.
            Dispatcher.BeginInvoke(() =>
            {
                if (button.Content == null)
                {
                    if (button.IsFocused)
                        VisualStateManager.GoToState(button, "InvalidFocused", false);
                    else
                        VisualStateManager.GoToState(button, "InvalidUnfocused", false);
                }
            });
        }
    }
}
