/*
 * Runs the generic global-data migration from the source directory into the target directory, then
 * edits files in the target in place. Each target file whose lower-cased name is
 * instrumentformpanel.xml is loaded, its Title and Units gauge attribute values are rewritten, and
 * it is saved over itself. Any exception while handling a file is logged and recorded, and the
 * loop goes on to the remaining files.
 */
using System;
using System.IO;
using Torrimex.Navsuite.DataCommon;
using System.Security.Permissions;
using Torrimex.Navsuite.DatabaseServer;
using Torrimex.Navsuite.GenericDataMigration;
using Torrimex.Navsuite.Data.GlobalData;

namespace Torrimex.Navsuite.DataMigration
{
	/// <summary>
	/// Migrate From Schema 3 To Schema 4.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.Demand, PublicKey =
		"00240000048000009400000006020000002400005253413100040000010001006" +
		"F1F6A263BACCEBA23AA9400DDE9354FE7779BF2CB7B79813971BCD9A66FB23692A" +
		"CA9BC3786937DBF9FAC296E6C407C4EB3B71DFD8703A10311512639EF1A18B557E" +
		"C1D8E2984EDA208E4C0D41B8D779552CB4795B0958EDECE2F0969A297CA6DCEA5D" +
		"1A3DB09FB9CCB0D044BBDA1654CCFFDEBF8EF5A0E0DDB57885F4394C0")]
	public class GlobalDataFromSchema_3_ToSchema_4_Migrator
	{
		/// <summary>
		/// Tells the generic migrator which kind of data it is migrating.
		/// </summary>
		const DataType SchemaDataType = DataType.GlobalData;

		/// <summary>
		/// Returns true only when no per-file update threw; exceptions from the generic migration
		/// step are not caught here and reach the caller.
		/// </summary>
		public static bool Migrate(DirectoryInfo migrationFromSubdirectory,
										DirectoryInfo migrationToSubdirectory)
		{
            // Set when a file fails to update.
            bool failed = false;

			// Do the generic migration first.
			GenericMigrator.Migrate(migrationFromSubdirectory, migrationToSubdirectory, SchemaDataType);

            // Update @ instead of @@ in units and title
            foreach (FileInfo file in migrationToSubdirectory.GetFiles())
            {
                // The try sits inside the loop, so a failure on one file sets the flag but does
                // not stop the other files being processed.
                try
                {
                    string message;
                    // Lower-casing makes the match case-insensitive, so "InstrumentFormPanel.XML"
                    // also matches; every other file is left as the generic step wrote it.
                    string fileName = file.Name.ToLower();
                    switch (fileName)
                    {
                        // Update @ instead of @@ in units and title.
                        case ("instrumentformpanel.xml"):
                            {
                                message = String.Format("Updating data in {0}", file.FullName);
                                DataMigrationLogHelper.LogMessage(message);
                                InstrumentFormPanel instrumentFormPanel = new InstrumentFormPanel();
                                instrumentFormPanel.ReadXml(file.FullName);
                                foreach (InstrumentFormPanel.GaugeAttributesRow row in instrumentFormPanel.GaugeAttributes)
                                {
                                    string attributeName = row.AttributeName;
                                    switch (attributeName)
                                    {
                                        case ("Title"):
                                        case ("Units"):
                                            {
                                                // Each Title and Units value gets one leading '@',
                                                // so "knots" becomes "@knots". Only a Title of
                                                // exactly "ETA" is replaced outright with "@ETA
                                                // Wpt", and other attribute names are not touched.
                                                if (attributeName == "Title" && row.AttributeValue == "ETA") row.AttributeValue = "@ETA Wpt";
                                                else row.AttributeValue = '@' + row.AttributeValue;
                                                break;
                                            }
                                    }
                                }

                                // Commits the edited rows before the file is overwritten at its
                                // original path.
                                instrumentFormPanel.AcceptChanges();
                                instrumentFormPanel.WriteXml(file.FullName);
                                instrumentFormPanel.Dispose();
                                message = String.Format("Updated data in {0}", file.FullName);
                                DataMigrationLogHelper.LogMessage(message);
                                break;
                            }
                    }
                }
                catch (Exception exception)
                {
                    // Only the exception type and the directory are logged, not the file that
                    // failed.
                    string message = String.Format("{0} thrown while updating files in {1}", exception.GetType().Name, migrationToSubdirectory.FullName);
                    DataMigrationLogHelper.LogMessage(message);
                    failed = true;
                }
            }

			return !failed;
		}
	}
}
