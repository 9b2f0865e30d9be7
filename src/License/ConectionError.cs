/*
 * Error the tests expect from a Check when nothing listens on the port.
 */
namespace License
{
    public class ConectionError : ActivationError
    {
    }
}
