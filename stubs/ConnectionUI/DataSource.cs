// Stand-in for Microsoft.Data.ConnectionUI.DataSource (Visual Studio's connection dialog library,
// not served): names the kind of data source the dialog connects to. Only SQL Server is offered.
namespace Microsoft.Data.ConnectionUI
{
    public class DataSource
    {
        private static readonly DataSource sqlDataSource = new DataSource("Microsoft SQL Server");

        private readonly string displayName;

        private DataSource(string DisplayName)
        {
            displayName = DisplayName;
        }

        /// <summary>
        /// Microsoft SQL Server
        /// </summary>
        public static DataSource SqlDataSource
        {
            get { return sqlDataSource; }
        }

        public override string ToString()
        {
            return displayName;
        }
    }
}
