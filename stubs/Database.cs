// Stands in for Enterprise Library's Data Access Block, on MariaDB through MySqlConnector.
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data {
    public static class DatabaseFactory {
        public static Database CreateDatabase() {
            return new Database();
        }
    }

    public class Database {
        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues) {
            // Uses the first configured connection string, whereas Enterprise Library picks the
            // configured default database.
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings[0].ConnectionString)) {
                connection.Open();
                var command = new MySqlCommand(storedProcedureName, connection) { CommandType = CommandType.StoredProcedure };
                MySqlCommandBuilder.DeriveParameters(command);
                for (var i = 0; i < parameterValues.Length; i++)
                    command.Parameters[i].Value = parameterValues[i];
                var dataSet = new DataSet();
                new MySqlDataAdapter(command).Fill(dataSet);
                return dataSet;
            }
        }
    }
}
