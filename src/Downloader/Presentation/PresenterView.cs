namespace Downloader.Presentation
{
    using Downloader.Core;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The main window: the list of locations, the backup check box and the current target's path.
    /// </summary>
    public class PresenterView : Form
    {
        private ApplicationHost.Context context;
        internal ListBox LocationList;
        internal CheckBox BackupBox;
        internal Label TargetPath;

        internal PresenterView(ApplicationHost.Context context)
        {
            this.context = context;
            Text = "Downloader";
            TargetPath = new Label { Dock = DockStyle.Bottom };
            BackupBox = new CheckBox { Dock = DockStyle.Bottom, Text = "Backup", Enabled = false };
            LocationList = new ListBox { Dock = DockStyle.Fill };
            foreach (Location location in context.Locations)
                LocationList.Items.Add(location.Path);
            LocationList.SelectedIndexChanged += OnLocationClicked;
            BackupBox.CheckedChanged += OnBackupClicked;
            Controls.Add(LocationList);
            Controls.Add(BackupBox);
            Controls.Add(TargetPath);
        }

        internal void ShowTarget(NavigationTarget target)
        {
            TargetPath.Text = target.Location.Path;
        }

        private void OnLocationClicked(Object sender, EventArgs args)
        {
            Int32 index = LocationList.SelectedIndex;
            BackupBox.Enabled = index >= 0;
            if (index >= 0)
                context.RaiseSelectionChanged(this, new SelectionEventArgs(new LocationListItem(context.Locations[index], index)));
            OnBackupClicked(sender, args);
        }

        private void OnBackupClicked(Object sender, EventArgs args)
        {
            context.RaiseBackupStateChanged(this, new BackupStateEventArgs(BackupBox.Enabled, BackupBox.Checked));
        }
    }
}
