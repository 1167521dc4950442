// Stand-in for the phone: starts PasswordChecker as the phone does (creates App, raises Launching,
// opens the start page that the app manifest names) and prints what the page shows. Each line of
// standard input is typed into the focused password box, or, written as [Clear], taps the button
// of that content; the page is printed again after each. At the end of input it raises Closing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Microsoft.Phone.Shell;
using PasswordChecker;

namespace PhoneHost
{
    internal static class Program
    {
        private static void Main()
        {
            var app = new App();
            XDocument manifest = XDocument.Load(typeof(App).Assembly.GetManifestResourceStream("WMAppManifest.xml"));
            string startPage = manifest.Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
            PhoneApplicationService.Current.RaiseLaunching();
            app.RootFrame.Navigate(new Uri("/" + startPage, UriKind.Relative));
            Print(app.RootFrame);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Length > 1 && line.StartsWith("[") && line.EndsWith("]"))
                {
                    string content = line.Substring(1, line.Length - 2);
                    Elements(app.RootFrame).OfType<Button>().FirstOrDefault(button => (string)button.Content == content)?.Tap();
                }
                else
                {
                    ((PasswordBox)FocusManager.GetFocusedElement()).Password = line;
                }
                Print(app.RootFrame);
            }
            PhoneApplicationService.Current.RaiseClosing();
        }

        // The element and all it holds, in page order.
        private static IEnumerable<object> Elements(object element)
        {
            yield return element;
            var content = element as ContentControl;
            IEnumerable<object> children = element is Panel panel ? panel.Children
                : content?.Content != null ? new[] { content.Content } : new object[0];
            foreach (object child in children)
            {
                foreach (object inner in Elements(child))
                    yield return inner;
            }
        }

        private static void Print(object root)
        {
            foreach (TextBlock block in Elements(root).OfType<TextBlock>().Where(block => block.Text != ""))
                Console.WriteLine(block.Text);
            Console.WriteLine();
        }
    }
}
