using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Xunit;

namespace PasswordChecker.Tests
{
    // One class, so that these tests never run in parallel: Application.Current and the focus are
    // static in the phone stand-in.
    public class MainPageTests
    {
        // Starts the app as the phone does: a new App, its RootFrame navigated to the manifest's
        // start page.
        private static App Start()
        {
            var app = new App();
            XDocument manifest = XDocument.Load(typeof(App).Assembly.GetManifestResourceStream("WMAppManifest.xml"));
            string startPage = manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage").Value;
            app.RootFrame.Navigate(new Uri("/" + startPage, UriKind.Relative));
            return app;
        }

        private static string Text(MainPage page, string name)
        {
            return ((TextBlock)page.FindName(name)).Text;
        }

        [Fact]
        public void StartOpensMainPageWithTheBoxFocused()
        {
            App app = Start();

            var page = Assert.IsType<MainPage>(app.RootFrame.Content);
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.Equal("PASSWORD CHECKER", Text(page, "ApplicationTitle"));
            Assert.Same(page.FindName("myPasswordBox"), FocusManager.GetFocusedElement());
        }
    }
}
