/*
 * Tests the schema 3 to 4 global data migration on real files in a temporary directory. Each test
 * writes a panel file and an unrelated file into a source directory through the shared helper,
 * migrates it, and checks the destination, the returned flag and, in one test, that the source
 * stays unchanged.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Torrimex.Navsuite.DataMigration.Tests
{
	public class GlobalDataFromSchema_3_ToSchema_4_MigratorTests
	{
		readonly DirectoryInfo root = Directory.CreateTempSubdirectory();

		/// <summary>
		/// Writes the files into a new source directory, migrates it and returns the destination.
		/// </summary>
		DirectoryInfo Migrate(string panelName, string panel, out bool success)
		{
			DirectoryInfo from = root.CreateSubdirectory("from");
			File.WriteAllText(Path.Combine(from.FullName, panelName), panel);
			File.WriteAllText(Path.Combine(from.FullName, "Other.xml"), "<Other>ETA</Other>");
			// Only the path is built, so the migration itself must create the destination.
			DirectoryInfo to = new DirectoryInfo(Path.Combine(root.FullName, "to"));
			success = GlobalDataFromSchema_3_ToSchema_4_Migrator.Migrate(from, to);
			// Runs even when the migration reports failure, so both tests require the unrelated
			// file to be copied verbatim.
			Assert.Equal("<Other>ETA</Other>", File.ReadAllText(Path.Combine(to.FullName, "Other.xml")));
			return to;
		}

		[Fact]
		public void MigratePrefixesTitlesAndUnitsAndRenamesTheEtaTitle()
		{
			string[][] rows = { new[] { "Title", "ETA" }, new[] { "Title", "Speed" },
				new[] { "Units", "ETA" }, new[] { "Units", "knots" }, new[] { "Label", "ETA" } };
			string panel = new XElement("InstrumentFormPanel", rows.Select(row => new XElement("GaugeAttributes",
				new XElement("AttributeName", row[0]), new XElement("AttributeValue", row[1])))).ToString();
			DirectoryInfo to = Migrate("InstrumentFormPanel.xml", panel, out bool success);
			Assert.True(success);
			XElement migrated = XElement.Load(Path.Combine(to.FullName, "InstrumentFormPanel.xml"));
			// Row by row: Title ETA becomes "@ETA Wpt", Title Speed "@Speed", Units ETA "@ETA",
			// Units knots "@knots", and the Label row is untouched.
			Assert.Equal(new[] { "@ETA Wpt", "@Speed", "@ETA", "@knots", "ETA" },
				migrated.Elements("GaugeAttributes").Select(row => (string)row.Element("AttributeValue")));
			Assert.Equal(panel, File.ReadAllText(Path.Combine(root.FullName, "from", "InstrumentFormPanel.xml")));
		}

		[Fact]
		public void MigrateReturnsFalseForAMalformedPanelFile()
		{
			// The root element is never closed, so the panel is not well-formed XML.
			Migrate("instrumentformpanel.xml", "<InstrumentFormPanel>", out bool success);
			Assert.False(success);
		}
	}
}
