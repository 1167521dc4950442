// Stand-in for the phone's own controls and shell service: only the types and members that
// PasswordChecker and its XAML use. The host program raises Launching and Closing.
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
    }

    public class PhoneApplicationFrame : ContentControl
    {
        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Opens the page whose XAML the app's assembly holds under the uri's path.
        public void Navigate(Uri source)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            Type pageType = null;
            using (Stream stream = assembly.GetManifestResourceStream(source.OriginalString.TrimStart('/')))
            {
                XAttribute pageClass = stream == null ? null : XElement.Load(stream).Attribute(Application.X + "Class");
                if (pageClass != null)
                    pageType = assembly.GetType(pageClass.Value);
            }
            if (pageType == null || !pageType.IsSubclassOf(typeof(PhoneApplicationPage)))
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            // In this stub navigation runs synchronously and returns nothing, so Content,
            // Navigated and the page's Loaded are all done when Navigate returns; the phone's
            // frame navigates asynchronously and returns a bool.
            var page = (PhoneApplicationPage)Activator.CreateInstance(pageType);
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.RaiseLoaded();
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ClosingEventArgs> Closing;

        /// <summary>
        /// This stub never raises Activated or Deactivated.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public void RaiseLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        public void RaiseClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }
}
