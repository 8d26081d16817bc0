// What a XAML build writes for App.xaml and MainPage.xaml.
using System;
using System.Windows;

namespace TreeViewInDropDownButton
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeViewInDropDownButton;component/App.xaml", UriKind.Relative));
        }
    }

    public partial class MainPage
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeViewInDropDownButton;component/MainPage.xaml", UriKind.Relative));
        }
    }
}
