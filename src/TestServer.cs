/*
 * Test server configuration: the loopback host, or a given address, always on port 11024.
 */
namespace Client
{
    public class TestServer : SerwerConfiguaration
    {

        public TestServer()
        {
            Ip = "127.0.0.1";
            Port = 11024;
        }

        public TestServer(string address)
        {
            Ip = address;
            Port = 11024;
        }
    }
}
