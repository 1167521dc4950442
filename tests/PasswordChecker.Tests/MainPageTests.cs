using System;
using System.Globalization;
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
        /// <summary>
        /// The order matters because Hints maps each text's index to N, C or S. For example, "Use
        /// special characters as well" is index 2 and gives 'S'. A block text missing from this
        /// array gives IndexOf -1, and "NCS"[-1] throws, so that test fails.
        /// </summary>
        private static readonly string[] hints =
        {
            "You should use numbers in your password, aswell",
            "You should use both upper and lower case",
            "Use special characters as well"
        };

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

        // Types the password into the box; an empty one is reached by erasing a typed character.
        private static MainPage Type(string password)
        {
            var page = (MainPage)Start().RootFrame.Content;
            var box = (PasswordBox)page.FindName("myPasswordBox");
            if (password == "")
                box.Password = "a";
            box.Password = password;
            return page;
        }

        private static string Text(MainPage page, string name)
        {
            return ((TextBlock)page.FindName(name)).Text;
        }

        // The hint blocks in order, each as N (numbers), C (case), S (special characters) or -.
        private static string Hints(MainPage page)
        {
            // Blocks reading the case hint, the special-character hint and "" become "CS-".
            return string.Concat(new[] { "textBlockFel", "textBlockFelTva", "textBlockFelTre" }
                .Select(name => Text(page, name))
                .Select(text => text == "" ? '-' : "NCS"[Array.IndexOf(hints, text)]));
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

        [Fact]
        public void TypingRatesThePasswordAndFillsTheHintBlocks()
        {
            MainPage page = Type("abc");

            Assert.Equal("Very Weak Password!", Text(page, "myTextBlock"));
            Assert.Equal("NCS", Hints(page));
        }

        [Fact]
        public void TypingShowsTheTimeToCrack()
        {
            // Under a culture with a decimal comma the text would read "6,5 months".
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            MainPage page = Type("Abcdefgh1!");

            Assert.Equal("6.5 months", Text(page, "crackedInTimeTextBlock"));
        }

        [Fact]
        public void ClearEmptiesTheBoxAndTheCrackTime()
        {
            MainPage page = Type("Abcdefgh1!");
            var box = (PasswordBox)page.FindName("myPasswordBox");
            var clear = (Button)page.FindName("myButton");
            // Focus is moved off the box first, so the last assertion shows that tapping Clear
            // puts focus back on the box.
            clear.Focus();

            clear.Tap();

            Assert.Equal("", box.Password);
            Assert.Equal("", Text(page, "crackedInTimeTextBlock"));
            Assert.Same(box, FocusManager.GetFocusedElement());
        }

        /// <summary>
        /// The "" case goes through Type's erase path, so the page handles an empty password that
        /// was reached by typing.
        /// </summary>
        [Theory]
        [InlineData("", "Invalid input")]
        [InlineData("abcdefgh", "Very Weak Password!")]
        [InlineData("abcdefghijkl", "Weak Password")]
        [InlineData("abc1", "Weak Password")]
        [InlineData("aBc", "Weak Password")]
        [InlineData("ABC", "Very Weak Password!")]
        [InlineData("abc!", "Weak Password")]
        [InlineData("a, c", "Very Weak Password!")]
        [InlineData("aaaaaaaaaaaaaaaaa", "Very Strong Password!")]
        public void ScoreRules(string password, string label)
        {
            Assert.Equal(label, Text(Type(password), "myTextBlock"));
        }

        /// <summary>
        /// Each expected string lists the hints top to bottom. For "abc1", the number hint is not
        /// needed, so the case hint shows in the first block and the third block is empty.
        /// </summary>
        [Theory]
        [InlineData("abc1", "CS-")]
        [InlineData("aBc", "NS-")]
        [InlineData("aB1", "S--")]
        [InlineData("a1!", "C--")]
        public void HintsMoveUpWhenAnEarlierOneIsNotNeeded(string password, string expected)
        {
            Assert.Equal(expected, Hints(Type(password)));
        }

        [Theory]
        [InlineData(4, "instantaneously")]
        [InlineData(6, "3.9 milliseconds")]
        [InlineData(7, "1 second")]
        [InlineData(8, "4.3 minutes")]
        [InlineData(9, "18.2 hours")]
        [InlineData(11, "138.1 years")]
        public void CrackTimeUnits(int length, string expected)
        {
            // Each password is length copies of lowercase 'a', so only the length changes from
            // case to case.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal(expected, Text(Type(new string('a', length)), "crackedInTimeTextBlock"));
        }
    }
}
