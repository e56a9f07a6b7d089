using System;
using System.Collections.Generic;

namespace Cataloguer
{
	/// <summary>
	/// The values of a picture's catalogue fields, as the image browser and the HTML pages show them.
	/// </summary>
	internal static class CatalogueFields
	{
		internal static readonly string[] Names = { "sAttribute1", "sAttribute2", "sAttribute3", "sAttribute4", "sAttribute5", "sAttribute6",
			"iAttribute1", "iAttribute2", "iAttribute3", "iAttribute4", "mAttribute1", "mAttribute2",
			"bAttribute1", "bAttribute2", "dAttribute1", "dAttribute2", "xAttribute1" };

		/// <summary>
		/// Each used field of the picture as its friendly name and its value as text; an unset date
		/// (DateTime.MinValue) is empty, as the data panel shows nothing for it.
		/// </summary>
		internal static IEnumerable<KeyValuePair<string, string>> Used(Catalog Catalog, File Picture)
		{
			foreach (string Name in Names)
			{
				Field Field = (Field)Catalog.Fields[Name];
				if (Field != null && Field.Used)
				{
					object Value = typeof(File).GetField(Name).GetValue(Picture);
					yield return new KeyValuePair<string, string>(Field.FriendlyName,
						Value is DateTime ? ((DateTime)Value == DateTime.MinValue ? "" : ((DateTime)Value).ToShortDateString())
							: Convert.ToString(Value));
				}
			}
		}
	}
}
