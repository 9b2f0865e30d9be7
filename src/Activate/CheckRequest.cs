namespace Activate
{
    public class CheckRequest : OperationRequest
    {
        public CheckRequest(string code, string PC) : base("Check", code, PC)
        {
        }
    }
}
