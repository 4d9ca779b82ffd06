// Starts the stand-ins for the servers (see SoapStandIns.cs and XmsStandIn.cs) until Enter is pressed.
using System;
using System.Configuration;

namespace TaldaVan.StandIns
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string soapAddress = ConfigurationManager.AppSettings["SoapStandInAddress"];
            SoapStandIns.Start(soapAddress);
            Console.WriteLine("SOAP stand-ins at " + soapAddress);
            string xmsPrefix = ConfigurationManager.AppSettings["XmsStandInPrefix"];
            XmsStandIn.Start(xmsPrefix);
            Console.WriteLine("XMS web service stand-in at " + xmsPrefix);
            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
        }
    }
}
