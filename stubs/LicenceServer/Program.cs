// A stand-in for the licence server, which can't be had here: it grants nothing and refuses every request.
// It listens on 127.0.0.1, port 11024 or the one given as its first argument, prints each request
// and answers "Error;ActivationError", one request a connection, until it is stopped.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace LicenceServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 11024);
            listener.Start();
            Console.WriteLine("Refusing every request on " + listener.LocalEndpoint);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine(new BinaryReader(client.GetStream()).ReadString());
                    new BinaryWriter(client.GetStream()).Write("Error;ActivationError");
                }
            }
        }
    }
}
