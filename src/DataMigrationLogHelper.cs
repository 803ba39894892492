using System;

namespace Torrimex.Navsuite.DatabaseServer
{
    /// <summary>
    /// Writes the steps of a migration to the console.
    /// </summary>
    public static class DataMigrationLogHelper
    {
        #region Public Methods

        /// <summary>
        /// Writes the message as one line to the console.
        /// </summary>
        public static void LogMessage(string message)
        {
            Console.WriteLine(message);
        }

        #endregion
    }
}
