/*
 * Error the tests expect when activating a code whose Check answers isActive.
 */
namespace License
{
    public class CodeHaveBeedActivatedBefore : ActivationError
    {
    }
}
