namespace Torrimex.Navsuite.DataCommon
{
    /// <summary>
    /// The kinds of data that a migrator converts.
    /// </summary>
    public enum DataType
    {
        LocalDataType
    }
}
