using System.ComponentModel;
using System.Diagnostics;

namespace Cataloguer
{
	/// <summary>
	/// Opens an address or a document in the desktop's browser.
	/// </summary>
	public static class Browser
	{
		public static void Open(string Target)
		{
			try
			{
				Process.Start(Target);
			}
			catch (Win32Exception)
			{
				// Mono's shell execute never reaches the desktop's handler, so it is run by name.
				Process.Start("xdg-open", "\"" + Target + "\"");
			}
		}
	}
}
