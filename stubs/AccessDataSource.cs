// Stand-in for <asp:AccessDataSource>, put over it by web.config's pages/tagMapping: Mono's
// AccessDataSourceView opens Mono's OleDbConnection, which Mono does not implement. This one keeps
// DataFile and "?" parameters but runs a plain SqlDataSourceView through Mono.Data.Sqlite.
using System.Data.Common;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;

namespace Stubs
{
    public class AccessDataSource : System.Web.UI.WebControls.AccessDataSource
    {
        public AccessDataSource()
        {
            Selecting += (sender, e) => Unname(e.Command);
        }

        protected override SqlDataSourceView CreateDataSourceView(string viewName)
        {
            return new SqlDataSourceView(this, viewName, Context);
        }

        protected override DbProviderFactory GetDbProviderFactory()
        {
            return SqliteFactory.Instance;
        }

        // "?" binds by position, as OLE DB binds it: the parameters lose their names.
        private static void Unname(DbCommand command)
        {
            foreach (DbParameter parameter in command.Parameters)
            {
                parameter.ParameterName = null;
            }
        }
    }
}
