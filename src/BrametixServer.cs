/*
 * Server configuration whose constructor sets a fixed remote host and port.
 */
namespace Client
{
    public class BrametixServer : SerwerConfiguaration
    {
        public BrametixServer()
        {
            Ip = "203.0.113.10";
            Port = 11024;
        }
    }
}
