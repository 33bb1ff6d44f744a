// Stand-in for Microsoft.Data.ConnectionUI.DataProvider (Visual Studio's connection dialog
// library, not served): names the ADO.NET provider of a data source. Only SqlClient is offered.
namespace Microsoft.Data.ConnectionUI
{
    public class DataProvider
    {
        private static readonly DataProvider sqlDataProvider = new DataProvider("SqlClient");

        private readonly string displayName;

        private DataProvider(string DisplayName)
        {
            displayName = DisplayName;
        }

        /// <summary>
        /// .NET Framework Data Provider for SQL Server (System.Data.SqlClient)
        /// </summary>
        public static DataProvider SqlDataProvider
        {
            get { return sqlDataProvider; }
        }

        public override string ToString()
        {
            return displayName;
        }
    }
}
