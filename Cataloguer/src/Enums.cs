namespace Cataloguer
{
	/// <summary>
	/// What a catalogue window is doing: capturing shows the category tree, searching the
	/// criteria panel.
	/// </summary>
	public enum FormModes
	{
		Capturing,
		Searching
	}

	/// <summary>
	/// Which view of pictures a window shows; selection-based commands read from it.
	/// </summary>
	public enum CurrentViews
	{
		ThumbnailView,
		PictureProperties
	}
}
