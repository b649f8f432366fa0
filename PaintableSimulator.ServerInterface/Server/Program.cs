using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace PaintableSimulator.ServerInterface.Server
{
    /// <summary>
    /// The simulation server of the SmartClient's /remote mode: publishes one SimulatorServer as
    /// "PaintableSimulatorServer" on the TCP port given as the first argument (8989 by default)
    /// and serves until the process is stopped.
    /// </summary>
    static class Program
    {
        public const string ApplicationName = "PaintableSimulatorServer";

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8989;
            // Full lets a client's program hand its marshalled-by-reference members (a picture) to
            // the server.
            IDictionary properties = new Hashtable();
            properties["port"] = port;
            BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
            formatter.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new TcpChannel(properties, null, formatter), false);
            RemotingServices.Marshal(new SimulatorServer(), ApplicationName);
            Console.WriteLine("Paintable simulation server on port {0}, stop it with Ctrl+C.", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
