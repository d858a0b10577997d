using System;

namespace Torrimex.Navsuite.DatabaseServer
{
	/// <summary>
	/// Logs the steps of a data migration.
	/// </summary>
	public static class DataMigrationLogHelper
	{
		/// <summary>
		/// Writes the message as one line on standard output.
		/// </summary>
		public static void LogMessage(string message)
		{
			Console.WriteLine(message);
		}
	}
}
