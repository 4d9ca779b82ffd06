using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using TaldaVan.StandIns;
using Xunit;

namespace TaldaVan.Tests
{
    /// <summary>
    /// Starts the stand-ins on their ports over a fresh FaxDB, with two users of one company.
    /// </summary>
    public class StandInsFixture : IDisposable
    {
        private readonly List<ServiceHost> hosts;

        public StandInsFixture()
        {
            File.Delete(ConfigurationManager.AppSettings["FaxDB"]);
            Sql("INSERT INTO Users (Username, Password, FirstName, LastName, DisplayName, CompanyName) VALUES ('ann', 'pw', 'Ann', 'Lee', 'Ann Lee', 'Acme'), ('bob', 'pw2', 'Bob', 'Ray', 'Bob Ray', 'Acme')");
            hosts = SoapStandIns.Start("http://127.0.0.1:8091/");
        }

        /// <summary>Runs SQL on the test database, after FaxCon has made its tables.</summary>
        public static void Sql(string sql)
        {
            new TaldaVan.FaxDB.FaxCon().GetUID("", "");
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + ConfigurationManager.AppSettings["FaxDB"]))
            {
                connection.Open();
                using (var command = new Mono.Data.Sqlite.SqliteCommand(sql, connection)) command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            foreach (ServiceHost host in hosts) host.Close();
        }
    }

    [CollectionDefinition("StandIns")]
    public class StandInsCollection : ICollectionFixture<StandInsFixture>
    {
    }
}
