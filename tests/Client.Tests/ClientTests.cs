/*
 * Runs each client against a local Listener that answers Checks with queued lines and refuses
 * every other request. Each test then asserts on the error each run gives and on the exact order
 * of the requests sent. The activate, lock and return clients are shown to send a Check first, and
 * to send their own request only when the state allows it.
 */
using Activate;
using License;
using System;
using UserPC;
using Xunit;

namespace Client.Tests
{
    public class ClientTests
    {
        private const string Active = "Check;isActive;2026-01-02T03:04:05.0000000Z";
        private const string Created = "Check;isCreated;2026-01-02T03:04:05.0000000Z";
        private CheckRequest _cr = new CheckRequest("ABCD-1234-P", "PC1");

        [Fact]
        public void CheckGivesTheStateAndDateOfTheAnswer()
        {
            Listener l = new Listener(Active);
            CheckResponse r = new ClientCheck(l.Server).Run(_cr);
            Assert.Null(r.es);
            Assert.Equal(DBStates.isActive, r._state);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), r._firstActivation);
            Assert.Equal(new[] { "Check;ABCD-1234-P;PC1" }, l.Requests);
            l.Stop();
        }

        [Fact]
        public void ActivateSendsActivationOnlyForACreatedCode()
        {
            Listener l = new Listener(Created, Active);
            // For a created code the Activation is sent and refused, giving ActivationError. On
            // the next run the Check answers Active, so no Activation follows.
            Assert.IsType<ActivationError>(new ClientActivate(l.Server).Run(_cr).es);
            Assert.IsType<CodeHaveBeedActivatedBefore>(new ClientActivate(l.Server).Run(_cr).es);
            // The Activation line carries this machine's PCID and host name, not the request's
            // "PC1".
            string activation = "Activation;ABCD-1234-P;" + new PCID() + ";" + new HostName();
            Assert.Equal(new[] { _cr.ToString(), activation, _cr.ToString() }, l.Requests);
            l.Stop();
        }

        [Fact]
        public void LockSendsLockOnlyForAnActiveCode()
        {
            Listener l = new Listener(Active, Created);
            // With an active code the Lock is sent, and its refusal surfaces as DBOperationError.
            Assert.IsType<DBOperationError>(new ClientLock(l.Server).Run(_cr).es);
            Assert.IsType<ReturnNotActiveCode>(new ClientLock(l.Server).Run(_cr).es);
            // The Lock line carries this machine's PCID, not the request's "PC1".
            Assert.Equal(new[] { _cr.ToString(), "Lock;ABCD-1234-P;" + new PCID(), _cr.ToString() }, l.Requests);
            l.Stop();
        }

        [Fact]
        public void ReturnSendsReturnOnlyForAnActiveCode()
        {
            Listener l = new Listener(Active, Created);
            Assert.IsType<DBOperationError>(new ClientReturn(l.Server).Run(_cr).es);
            Assert.IsType<ReturnNotActiveCode>(new ClientReturn(l.Server).Run(_cr).es);
            Assert.Equal(new[] { _cr.ToString(), "Return;ABCD-1234-P;PC1", _cr.ToString() }, l.Requests);
            l.Stop();
        }

        [Fact]
        public void CheckWithNoServerListeningGivesConectionError()
        {
            Listener l = new Listener();
            // Stopping first leaves nothing listening on that port, so the connection fails.
            l.Stop();
            Assert.IsType<ConectionError>(new ClientCheck(l.Server).Run(_cr).es);
        }
    }
}
