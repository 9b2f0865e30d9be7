using Activate;
using Client;
using System;
using UserPC;

namespace ClientExample
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string usage = "usage: ClientExample check|activate|lock|return CODE [ADDRESS]";
            // Both the operation and the code are required; the address is optional.
            if (args.Length < 2)
            {
                Console.WriteLine(usage);
                return;
            }
            TestServer server = new TestServer(args.Length > 2 ? args[2] : "127.0.0.1");
            CheckRequest cr = new CheckRequest(args[1], new PCID().ToString());
            OperationResponse r;
            switch (args[0])
            {
                case "check":
                    r = new ClientCheck(server).Run(cr);
                    break;
                case "activate":
                    r = new ClientActivate(server).Run(cr);
                    break;
                case "lock":
                    r = new ClientLock(server).Run(cr);
                    break;
                case "return":
                    r = new ClientReturn(server).Run(cr);
                    break;
                default:
                    Console.WriteLine(usage);
                    return;
            }
            // An error is printed before, and instead of, any result.
            if (r.es != null)
            {
                Console.WriteLine(r.es.GetType().Name + ": " + r.es.Message);
            }
            else if (r is CheckResponse c)
            {
                // The "o" format prints the date in round-trip ISO 8601 form.
                Console.WriteLine(c._state + " " + c._firstActivation.ToString("o"));
            }
            else
            {
                Console.WriteLine("ok");
            }
        }
    }
}
