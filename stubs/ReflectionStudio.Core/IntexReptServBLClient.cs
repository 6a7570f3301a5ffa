// Stand-in for the Intex report service's client. The real service runs the SQL it is handed on the
// Intex Oracle database; this one runs it on PostgreSQL (schema and sample rows: stubs/intex.sql)
// and answers the DataSet with the columns named in upper case, as Oracle names them.
using System;
using System.Data;
using Npgsql;

namespace ReflectionStudio.Core
{
    public class IntexReptServBLClient
    {
        public string ConnectionString = Environment.GetEnvironmentVariable("INTEX_DB")
            ?? "Host=localhost;Database=intex;Username=intex;Password=intex";

        public DataSet ExecuteDataSet(string sql)
        {
            DataSet set = new DataSet();
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            {
                new NpgsqlDataAdapter(sql, connection).Fill(set);
            }
            foreach (DataTable table in set.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    column.ColumnName = column.ColumnName.ToUpperInvariant();
                }
            }
            return set;
        }
    }
}
