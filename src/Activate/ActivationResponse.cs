/*
 * Answer the factory builds for an "Activation" line; it adds no fields.
 */
namespace Activate
{
    public class ActivationResponse : OperationResponse
    {
    }
}
