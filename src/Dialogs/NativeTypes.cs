namespace Dialogs
{
	internal interface IFileDialogCustomize
	{
	}

	internal interface IFileDialog
	{
	}

	internal interface IFileDialogEvents
	{
	}
}
