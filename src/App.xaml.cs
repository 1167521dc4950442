/*
 * Sets up the phone application. The constructor hooks the unhandled-exception handler, loads the
 * XAML and builds the root frame. When a debugger is attached, it also turns on the frame-rate
 * counter and disables idle detection. The frame becomes the visible root only after its first
 * navigation. Navigation failures and unhandled exceptions break into an attached debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PasswordChecker
{
    public partial class App : Application
    {
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Guards InitializePhoneApplication so a second call neither creates another frame nor
        /// subscribes the handlers twice.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        public App()
        {
            // Subscribed before the initialization calls below so that exceptions thrown during
            // them already reach the handler.
            UnhandledException += Application_UnhandledException;
            InitializeComponent();
            InitializePhoneApplication();

            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // RootVisual is assigned only once the first page has navigated, so the frame is shown
            // when it already holds content.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Unsubscribing makes this a one-time step; later navigations leave RootVisual
            // unchanged.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}
