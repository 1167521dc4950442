// The half of MainPage that the phone SDK generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace PasswordChecker
{
    public partial class MainPage : PhoneApplicationPage
    {
        internal Grid LayoutRoot;
        internal StackPanel TitlePanel;
        internal TextBlock ApplicationTitle;
        internal TextBlock PageTitle;
        internal Grid ContentPanel;
        internal PasswordBox myPasswordBox;
        internal TextBlock myTextBlock;
        internal TextBlock textBlockFel;
        internal TextBlock textBlockFelTva;
        internal TextBlock textBlockFelTre;
        internal TextBlock crackTimeTextblock;
        internal TextBlock crackedInTimeTextBlock;
        internal Button myButton;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/PasswordChecker;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            TitlePanel = (StackPanel)FindName("TitlePanel");
            ApplicationTitle = (TextBlock)FindName("ApplicationTitle");
            PageTitle = (TextBlock)FindName("PageTitle");
            ContentPanel = (Grid)FindName("ContentPanel");
            myPasswordBox = (PasswordBox)FindName("myPasswordBox");
            myTextBlock = (TextBlock)FindName("myTextBlock");
            textBlockFel = (TextBlock)FindName("textBlockFel");
            textBlockFelTva = (TextBlock)FindName("textBlockFelTva");
            textBlockFelTre = (TextBlock)FindName("textBlockFelTre");
            crackTimeTextblock = (TextBlock)FindName("crackTimeTextblock");
            crackedInTimeTextBlock = (TextBlock)FindName("crackedInTimeTextBlock");
            myButton = (Button)FindName("myButton");
        }
    }
}
