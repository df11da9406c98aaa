/*
 * Hosts DuplexService in a console process: it prints the host's endpoint addresses, opens the
 * host, and keeps it serving until Enter is pressed, then closes it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using DuplexServiceLibrary;

namespace DuplexServiceHost
{
    class Program
    {
        static void Main(string[] args)
        {
            ServiceHost host = new ServiceHost(typeof(DuplexService));
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine("DuplexService is up and running with the following endpoints:");
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                Console.WriteLine(endpoint.Address.ToString());
            }
            host.Open();
            // Blocks the main thread so the open host keeps serving until a line is entered.
            Console.ReadLine();
            host.Close();
        }
    }
}
