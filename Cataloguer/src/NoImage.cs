using System;
using System.IO;

namespace Cataloguer
{
	/// <summary>
	/// The "no image available" picture that ships with the program, shown for a catalogued
	/// picture whose file is gone.
	/// </summary>
	public static class NoImage
	{
		public static string FileName
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "no_image_available.jpg"); }
		}
	}
}
