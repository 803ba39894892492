using System.Data;

namespace Torrimex.Navsuite.Data.LocalData
{
    /// <summary>
    /// The local radar settings, one row a setting, read from and written to the plain XML of
    /// DataSet.WriteXml.
    /// </summary>
    public class RadarSettingsDataLocal : DataSet
    {
        #region Fields
        private readonly SettingDataTable tableSetting = new SettingDataTable();
        #endregion
        #region Constructors

        /// <summary>
        /// Creates the data set with its empty Setting table.
        /// </summary>
        public RadarSettingsDataLocal()
        {
            DataSetName = "RadarSettingsDataLocal";
            Tables.Add(tableSetting);
        }

        #endregion
        #region Properties

        /// <summary>
        /// The Setting table.
        /// </summary>
        public SettingDataTable Setting
        {
            get { return tableSetting; }
        }

        #endregion
        #region Nested Types

        /// <summary>
        /// The settings: each a name, its value, its default value and its mode.
        /// </summary>
        public class SettingDataTable : DataTable
        {
            /// <summary>
            /// Creates the table with its four string columns.
            /// </summary>
            public SettingDataTable() : base("Setting")
            {
                Columns.Add("Name", typeof(string));
                Columns.Add("Value", typeof(string));
                Columns.Add("DefaultValue", typeof(string));
                Columns.Add("Mode", typeof(string));
            }

            /// <summary>
            /// Adds a row with the given values.
            /// </summary>
            public void AddSettingRow(string name, string value, string defaultValue, string mode)
            {
                Rows.Add(name, value, defaultValue, mode);
            }
        }

        #endregion
    }
}
