/*
 * Tests that open catalogues through a new Workspace and check four things: what a saved picture's
 * fields read back as after reopening, how filters built from a field's FilterText compare dates,
 * amounts, yes/no and text under a day-first, decimal-comma culture, which catalogues the
 * workspace reports as loaded, and the thirty-day evaluation read from a first-start record. The
 * helpers work on the fixture's NewCatalogue and Pictures paths.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Cataloguer;
using Xunit;

namespace Tests
{
	// The catalogue classes over the Jet stand-in, with the SQL the program sends.
	public class CatalogueDataTests : CataloguerFixture
	{
		Catalog Load(string file)
		{
			return new Workspace().Catalogs.LoadCatalog(file);
		}

		/// <summary>
		/// Sets one field of each kind and asserts that Save succeeds; the text holds an
		/// apostrophe, which a quoted SQL literal has to escape.
		/// </summary>
		Cataloguer.File Picture(Catalog catalog, string name, DateTime taken, decimal price, bool favourite)
		{
			var picture = catalog.Files.Add(Path.Combine(Pictures, name), "Birds", "Owls");
			picture.sAttribute2 = "O'Neil's " + name;
			picture.iAttribute1 = 42;
			picture.mAttribute1 = price;
			picture.bAttribute1 = favourite;
			picture.dAttribute1 = taken;
			Assert.True(picture.Save());
			return picture;
		}

		/// <summary>
		/// Builds the filter as "1=1 and fil_" followed by the field's FilterText, reloads the
		/// files, and returns their bare names sorted, so the result does not depend on load order.
		/// </summary>
		string[] Found(Catalog catalog, string field, string op, string criteria)
		{
			catalog.Filter = "1=1 and fil_" + ((Field)catalog.Fields[field]).FilterText(op, criteria);
			catalog.Files.LoadEnum();
			return catalog.Files.Keys.Cast<string>().Select(Path.GetFileName).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void SavedFieldsComeBackAfterReopening()
		{
			var file = NewCatalogue();
			var catalog = Load(file);
			Picture(catalog, "red.jpg", new DateTime(2004, 6, 1), 12.5m, true);
			catalog.Files.Add(Path.Combine(Pictures, "green.jpg"));
			// Adding a path that is already in the catalogue must throw exactly Exception, since
			// Assert.Throws does not accept subclasses.
			Assert.Throws<Exception>(() => catalog.Files.Add(Path.Combine(Pictures, "green.jpg")));
			catalog.Close();

			var again = Load(file);
			var red = (Cataloguer.File)again.Files[Path.Combine(Pictures, "red.jpg")];
			// The date field that was never set reads back as DateTime.MinValue.
			Assert.Equal(new object[] { "O'Neil's red.jpg", 42, 12.5m, true, new DateTime(2004, 6, 1), DateTime.MinValue, "Birds", "Owls" },
				new object[] { red.sAttribute2, red.iAttribute1, red.mAttribute1, red.bAttribute1, red.dAttribute1, red.dAttribute2, red.Category, red.SubCategory });
			var green = (Cataloguer.File)again.Files[Path.Combine(Pictures, "green.jpg")];
			// A picture added with only its path gets its file name in sAttribute1, and empty,
			// zero, false or default values everywhere else, including an empty category.
			Assert.Equal(new object[] { green.FileName, "", 0m, false, default(DateTime), "" },
				new object[] { green.sAttribute1, green.sAttribute2, green.mAttribute1, green.bAttribute1, green.dAttribute1, green.Category });
		}

		[Fact]
		public void SearchesCompareDatesNumbersAndYesNoByValue()
		{
			// A regional format with the day first and a decimal comma.
			var culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var catalog = Load(NewCatalogue());
				Picture(catalog, "red.jpg", new DateTime(2004, 6, 1), 9.5m, true);
				Picture(catalog, "green.jpg", new DateTime(2010, 1, 15), 10.25m, false);
				// Neither "2005 Jan 1" nor "2004/6/1" is in de-DE's own order, yet both must be
				// read as dates; "<=" still keeps red, taken on exactly 1 June 2004.
				Assert.Equal(new[] { "green.jpg" }, Found(catalog, "dAttribute1", ">", "2005 Jan 1"));
				Assert.Equal(new[] { "red.jpg" }, Found(catalog, "dAttribute1", "<=", "2004/6/1"));
				Assert.Equal(new[] { "green.jpg" }, Found(catalog, "mAttribute1", ">", "10"));
				// Under de-DE, "9,75" means 9.75, which leaves out red at 9.5 and keeps green at
				// 10.25.
				Assert.Equal(new[] { "green.jpg" }, Found(catalog, "mAttribute1", ">", "9,75"));
				Assert.Equal(new[] { "red.jpg" }, Found(catalog, "bAttribute1", "=", "1"));
				// The lower-case "o'neil" matches both "O'Neil's …" values, so the like search
				// ignores case and the apostrophe survives quoting.
				Assert.Equal(new[] { "green.jpg", "red.jpg" }, Found(catalog, "sAttribute2", "like", "o'neil"));
			}
			finally
			{
				// Restores the culture so that later tests run under their own.
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void CataloguesKnowWhichFilesAreLoaded()
		{
			var workspace = new Workspace();
			var file = NewCatalogue();
			var catalog = workspace.Catalogs.LoadCatalog(file);
			Assert.True(workspace.Catalogs.IsLoaded(file));
			Assert.Same(catalog, workspace.Catalogs[0]);
			Assert.False(workspace.Catalogs.IsLoaded(Path.Combine(Folder, "Other.cml")));
			catalog.Close();
			Assert.False(workspace.Catalogs.IsLoaded(file));
		}

		[Fact]
		public void TheEvaluationRunsThirtyDays()
		{
			var record = Path.Combine(Config.RecordFolder, "firststart");
			try
			{
				// The record holds the first start in round-trip "o" form; 29 days back is still
				// inside the evaluation and 31 days back is past it.
				System.IO.File.WriteAllText(record, DateTime.Now.AddDays(-29).ToString("o", CultureInfo.InvariantCulture));
				Assert.False(new Config().EvaluationExpired);
				System.IO.File.WriteAllText(record, DateTime.Now.AddDays(-31).ToString("o", CultureInfo.InvariantCulture));
				Assert.True(new Config().EvaluationExpired);
			}
			finally
			{
				// Deletes the record so that other tests start without one.
				System.IO.File.Delete(record);
			}
		}
	}
}
