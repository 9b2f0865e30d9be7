/*
 * Request whose line is "Check", then the code and PC id.
 */
namespace Activate
{
    public class CheckRequest : OperationRequest
    {
        public CheckRequest(string code, string pc) : base("Check", code, pc)
        {
        }
    }
}
