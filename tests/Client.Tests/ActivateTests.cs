/*
 * Checks the line each request is sent as, and that the factory maps each kind of answer line to
 * its response type or error.
 */
using Activate;
using License;
using System;
using Xunit;

namespace Client.Tests
{
    public class ActivateTests
    {
        [Fact]
        public void RequestsAreOneLineKindFirst()
        {
            ActivationRequest a = new ActivationRequest("ABCD-1234-P", "PCID1");
            a.host = "HOST1";
            Assert.Equal("Check;ABCD-1234-P;PC1", new CheckRequest("ABCD-1234-P", "PC1").ToString());
            // The host set on the request is appended after the PC id.
            Assert.Equal("Activation;ABCD-1234-P;PCID1;HOST1", a.ToString());
            Assert.Equal("Lock;ABCD-1234-P;PCID1", new LockRequest("ABCD-1234-P", "PCID1").ToString());
            Assert.Equal("Return;ABCD-1234-P;PC1", new ReturnRequest("ABCD-1234-P", "PC1").ToString());
        }

        [Fact]
        public void FactoryReadsEachFormOfAnswer()
        {
            CheckResponse c = Assert.IsType<CheckResponse>(OperationResponseFactory.Create("Check;isLocked;2026-01-02T03:04:05.0000000Z"));
            Assert.Equal(DBStates.isLocked, c._state);
            // The trailing "Z" with round-trip parsing gives a UTC DateTime at that exact instant.
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), c._firstActivation);
            Assert.Null(c.es);
            Assert.IsType<ActivationResponse>(OperationResponseFactory.Create("Activation"));
            Assert.IsType<LockResponse>(OperationResponseFactory.Create("Lock"));
            Assert.IsType<ReturnResponse>(OperationResponseFactory.Create("Return"));
            Assert.IsType<CodeHasBeedLocked>(OperationResponseFactory.Create("Error;CodeHasBeedLocked").es);
            // TimeBoxedLic exists in License but is not an ActivationError, so the factory keeps
            // UnhandeledRequest.
            Assert.IsType<UnhandeledRequest>(OperationResponseFactory.Create("Error;TimeBoxedLic").es);
            // An unknown kind also leaves UnhandeledRequest as the error.
            Assert.IsType<UnhandeledRequest>(OperationResponseFactory.Create("Hello").es);
        }
    }
}
