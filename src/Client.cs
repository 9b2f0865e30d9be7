using Activate;
using License;
using System.Net.Sockets;
using UserPC;

namespace Client
{
    public class Client
    {
        /// <summary>
        /// represent remote server task is to manage the key after check code
        /// </summary>
        protected SerwerConfiguaration _cfg;

        /// <summary>
        /// The connection with server
        /// </summary>
        protected TcpClient _connection;

        protected Client()
        {
            // No initializer sets _cfg, so this is always null here and the default server is
            // always chosen.
            if (_cfg == null)
            {
                _cfg = new BrametixServer();
            }
        }
        protected Client(SerwerConfiguaration cfg)
        {
            _cfg = cfg;
        }

        /// <summary>
        /// Each call opens a new TcpClient, which throws SocketException if it cannot connect;
        /// callers pair it with disconnect.
        /// </summary>
        protected void connect()
        {
            _connection = new TcpClient(_cfg.Ip, _cfg.Port);
        }

        /// <summary>
        /// Be sure to call disconenct at the end of transaction;
        /// </summary>
        protected void disconnect()
        {
            if (_connection != null)
            {
                _connection.Close();
            }
        }
    }
}
