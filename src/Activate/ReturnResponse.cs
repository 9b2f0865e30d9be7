/*
 * Answer the factory builds for a "Return" line; it adds no fields.
 */
namespace Activate
{
    public class ReturnResponse : OperationResponse
    {
    }
}
