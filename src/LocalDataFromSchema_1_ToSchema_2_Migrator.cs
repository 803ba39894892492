/*
 * Migrates local data from schema 1 to schema 2 by copying the source directory's files into the
 * destination, then editing the copies in place. GenericMigrator.Migrate does the copy first,
 * because the second step only reads files already in the destination directory. The radar
 * settings file gains two setting rows. In the sounder settings file, one row is removed and
 * another is reset. Progress and failures are logged through DataMigrationLogHelper, and the
 * boolean result reports whether every edit succeeded.
 */
using System;
using System.Security.Permissions; // for StrongNameIdentityPermissionAttribute
using Torrimex.Navsuite.DataCommon;
using Torrimex.Navsuite.GenericDataMigration;
using Torrimex.Navsuite.DatabaseServer;
using Torrimex.Navsuite.Data.LocalData;
using System.IO;

namespace Torrimex.Navsuite.DataMigration
{
    /// <summary>
    /// Requires every caller on the stack to be strong-name signed with this public key, or the
    /// call fails with a security exception.
    /// </summary>
    [StrongNameIdentityPermissionAttribute(SecurityAction.Demand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001006F1F6A263BACCEBA23AA9400DDE9354FE7779BF2CB7B79813971BCD9A66FB23692ACA9BC3786937DBF9FAC296E6C407C4EB3B71DFD8703A10311512639EF1A18B557EC1D8E2984EDA208E4C0D41B8D779552CB4795B0958EDECE2F0969A297CA6DCEA5D1A3DB09FB9CCB0D044BBDA1654CCFFDEBF8EF5A0E0DDB57885F4394C0")]
    public class LocalDataFromSchema_1_ToSchema_2_Migrator
    {
        #region Constants
        /// <summary>
        /// Tells the generic copier which category of data it is migrating.
        /// </summary>
        const DataCommon.DataType SchemaDataType = DataCommon.DataType.LocalDataType;
        #endregion
        #region Public Methods

        /// <summary>
        /// Returns false if any file edit threw. Exceptions from the initial copy are not caught
        /// here and reach the caller.
        /// </summary>
        public static bool Migrate( DirectoryInfo migrationFromSubdirectory, DirectoryInfo migrationToSubdirectory )
        {
            //this function should convert all data in the migrationFromSubdirectory to the new schema, and output this new data in the location
            //migrationToSubdirectory.

            bool migrationError = false;

            // 1. Copy all the files across
            GenericMigrator.Migrate( migrationFromSubdirectory, migrationToSubdirectory, SchemaDataType );           

            // 2. Update the copied files for the relevant deltas
            string logMessage;
            // GetFiles without a pattern lists only the top level of the destination directory, so
            // files in subdirectories are not edited.
            foreach (FileInfo fileInfo in migrationToSubdirectory.GetFiles())
            {
                // Each file has its own try, so one failure is logged and the loop moves on to the
                // remaining files.
                try
                {
                    // Lowercasing makes the name match case-insensitive. Files with any other name
                    // stay exactly as they were copied.
                    switch (fileInfo.Name.ToLower())
                    {
                        case "radarsettingsdatalocal.xml":
                            {
                                logMessage = string.Format("Updating data in {0}", fileInfo.FullName);
                                DataMigrationLogHelper.LogMessage(logMessage);
              
                                RadarSettingsDataLocal radarSettings = new RadarSettingsDataLocal();
                                // Loads the copied file into the typed dataset, so it can be
                                // edited and written back to the same path.
                                radarSettings.ReadXml(fileInfo.FullName);
                                // setting range
                                radarSettings.Setting.AddSettingRow("Range", "2315", "2315", "LastSet");

                                // Setting the target expansion
                                radarSettings.Setting.AddSettingRow("TargetExpansionEnabled", "false", "false", "LastSet");

                                // If adding a row throws, execution jumps to the catch before the
                                // write, and the copied file keeps its old content.
                                radarSettings.AcceptChanges();
                                radarSettings.WriteXml(fileInfo.FullName);
                                radarSettings.Dispose();

                                logMessage = string.Format("Updated data in {0}", fileInfo.FullName);
                                DataMigrationLogHelper.LogMessage(logMessage);
                            }
                            break;
                        case "settingssounder.xml":
                            {
                                logMessage = string.Format("Updating data in {0}", fileInfo.FullName);
                                DataMigrationLogHelper.LogMessage(logMessage);

                                SettingsSounder settingsSounderDataLocal = new SettingsSounder();
                                settingsSounderDataLocal.ReadXml(fileInfo.FullName);

                                // Update or remove new changes
                                SettingsSounder.settingsRow depthLineY = settingsSounderDataLocal.settings.FindBysetName("DepthLineY");
                                // A file without this row is left as it is for this step.
                                if (depthLineY != null)
                                {
                                    depthLineY.Delete();
                                }

                                SettingsSounder.settingsRow depthLineYRatio = settingsSounderDataLocal.settings.FindBysetName("DepthLineYRatio");
                                if (depthLineYRatio != null)
                                {
                                    depthLineYRatio.setValue = "50";
                                }

                                // Commits the deletion and the edit, so the deleted row is not
                                // written out.
                                settingsSounderDataLocal.AcceptChanges();  
                                settingsSounderDataLocal.WriteXml(fileInfo.FullName);
                                settingsSounderDataLocal.Dispose();

                                logMessage = string.Format("Updated data in {0}", fileInfo.FullName);
                                DataMigrationLogHelper.LogMessage(logMessage);
                            }
                            break;
                        default:
                            break;
                    }//end of switch

                }
                catch (Exception exc)
                {
                    // The message names the exception type and the directory, not the failing
                    // file.
                    logMessage = string.Format("{0} thrown while updating files in {1}",
                                                    exc.GetType().Name,
                                                    migrationToSubdirectory.FullName);
                    DataMigrationLogHelper.LogMessage(logMessage);

                    // Recorded so that the result reports the failure after the loop has processed
                    // the other files.
                    migrationError = true;
                }
            }//end of for loop

            return !migrationError;
        }

        #endregion
    }
}
