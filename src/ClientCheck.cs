/*
 * Asks the server for the stored state of a code over a single connection. Run connects, sends the
 * request, reads one reply, and disconnects in finally on every path. A socket failure is returned
 * as an error in the response's es field instead of being thrown. A stream broken during the
 * exchange is thrown as ConnectionHaveBeenBroken. The activate, lock and return clients call Run
 * before deciding whether to contact the server again.
 */
using License;
using System;
using System.IO;
using System.Net.Sockets;

namespace Client
{
    public class ClientCheck : Client
    {
        public ClientCheck() : base()
        {

        }
        public ClientCheck(SerwerConfiguaration cfg) : base(cfg)
        {

        }

        public Activate.CheckResponse Run(Activate.CheckRequest cr)
        {
            try
            {
                connect();
                return askForState(cr);
            }
            catch (SocketException e)
            {
                Activate.CheckResponse r = new Activate.CheckResponse();
                // Maps the socket code to an error: TimedOut gives ConectionTimeOutError,
                // ConnectionRefused gives ConectionError, and anything else gives a plain
                // Exception whose message ends with the numeric error code.
                switch (e.SocketErrorCode)
                {
                    case SocketError.TimedOut:
                        r.es = new ConectionTimeOutError();
                        break;
                    case SocketError.ConnectionRefused:
                        r.es = new ConectionError();
                        break;
                    default:
                        r.es = new Exception("ConectionError: " + e.ErrorCode);
                        break;
                }
                return r;
            }
            finally
            {
                disconnect();
            }
        }
        private Activate.CheckResponse askForState(Activate.CheckRequest cr)
        {
            BinaryWriter bw = new BinaryWriter(_connection.GetStream());
            // Writes the request text length-prefixed; the reply is read back the same way by
            // ReadString.
            bw.Write(cr.ToString());
            try
            {
                BinaryReader br = new BinaryReader(_connection.GetStream());
                String s = br.ReadString();
                Activate.OperationResponse o = Activate.OperationResponseFactory.Create(s);
                if (o is Activate.CheckResponse)
                {
                    return o as Activate.CheckResponse;
                }
                else
                {
                    // A reply that is not a CheckResponse is turned into one carrying only the
                    // reply's error, with the state left at its default.
                    Activate.CheckResponse r = new Activate.CheckResponse();
                    r.es = o.es;

                    return r;

                }

            }
            catch (Exception e)
            {
                // EndOfStreamException derives from IOException, so both branches produce the same
                // ConnectionHaveBeenBroken.
                if (e is EndOfStreamException)
                {
                    throw new ConnectionHaveBeenBroken();
                }
                else if (e is IOException)
                {
                    throw new ConnectionHaveBeenBroken();
                }
                else
                {
                    throw e;
                }
            }
        }

    }
}
