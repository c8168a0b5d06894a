using System;
using System.Collections.Generic;
using System.Linq;
using Downloader.Core;
using Downloader.Presentation;
using FirmwareDownloader;
using Xunit;

namespace Downloader.Tests
{
    public class MainWindowTests
    {
        private readonly MainFormAdapter adapter;
        private readonly MainPresenter presenter;
        private readonly PresenterView view;

        public MainWindowTests()
        {
            presenter = Program.CreateMainWindow(new[] { "/tmp/a", "/tmp/b", "/tmp/c" }, out adapter);
            view = presenter.GetView();
        }

        private List<Location> Locations => adapter.GetManagedEntries().ToList();

        [Fact]
        public void StartListsOneLocationPerFolder()
        {
            Assert.Equal(new object[] { "/tmp/a", "/tmp/b", "/tmp/c" }, view.LocationList.Items.Cast<object>());
            Assert.Equal(new[] { "/tmp/a", "/tmp/b", "/tmp/c" }, Locations.Select(l => l.Path));
        }

        [Fact]
        public void ClickingARowSelectsItAndTellsTheHandlers()
        {
            var heard = new List<string>();
            adapter.AddSelectedLocationChanged((s, e) => heard.Add(e.Location.Path));
            view.LocationList.SelectedIndex = 1;
            Assert.Equal(1, adapter.GetSelectedLocationIndex());
            Assert.Equal("/tmp/b", adapter.GetSelectedLocation().Path);
            Assert.Equal(new[] { "/tmp/b" }, heard);
        }

        [Fact]
        public void SelectionOutsideTheListOrOfAMisplacedItemIsRefused()
        {
            adapter.SelectLocation(2);
            Assert.False(adapter.SelectLocation(3));
            Assert.False(adapter.SelectLocation(-1));
            Assert.False(adapter.SelectLocation(new LocationListItem(Locations[0], 1)));
            Assert.Equal(2, adapter.GetSelectedLocationIndex());
            Assert.True(adapter.SelectLocation(new LocationListItem(Locations[0], 0)));
            Assert.Equal(0, adapter.GetSelectedLocationIndex());
        }

        [Fact]
        public void RemovedHandlerHearsNothing()
        {
            int kept = 0, removed = 0;
            EventHandler<LocationEventArgs> gone = (s, e) => removed++;
            adapter.AddSelectedLocationChanged((s, e) => kept++);
            adapter.AddSelectedLocationChanged(gone);
            adapter.RemoveSelectedLocationChanged(gone);
            adapter.SelectLocation(1);
            Assert.Equal(1, kept);
            Assert.Equal(0, removed);
        }

        [Fact]
        public void RefreshReappliesTheSelectionToTheListAsItStands()
        {
            var list = (List<Location>)adapter.GetManagedEntries();
            var heard = new List<string>();
            adapter.SelectLocation(1);
            adapter.AddSelectedLocationChanged((s, e) => heard.Add(e.Location.Path));
            list.RemoveAt(0);
            adapter.Refresh();
            Assert.Equal(new[] { "/tmp/c" }, heard);
            list.RemoveAt(1);
            adapter.Refresh();
            Assert.Equal(-1, adapter.GetSelectedLocationIndex());
            Assert.Null(adapter.GetSelectedLocation());
        }

        [Fact]
        public void BackupStateFollowsTheWindow()
        {
            Assert.False(adapter.GetIsBackupEnabled());
            view.LocationList.SelectedIndex = 0;
            view.BackupBox.Checked = true;
            Assert.True(adapter.GetIsBackupEnabled());
            Assert.True(adapter.GetIsBackupSelected());
            view.BackupBox.Checked = false;
            Assert.False(adapter.GetIsBackupSelected());
        }

        [Fact]
        public void PickNavigatesAndTheViewShowsThePath()
        {
            view.LocationList.SelectedIndex = 2;
            Assert.Equal("/tmp/c", presenter.GetCurrentTarget().Location.Path);
            Assert.Equal("/tmp/c", view.TargetPath.Text);
        }

        [Fact]
        public void NavigationFollowsTheSettings()
        {
            view.LocationList.SelectedIndex = 0;
            NavigationTarget target = presenter.GetCurrentTarget();
            view.LocationList.SelectedIndex = 1;
            view.LocationList.SelectedIndex = 0;
            Assert.NotSame(target, presenter.GetCurrentTarget());

            target = presenter.GetCurrentTarget();
            view.LocationList.SelectedIndex = -1;
            view.LocationList.SelectedIndex = 0;
            Assert.Same(target, presenter.GetCurrentTarget());

            presenter.AlwaysNavigate = true;
            view.LocationList.SelectedIndex = -1;
            view.LocationList.SelectedIndex = 0;
            Assert.NotSame(target, presenter.GetCurrentTarget());

            presenter.AlwaysNavigate = false;
            presenter.NavigateOnce = false;
            view.LocationList.SelectedIndex = 1;
            Assert.Equal("/tmp/a", presenter.GetCurrentTarget().Location.Path);

            var forced = new NavigationTarget(Locations[2]);
            presenter.SetCurrentTarget(forced);
            Assert.Same(forced, presenter.GetCurrentTarget());
            Assert.Equal("/tmp/c", view.TargetPath.Text);
        }
    }
}
