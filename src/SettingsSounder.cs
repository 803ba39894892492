using System.Data;

namespace Torrimex.Navsuite.Data.LocalData
{
    /// <summary>
    /// The local sounder settings, one row a setting keyed by its name, read from and written to
    /// the plain XML of DataSet.WriteXml.
    /// </summary>
    public class SettingsSounder : DataSet
    {
        #region Fields
        private readonly settingsDataTable tablesettings = new settingsDataTable();
        #endregion
        #region Constructors

        /// <summary>
        /// Creates the data set with its empty settings table.
        /// </summary>
        public SettingsSounder()
        {
            DataSetName = "SettingsSounder";
            Tables.Add(tablesettings);
        }

        #endregion
        #region Properties

        /// <summary>
        /// The settings table.
        /// </summary>
        public settingsDataTable settings
        {
            get { return tablesettings; }
        }

        #endregion
        #region Nested Types

        /// <summary>
        /// The settings: each a name, the primary key, and its value.
        /// </summary>
        public class settingsDataTable : DataTable
        {
            /// <summary>
            /// Creates the table with its two string columns, keyed by setName.
            /// </summary>
            public settingsDataTable() : base("settings")
            {
                DataColumn setNameColumn = Columns.Add("setName", typeof(string));
                Columns.Add("setValue", typeof(string));
                PrimaryKey = new DataColumn[] { setNameColumn };
            }

            /// <summary>
            /// Returns the row with the given name, or null when there is none.
            /// </summary>
            public settingsRow FindBysetName(string setName)
            {
                return (settingsRow)Rows.Find(setName);
            }

            /// <summary>
            /// Creates a settingsRow for the table.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new settingsRow(builder);
            }
        }

        /// <summary>
        /// One sounder setting.
        /// </summary>
        public class settingsRow : DataRow
        {
            internal settingsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The setting's value.
            /// </summary>
            public string setValue
            {
                get { return (string)this["setValue"]; }
                set { this["setValue"] = value; }
            }
        }

        #endregion
    }
}
