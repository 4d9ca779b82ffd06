/*
 * Builds the shared environment: a recreated FaxDB holding two users, SOAP hosts on port 8091 and
 * the XmsStandIn on 8092, all closed again in Dispose. xUnit creates it once for every class
 * marked [Collection("StandIns")].
 */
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
        private readonly XmsStandIn xms;

        public StandInsFixture()
        {
            // Deleting the file lets the following Sql call rebuild empty tables, so rows from
            // earlier runs do not carry over.
            File.Delete(ConfigurationManager.AppSettings["FaxDB"]);
            Sql("INSERT INTO Users (Username, Password, FirstName, LastName, DisplayName, CompanyName) VALUES ('ann', 'pw', 'Ann', 'Lee', 'Ann Lee', 'Acme'), ('bob', 'pw2', 'Bob', 'Ray', 'Bob Ray', 'Acme')");
            hosts = SoapStandIns.Start("http://127.0.0.1:8091/");
            xms = XmsStandIn.Start("http://127.0.0.1:8092/");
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

        /// <summary>
        /// A little-endian TIFF of 16 x 8 white bilevel pages, followed by the text, where the XMS
        /// stand-in reads barcodes.
        /// </summary>
        public static byte[] Tiff(int pages, string text)
        {
            var data = new List<byte> { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0 };
            // Tag and value pairs: width 16, length 8, 1 bit per sample, no compression, a strip
            // offset patched per page, 8 rows per strip and 16 strip bytes (2 bytes per row times
            // 8 rows).
            ushort[][] tags = { new ushort[] { 256, 16 }, new ushort[] { 257, 8 }, new ushort[] { 258, 1 }, new ushort[] { 259, 1 }, new ushort[] { 262, 0 }, new ushort[] { 273, 0 }, new ushort[] { 277, 1 }, new ushort[] { 278, 8 }, new ushort[] { 279, 16 } };
            for (int page = 0; page < pages; page++)
            {
                // The strip follows the IFD: 2 count bytes, 12 bytes per entry and 4 next-IFD
                // bytes, so on page one it starts at 8 + 2 + 108 + 4 = 122.
                int strip = data.Count + 2 + tags.Length * 12 + 4;
                data.AddRange(BitConverter.GetBytes((ushort)tags.Length));
                foreach (ushort[] tag in tags)
                {
                    data.AddRange(BitConverter.GetBytes(tag[0]));
                    // The strip offset uses type 4 (LONG) and the others type 3 (SHORT), whose
                    // value lands in the low half of the 4-byte little-endian field.
                    data.AddRange(BitConverter.GetBytes((ushort)(tag[0] == 273 ? 4 : 3)));
                    data.AddRange(BitConverter.GetBytes(1));
                    data.AddRange(BitConverter.GetBytes(tag[0] == 273 ? strip : tag[1]));
                }
                // Page one points on to 138, just past its 16 strip bytes, and the last page
                // writes 0 to end the IFD chain.
                data.AddRange(BitConverter.GetBytes(page + 1 < pages ? strip + 16 : 0));
                for (int i = 0; i < 16; i++) data.Add(0xFF);
            }
            data.AddRange(System.Text.Encoding.ASCII.GetBytes(text));
            return data.ToArray();
        }

        public void Dispose()
        {
            foreach (ServiceHost host in hosts) host.Close();
            xms.Dispose();
        }
    }

    [CollectionDefinition("StandIns")]
    public class StandInsCollection : ICollectionFixture<StandInsFixture>
    {
    }
}
