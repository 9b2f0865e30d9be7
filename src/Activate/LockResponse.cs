/*
 * Answer the factory builds for a "Lock" line; it adds no fields.
 */
namespace Activate
{
    public class LockResponse : OperationResponse
    {
    }
}
