#:project ../src/DataMigration.csproj
// Migrates the global data in the directory FROM into the directory TO:
// dotnet run example/Migrate.cs -- FROM TO
using Torrimex.Navsuite.DataMigration;

bool success = GlobalDataFromSchema_3_ToSchema_4_Migrator.Migrate(new DirectoryInfo(args[0]), new DirectoryInfo(args[1]));
Console.WriteLine(success ? "Migration succeeded." : "Migration failed.");
return success ? 0 : 1;
