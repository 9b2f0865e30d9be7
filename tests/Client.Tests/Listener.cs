using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Client.Tests
{
    /// <summary>
    /// A listener on 127.0.0.1 that records each request and answers each Check with the next of the
    /// answers it is given, and every other request (Activation, Lock, Return) with an error.
    /// </summary>
    public class Listener
    {
        private TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        public TestServer Server;

        public Listener(params string[] checkAnswers)
        {
            _listener.Start();
            Server = new TestServer { Port = ((IPEndPoint)_listener.LocalEndpoint).Port };
            Queue<string> answers = new Queue<string>(checkAnswers);
            Task.Run(() =>
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        string request = new BinaryReader(client.GetStream()).ReadString();
                        Requests.Enqueue(request);
                        new BinaryWriter(client.GetStream()).Write(request.StartsWith("Check;") ? answers.Dequeue() : "Error;ActivationError");
                    }
                }
            });
        }

        public void Stop()
        {
            _listener.Stop();
        }
    }
}
