using System;
using System.IO;
using Torrimex.Navsuite.DataMigration;

namespace Example
{
    /// <summary>
    /// Migrates the local data in the folder named by the first argument into the folder named by
    /// the second, and prints whether every file was updated.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            bool migrated = LocalDataFromSchema_1_ToSchema_2_Migrator.Migrate(new DirectoryInfo(args[0]), new DirectoryInfo(args[1]));
            Console.WriteLine(migrated);
        }
    }
}
