namespace Taskbar
{
	internal enum ThumbButtonOptions
	{
	}

	internal enum SetTabPropertiesOption
	{
	}

	internal enum KnownDestinationCategory
	{
	}

	internal enum ShellAddToRecentDocs
	{
	}
}
