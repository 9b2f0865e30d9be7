/*
 * Returns an active or updated code to the server, giving up its use on the machine named in the
 * request. Run first asks a ClientCheck, built from the same configuration, for the code's state
 * and hands back that check's error if there is one. For eligible codes it connects and sends a
 * ReturnRequest. returnTheCode then reads a single reply and converts it to a ReturnResponse.
 * Codes in any other state receive ReturnNotActiveCode without a second connection.
 */
using Activate;
using License;
using System;
using System.IO;
using System.Net.Sockets;
using UserPC;

namespace Client
{
    public class ClientReturn : Client
    {
        public ClientReturn() : base()
        {

        }
        public ClientReturn(SerwerConfiguaration cfg) : base(cfg)
        {

        }

        /// <summary>
        /// Check code If code is in correct state re turn it, else return response with exception
        /// for code in other state.
        /// </summary>
        /// <param name="cr">the code</param>
        /// <returns></returns>
        public ReturnResponse Run(CheckRequest cr)
        {
            ClientCheck cc = new ClientCheck(_cfg);
            // The state check uses its own connection, opened and closed inside ClientCheck.Run.
            CheckResponse r = cc.Run(cr);

            // A check error is wrapped into a ReturnResponse so the caller sees one response type.
            if (r.es != null)
            {
                ReturnResponse a = new ReturnResponse();
                a.es = r.es;
                return a;
            }

            // Only active or updated codes can be returned; every other state falls through to
            // ReturnNotActiveCode.
            if (r._state == DBStates.isActive ||
                r._state == DBStates.isUpdated)
            {
                

                try
                {
                    connect();
                    
                    // Unlike lock and activate, the machine id comes from the caller's request
                    // field PC rather than from PCID on this machine.
                    ReturnRequest rr = new ReturnRequest(
                        cr.code,
                        cr.PC);

                    return returnTheCode(rr);
                    
                }
                catch (SocketException e)
                {
                    // ConnectionRefused becomes ConectionError; other socket codes continue to the
                    // empty ReturnResponse below.
                    switch (e.SocketErrorCode)
                    {
                        case SocketError.ConnectionRefused:
                            throw new ConectionError();
                        default:
                            break;
                    }
                }
                catch (ActivationError e)
                {
                    throw e;
                }
                // Reached only after a socket error other than ConnectionRefused, and it returns a
                // response without an error set.
                return new ReturnResponse();

            }
            ReturnResponse ar = new ReturnResponse();
            ar.es = new ReturnNotActiveCode();
            return ar;
        }

        /// <summary>
        /// Run return operation on server.
        /// </summary>
        /// <param name="rr">the information about code and pc</param>
        private ReturnResponse returnTheCode(ReturnRequest rr)
        {
            BinaryWriter bw = new BinaryWriter(_connection.GetStream());
            // Request text is written length-prefixed, matching the ReadString used for the reply.
            bw.Write(rr.ToString());
            try
            {
                BinaryReader br = new BinaryReader(_connection.GetStream());
                String s = br.ReadString();
                OperationResponse o = OperationResponseFactory.Create(s);
                // A ReturnResponse from the server is passed back unchanged, including any error
                // it carries.
                if (o is ReturnResponse)
                {
                    return o as ReturnResponse;
                }
                else
                {
                    ReturnResponse r = new ReturnResponse();
                    // Any other reply type is reported as DBOperationError.
                    r.es = new DBOperationError();

                    return r;

                }

            }
            catch (Exception e)
            {
                // Stream failures during the read become ConnectionHaveBeenBroken; other
                // exceptions are rethrown.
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
