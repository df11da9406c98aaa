/*
 * Opens a duplex WCF session whose callback handler lets the service call back into this console
 * process. After one Enter it sends a one-way Registration, and a second Enter keeps the process
 * alive for the callback. NotifyRegistration callbacks print in yellow, and timeouts or
 * communication failures abort the proxy.
 */
using System;
using DuplexClient.DuplexServiceReference;
using System.ServiceModel;

namespace DuplexClient
{
    class Client
    {
        static DuplexServiceClient duplexClient;
        static void Main(string[] args)
        {
            // The duplex proxy needs this callback context when it is built, so the context is
            // created first.
            InstanceContext instanceContext = new InstanceContext(new DuplexServiceCallBackHandler());
            duplexClient = new DuplexServiceClient(instanceContext, "WSDualHttpBinding_IDuplexService");
            try
            {
                Console.WriteLine("This is a client, press enter initiate request to server");
                Console.ReadLine();
                duplexClient.Registration("Jordan");
                // Registration is one-way and returns without a reply, so this wait gives the
                // callback time to arrive.
                Console.ReadLine();
            }
            catch (TimeoutException timeoutException)
            {
                Console.WriteLine("The service operation timed out. " + timeoutException.Message);
                duplexClient.Abort();
                Console.Read();
            }
            catch (CommunicationException commException)
            {
                Console.WriteLine("There was a communication problem. " + commException.Message);
                duplexClient.Abort();
                Console.Read();
            }
        }
    }
    public class DuplexServiceCallBackHandler : IDuplexServiceCallback
    {
        public void NotifyRegistration(string Name)
        {
            // The colour is saved so later console output returns to it after the yellow line.
            ConsoleColor currentForeground = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine("Notification : ({0})", Name);
            Console.ForegroundColor = currentForeground;
        }
    }
}
