using System;

namespace Client
{/// <summary>
/// Class to represent remote server configuration ip and port
/// </summary>
    public class SerwerConfiguaration
    {
        /// <summary>
        /// The remote server ip on which listen server for ours request.
        /// </summary>
        public String Ip { get; set; }
        /// <summary>
        /// The remote server port on which listen server for ours request.
        /// </summary>
        public int Port { get; set; }
    }
}
