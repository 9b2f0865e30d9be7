/*
 * Activates a license code on the remote server for this machine. Run first asks a ClientCheck,
 * built from the same configuration, for the code's stored state. Any error or non-creatable state
 * is returned in the response's es field. Only a code in the created state goes on: a time-boxed
 * license is compared against its first activation. Then a second connection sends an activation
 * request carrying the code, machine id and host name, and activate reads the server's reply. The
 * check and the activation each open their own connection, and this class closes its own in
 * finally.
 */
using Activate;
using License;
using System;
using System.IO;
using System.Net.Sockets;
using UserPC;

namespace Client
{
    public class ClientActivate : Client
    {
        public ClientActivate() : base()
        {

        }
        public ClientActivate(SerwerConfiguaration cfg) : base(cfg)
        {

        }

        /// <summary>
        /// Check code state and activate host when the code has only been created.
        /// </summary>
        /// <param name="cr">the code</param>
        /// <returns></returns>
        public ActivationResponse Run(CheckRequest cr)
        {
            // Failures are reported through es on this object instead of being thrown, so callers
            // must inspect es after Run returns.
            ActivationResponse ar = new ActivationResponse();
            ClientCheck cc = new ClientCheck(_cfg);
            // ClientCheck connects and disconnects on its own, so the state is known before this
            // instance opens any connection.
            CheckResponse r = cc.Run(cr);

            // A transport or server error from the check is passed through unchanged, and the
            // state is not examined.
            if (r.es != null)
            {
                ar.es = r.es;
                return ar;
            }

            // Each of these states ends the call with its own error object, and none of them
            // contacts the server again.
            if (r._state == DBStates.isActive)
            {
                ar.es = new CodeHaveBeedActivatedBefore();
                return ar;
            }

            if (r._state == DBStates.isExpire)
            {
                ar.es = new LicenseExpiredError();
                return ar;
            }

            if (r._state == DBStates.isUpdated)
            {
                ar.es = new CodeHasBeedUpdated();
                return ar;
            }

            // Only a freshly created code reaches the activation exchange below.
            if (r._state == DBStates.isCreated)
            {
                // Decodes the code text to get its time component; only a TimeBoxedLic gets the
                // period check, and other kinds skip straight to activation.
                CodeExploded ce = new CodeExploded(cr.code.ToString());
                TimeLicComponent tl = ce.GetTime();
                if (tl is TimeBoxedLic)
                {
                    TimeBoxedLic tbl = tl as TimeBoxedLic;
                    if (DateTime.Now < r._firstActivation + tbl.getLicensePeriod())
                    {
                        ar.es = new LicenseExpiredError();
                        return ar;
                    }
                }
                try
                {
                    // Connect happens only after every state check, so rejected codes never open
                    // the activation connection.
                    connect();
                    // The machine is identified by the PCID string, and the host name is attached
                    // separately.
                    ActivationRequest a = new ActivationRequest(
                        cr.code,
                        new PCID().ToString());
                    a.host = new HostName().ToString();
                    return activate(a);
                }
                catch (SocketException e)
                {
                    // Only ConnectionRefused is rethrown, as ConectionError; for any other socket
                    // code, execution continues after finally to the final return of ar.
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
                    ar.es = e;
                    throw e;
                }
                catch (Exception e)
                {
                    ar.es = e;
                    throw e;
                }
                finally
                {
                    // Runs whether activate returned or threw, so the connection opened above is
                    // closed on every path.
                    disconnect();
                }
                return ar;
            }

            if (r._state == DBStates.isLocked)
            {
                ar.es = new CodeHasBeedLocked();
                return ar;
            }

            // Any state not matched above yields UnhandeledRequest.
            ar.es = new UnhandeledRequest();
            return ar;

        }

        /// <summary>
        /// Run activation operation on server.
        /// </summary>
        /// <param name="ar">the information about code, host and pc</param>
        private ActivationResponse activate(ActivationRequest ar)
        {
            BinaryWriter bw = new BinaryWriter(_connection.GetStream());
            // BinaryWriter.Write(string) sends the text with a length prefix, which matches the
            // ReadString call used for the reply.
            bw.Write(ar.ToString());

            OperationResponse o;
            ActivationResponse ret;
            try
            {
                BinaryReader br = new BinaryReader(_connection.GetStream());
                String s = br.ReadString();
                // The factory decides the response type from the reply text; a reply of any other
                // type is wrapped into an ActivationResponse.
                o = OperationResponseFactory.Create(s);
                if (o is ActivationResponse)
                {
                    ret = o as ActivationResponse;
                }
                else
                {
                    ActivationResponse r = new ActivationResponse();
                    // Keeps the server's own error when one came back; otherwise DBOperationError
                    // marks a reply of the wrong type.
                    if (o.es != null)
                    {
                        r.es = o.es;
                    }
                    else
                    {
                        r.es = new DBOperationError();
                    }
                    ret = r;
                }
            }
            catch (Exception e)
            {
                // A stream failure during the read surfaces as ConnectionHaveBeenBroken, and other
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
            return ret;
        }
    }
}
