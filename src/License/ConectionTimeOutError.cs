/*
 * Error the factory builds from the answer "Error;ConectionTimeOutError"; it adds no members.
 */
namespace License
{
    public class ConectionTimeOutError : ActivationError
    {
    }
}
