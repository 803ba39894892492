using System.IO;
using Torrimex.Navsuite.DataCommon;
using Torrimex.Navsuite.DatabaseServer;

namespace Torrimex.Navsuite.GenericDataMigration
{
    /// <summary>
    /// The step that every migration shares: copying the data files across.
    /// </summary>
    public static class GenericMigrator
    {
        #region Public Methods

        /// <summary>
        /// Creates migrationToSubdirectory when it is missing and copies every file at the top level
        /// of migrationFromSubdirectory into it, overwriting a file of the same name.
        /// </summary>
        public static void Migrate(DirectoryInfo migrationFromSubdirectory, DirectoryInfo migrationToSubdirectory, DataType dataType)
        {
            string logMessage = string.Format("Copying {0} files from {1} to {2}",
                                              dataType,
                                              migrationFromSubdirectory.FullName,
                                              migrationToSubdirectory.FullName);
            DataMigrationLogHelper.LogMessage(logMessage);

            migrationToSubdirectory.Create();
            foreach (FileInfo fileInfo in migrationFromSubdirectory.GetFiles())
            {
                fileInfo.CopyTo(Path.Combine(migrationToSubdirectory.FullName, fileInfo.Name), true);
            }
        }

        #endregion
    }
}
