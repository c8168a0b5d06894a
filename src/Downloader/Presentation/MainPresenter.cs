/*
 * Tracks the current navigation target and forwards it to a view built from the host context.
 * Selection changes raised by the context navigate without forcing, while SetCurrentTarget always
 * forces.
 */
namespace Downloader.Presentation
{
    using Downloader.Core;
    using System;

    public class MainPresenter
    {
        private System.Object syncRoot;
        private PresenterView view;
        private NavigationTarget currentTarget;
        private Boolean navigateOnce;
        private Boolean alwaysNavigate;

        internal MainPresenter(ApplicationHost.Context context)
        {
            syncRoot = new System.Object();
            navigateOnce = true;
            SetView(new PresenterView(context));
            context.SelectionChanged += (sender, args) => Navigate(new NavigationTarget(args.Item.Location), false);
        }

        public NavigationTarget GetCurrentTarget()
            { lock (syncRoot) return currentTarget; }
        public void SetCurrentTarget(NavigationTarget target)
            { Navigate(target, true); }

        public Boolean NavigateOnce
            { get { return navigateOnce; } set { navigateOnce = value; } }
        public Boolean AlwaysNavigate
            { get { return alwaysNavigate; } set { alwaysNavigate = value; } }

        private Boolean CanNavigate(NavigationTarget target)
        {
            if (alwaysNavigate)
                return true;
            // With alwaysNavigate false and navigateOnce true (the constructor default),
            // reselecting the current location is ignored and a different one is shown. With
            // navigateOnce false, every unforced navigation is skipped.
            return navigateOnce && (currentTarget == null || currentTarget.Location != target.Location);
        }

        private void Navigate(NavigationTarget target, Boolean force)
        {
            lock (syncRoot)
            {
                if (!force && !CanNavigate(target))
                    return;
                // The target is stored under the lock, but ShowTarget runs after release, so view
                // code never runs while syncRoot is held.
                currentTarget = target;
            }
            view.ShowTarget(target);
        }

        public PresenterView GetView()
            { return view; }
        private void SetView(PresenterView value)
            { view = value; }
    }
}
