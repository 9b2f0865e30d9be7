/*
 * Locks a code on the server for this machine. Run first asks a ClientCheck, built from the same
 * configuration, for the code's state and returns that check's error if there was one. Only active
 * or updated codes go on. For those, Run connects, sends a LockRequest with the code and this
 * machine's PCID, and lockTheCode reads the reply. Codes in any other state get
 * ReturnNotActiveCode without a server call.
 */
using Activate;
using License;
using System;
using System.IO;
using System.Net.Sockets;
using UserPC;

namespace Client
{
    public class ClientLock : Client
    {
        public ClientLock() : base()
        {

        }
        public ClientLock(SerwerConfiguaration cfg) : base(cfg)
        {

        }

        /// <summary>
        /// Check code If code is in correct state lock it, else return response with exception
        /// for code in other state.
        /// </summary>
        /// <param name="cr">the code</param>
        /// <returns></returns>
        public LockResponse Run(CheckRequest cr)
        {
            ClientCheck cc = new ClientCheck(_cfg);
            // The check opens and closes its own connection before this instance connects.
            CheckResponse r = cc.Run(cr);

            // A connection or server error from the check is copied into a new LockResponse
            // instead of being thrown.
            if (r.es != null)
            {
                Activate.LockResponse a = new LockResponse();
                a.es = r.es;
                return a;
            }
            // Only these two states may be locked; created, expired, locked or unknown states fall
            // to the ReturnNotActiveCode response below.
            if (r._state == DBStates.isActive ||
                r._state == DBStates.isUpdated)
            {

                try
                {
                    connect();

                    // The machine id is computed here from PCID rather than taken from the
                    // incoming request.
                    LockRequest lr = new LockRequest(
                         cr.code,
                         new PCID().ToString());

                    return lockTheCode(lr);

                }
                catch (SocketException e)
                {
                    // ConnectionRefused is rethrown as ConectionError; any other socket code
                    // continues to the empty LockResponse below.
                    switch (e.SocketErrorCode)
                    {
                        case SocketError.ConnectionRefused:
                            throw new ConectionError();
                        default:
                            break;
                    }
                }
                catch (License.ActivationError e)
                {
                    throw e;
                }
                // Reached only after a non-refused socket error, and it returns a response with no
                // error set.
                return new LockResponse();

            }
            Activate.LockResponse ar = new LockResponse();
            ar.es = new ReturnNotActiveCode();
            return ar;
        }

        /// <summary>
        /// Run lock operation on server.
        /// </summary>
        /// <param name="lr">the information about code and pc</param>
        private LockResponse lockTheCode(LockRequest lr)
        {

            BinaryWriter bw = new BinaryWriter(_connection.GetStream());
            // Sends the request length-prefixed; the reply is read with the matching ReadString.
            bw.Write(lr.ToString());
            try
            {
                BinaryReader br = new BinaryReader(_connection.GetStream());
                String s = br.ReadString();
                OperationResponse o = OperationResponseFactory.Create(s);
                // A reply of the expected type is returned as is, including any error the server
                // put in it.
                if (o is LockResponse)
                {
                    return o as LockResponse;
                }
                else
                {
                    // A reply of any other type is replaced by DBOperationError, and the server's
                    // own error is dropped.
                    LockResponse r = new LockResponse();
                    r.es = new DBOperationError();

                    return r;

                }

            }
            catch (Exception e)
            {
                // Stream failures become ConnectionHaveBeenBroken; everything else is rethrown.
                if (e is IOException)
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
