/*
 * Checks the schema 1 to 2 migrator by writing XML files into a fresh temporary source folder,
 * migrating them into a separate target folder, and reading the target files back as rows. Since
 * xUnit makes a new instance for each test, every test gets its own pair of folders, and Dispose
 * removes both.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torrimex.Navsuite.DataMigration;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the schema 1 to 2 migration on folders made in a temporary folder.
    /// </summary>
    public class MigratorTests : IDisposable
    {
        #region Constants
        /// <summary>
        /// One radar setting; the first test expects the migration to add Range and
        /// TargetExpansionEnabled rows after it, each with a default value and LastSet mode.
        /// </summary>
        const string Radar = "<RadarSettingsDataLocal><Setting><Name>Gain</Name><Value>60</Value></Setting></RadarSettingsDataLocal>";
        /// <summary>
        /// Three sounder rows; after migration DepthLineY is gone, DepthLineYRatio changes from 30
        /// to 50, and Gain stays 7.
        /// </summary>
        const string Sounder = "<SettingsSounder><settings><setName>DepthLineY</setName><setValue>120</setValue></settings><settings><setName>DepthLineYRatio</setName><setValue>30</setValue></settings><settings><setName>Gain</setName><setValue>7</setValue></settings></SettingsSounder>";
        #endregion
        #region Fields
        private readonly DirectoryInfo from = Directory.CreateTempSubdirectory();
        /// <summary>
        /// Only a path: nothing creates this folder before the migration runs.
        /// </summary>
        private readonly DirectoryInfo to = new DirectoryInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        #endregion
        #region Tests

        [Fact]
        public void MigrateUpdatesBothFilesAndKeepsTheRest()
        {
            Write("RadarSettingsDataLocal.xml", Radar);
            Write("SettingsSounder.xml", Sounder);
            Write("other.txt", "left as it is");

            Assert.True(LocalDataFromSchema_1_ToSchema_2_Migrator.Migrate(from, to));

            // "Gain|60" has two parts because WriteXml writes no element for a null column, so the
            // untouched radar row keeps only its Name and Value.
            Assert.Equal(new[] { "Gain|60", "Range|2315|2315|LastSet", "TargetExpansionEnabled|false|false|LastSet" }, Rows("RadarSettingsDataLocal.xml"));
            Assert.Equal(new[] { "DepthLineYRatio|50", "Gain|7" }, Rows("SettingsSounder.xml"));
            Assert.Equal("left as it is", File.ReadAllText(Path.Combine(to.FullName, "other.txt")));
        }

        [Fact]
        public void MigrateReportsAMalformedFileAndStillUpdatesTheOther()
        {
            Write("RadarSettingsDataLocal.xml", "not xml");
            Write("SettingsSounder.xml", Sounder);

            // False here means the malformed radar file was reported; the sounder file is still
            // migrated.
            Assert.False(LocalDataFromSchema_1_ToSchema_2_Migrator.Migrate(from, to));

            Assert.Equal(new[] { "DepthLineYRatio|50", "Gain|7" }, Rows("SettingsSounder.xml"));
        }

        [Fact]
        public void MigrateAddsNoSounderRowsThatWereMissing()
        {
            // With no DepthLineYRatio row present, the migration adds none.
            Write("SettingsSounder.xml", "<SettingsSounder><settings><setName>Gain</setName><setValue>7</setValue></settings></SettingsSounder>");

            Assert.True(LocalDataFromSchema_1_ToSchema_2_Migrator.Migrate(from, to));

            Assert.Equal(new[] { "Gain|7" }, Rows("SettingsSounder.xml"));
        }

        [Fact]
        public void MigrateMatchesFileNamesInAnyCase()
        {
            // The upper-case name is read back unchanged, so the copy keeps the name and the match
            // ignores case.
            Write("SETTINGSSOUNDER.XML", Sounder);

            Assert.True(LocalDataFromSchema_1_ToSchema_2_Migrator.Migrate(from, to));

            Assert.Equal(new[] { "DepthLineYRatio|50", "Gain|7" }, Rows("SETTINGSSOUNDER.XML"));
        }

        #endregion
        #region Helpers

        /// <summary>
        /// Deletes both folders of the test.
        /// </summary>
        public void Dispose()
        {
            from.Delete(true);
            to.Delete(true);
        }

        private void Write(string name, string text)
        {
            File.WriteAllText(Path.Combine(from.FullName, name), text);
        }

        /// <summary>
        /// Each row of the migrated file, its column values joined by '|'.
        /// </summary>
        private string[] Rows(string name)
        {
            XElement root = XElement.Load(Path.Combine(to.FullName, name));
            // Each child of the root is one row, and its children are the columns in document
            // order.
            return root.Elements().Select(row => string.Join("|", row.Elements().Select(column => column.Value))).ToArray();
        }

        #endregion
    }
}
