/*
 * Error set when an answer's kind is unknown or its named error isn't an ActivationError.
 */
namespace License
{
    public class UnhandeledRequest : ActivationError
    {
    }
}
