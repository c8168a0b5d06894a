namespace Downloader.Presentation
{
    using Downloader.Core;
    using System;

    /// <summary>
    /// Presenter for the main window, holding the current view and the navigation settings.
    /// </summary>
    public class MainPresenter
    {
        /// <summary>
        /// Lock object for the presenter's shared state.
        /// </summary>
        private System.Object syncRoot;
        private PresenterView view;

        internal MainPresenter(ApplicationHost.Context context)
            { }

        public NavigationTarget GetCurrentTarget()
            { return null; }
        public void SetCurrentTarget(NavigationTarget target)
            { }

        public Boolean NavigateOnce
            { get { return true; } set { } }
        public Boolean AlwaysNavigate
            { get { return true; } set { } }

        private Boolean CanNavigate(NavigationTarget target)
            { return true; }

        /// <summary>
        /// Force selects navigation regardless of the NavigateOnce and AlwaysNavigate settings.
        /// </summary>
        private void Navigate(NavigationTarget target, Boolean force)
            { }

        public PresenterView GetView()
            { return null; }
        private void SetView(PresenterView value)
            { }
    }
}
