/*
 * Activation request whose line adds the host after the PC id, as
 * "Activation;ABCD-1234-P;PCID1;HOST1".
 */
namespace Activate
{
    public class ActivationRequest : OperationRequest
    {
        public string host;

        public ActivationRequest(string code, string pcid) : base("Activation", code, pcid)
        {
        }

        public override string ToString()
        {
            return base.ToString() + ";" + host;
        }
    }
}
