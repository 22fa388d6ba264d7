// A stand-in, not a real provider: an ADO.NET provider whose data source enumerator lists the
// entries of the environment variable DATA_SOURCES, for machines where no provider can list servers
// (on Windows, SQL Server's browse service answers the enumerator over the network). Entries are
// separated by ';', each "server" or "server\instance".
using System;
using System.Data;
using System.Data.Common;

namespace DataSourcesStandIn {
    public sealed class StandInFactory : DbProviderFactory {
        // DbProviderFactories looks the factory up through this field.
        public static readonly StandInFactory Instance = new StandInFactory();

        public override bool CanCreateDataSourceEnumerator {
            get {
                return true;
            }
        }

        public override DbDataSourceEnumerator CreateDataSourceEnumerator() {
            return new StandInEnumerator();
        }
    }

    public sealed class StandInEnumerator : DbDataSourceEnumerator {
        public override DataTable GetDataSources() {
            DataTable table = new DataTable("DataSources");
            table.Columns.Add("ServerName", typeof(string));
            table.Columns.Add("InstanceName", typeof(string));
            string entries = Environment.GetEnvironmentVariable("DATA_SOURCES") ?? "";
            foreach (string entry in entries.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
                int slash = entry.IndexOf('\\');
                if (slash < 0) {
                    table.Rows.Add(entry, DBNull.Value);
                }
                else {
                    table.Rows.Add(entry.Substring(0, slash), entry.Substring(slash + 1));
                }
            }
            return table;
        }
    }
}
