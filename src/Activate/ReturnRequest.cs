/*
 * Request whose line is "Return", then the code and PC id.
 */
namespace Activate
{
    public class ReturnRequest : OperationRequest
    {
        public ReturnRequest(string code, string pc) : base("Return", code, pc)
        {
        }
    }
}
