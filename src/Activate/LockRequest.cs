/*
 * Request whose line is "Lock", then the code and PC id.
 */
namespace Activate
{
    public class LockRequest : OperationRequest
    {
        public LockRequest(string code, string pcid) : base("Lock", code, pcid)
        {
        }
    }
}
