using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using DuplexServiceLibrary;
using Xunit;

namespace DuplexTests
{
    // One class, so that the tests on port 8733 run one after another.
    public class DuplexTests
    {
        const string Address = "net.tcp://localhost:8733/DuplexService/";

        static Process Start(string exe)
        {
            var info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            return Process.Start(info);
        }

        static string ReadLine(Process process)
        {
            Task<string> line = process.StandardOutput.ReadLineAsync();
            Assert.True(line.Wait(15000), "no line in time");
            return line.Result;
        }

        // Starts the host and waits until its endpoint, which it lists before opening, listens; it does
        // not connect to find out, since under Mono a stray connection can hold up the host at exit.
        static Process StartHost()
        {
            Process host = Start("DuplexServiceHost.exe");
            Assert.Equal("DuplexService is up and running with the following endpoints:", ReadLine(host));
            Assert.Equal(Address, ReadLine(host));
            for (int i = 0; !IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == 8733); i++)
            {
                Assert.True(i < 50, "the host does not listen");
                Thread.Sleep(200);
            }
            return host;
        }

        // Under Mono, a process started here now and then takes up to a minute to exit after its Main
        // has returned.
        static void Stop(Process process)
        {
            process.StandardInput.WriteLine();
            if (!process.WaitForExit(90000)) { process.Kill(); Assert.Fail("did not end on Enter"); }
        }

        [Fact]
        public void ClientGetsNotificationEachSecondUntilEnter()
        {
            Process host = StartHost();
            try
            {
                Process client = Start("DuplexClient.exe");
                Assert.Equal("This is a client, press enter initiate request to server", ReadLine(client));
                client.StandardInput.WriteLine();
                for (int i = 0; i < 2; i++)
                    Assert.StartsWith("Notification : (Jordan :: Your request has been regitered by Application  @ ", ReadLine(client));
                Stop(client);
            }
            finally { Stop(host); }
        }

        [Fact]
        public void ClientReportsCommunicationProblem()
        {
            var listener = new TcpListener(IPAddress.Loopback, 8733);
            listener.Start();
            try
            {
                Process client = Start("DuplexClient.exe");
                ReadLine(client);
                client.StandardInput.WriteLine();
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    peer.GetStream().Read(new byte[256], 0, 256);
                    peer.GetStream().Write(new byte[] { 0x6E, 0x6F, 0x74 }, 0, 3);
                    Assert.StartsWith("There was a communication problem. ", ReadLine(client));
                }
                Stop(client);
            }
            finally { listener.Stop(); }
        }

        class Collector : IDuplexServiceCallback
        {
            public readonly List<string> Messages = new List<string>();
            public void NotifyRegistration(string Name) { lock (Messages) Messages.Add(Name); }
        }

        [Fact]
        public void EachSessionGetsOnlyItsOwnNotifications()
        {
            Process host = StartHost();
            try
            {
                var sessions = new Dictionary<string, Collector> { ["First"] = new Collector(), ["Second"] = new Collector() };
                foreach (var session in sessions)
                {
                    IDuplexService channel = new DuplexChannelFactory<IDuplexService>(session.Value, new NetTcpBinding(SecurityMode.None), Address).CreateChannel();
                    channel.Registration(session.Key);
                    // Registering again replaces the session's timer: still one notification a second.
                    if (session.Key == "First") channel.Registration(session.Key);
                    // Under Mono, two duplex sessions opened by one process within a few milliseconds
                    // may leave one without callbacks; clients register one after the other.
                    Thread.Sleep(500);
                }
                Thread.Sleep(1500);
                foreach (Collector collector in sessions.Values) lock (collector.Messages) collector.Messages.Clear();
                Thread.Sleep(2500);
                foreach (var session in sessions)
                    lock (session.Value.Messages)
                    {
                        Assert.True(session.Value.Messages.Count >= 2 && session.Value.Messages.Count <= 3, session.Key + " got " + session.Value.Messages.Count);
                        Assert.All(session.Value.Messages, m => Assert.StartsWith(session.Key + " :: ", m));
                    }
            }
            finally { Stop(host); }
        }
    }
}
