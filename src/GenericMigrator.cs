using System;
using System.IO;
using Torrimex.Navsuite.DataCommon;
using Torrimex.Navsuite.DatabaseServer;

namespace Torrimex.Navsuite.GenericDataMigration
{
	/// <summary>
	/// The migration that every data type gets.
	/// </summary>
	public static class GenericMigrator
	{
		/// <summary>
		/// Copies each file of the source directory into the destination directory, creating it
		/// when missing and overwriting files already there. The source is only read.
		/// </summary>
		public static void Migrate(DirectoryInfo migrationFromSubdirectory,
									DirectoryInfo migrationToSubdirectory, DataType dataType)
		{
			string message = String.Format("Migrating {0} from {1} to {2}", dataType,
				migrationFromSubdirectory.FullName, migrationToSubdirectory.FullName);
			DataMigrationLogHelper.LogMessage(message);
			migrationToSubdirectory.Create();
			foreach (FileInfo file in migrationFromSubdirectory.GetFiles())
			{
				file.CopyTo(Path.Combine(migrationToSubdirectory.FullName, file.Name), true);
			}
		}
	}
}
