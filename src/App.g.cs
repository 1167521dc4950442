// The half of App that the phone SDK generates from App.xaml.
using System;
using System.Windows;

namespace PasswordChecker
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/PasswordChecker;component/App.xaml", UriKind.Relative));
        }
    }
}
