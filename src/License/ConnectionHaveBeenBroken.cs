/*
 * Error the factory builds from the answer "Error;ConnectionHaveBeenBroken"; it adds no members.
 */
namespace License
{
    public class ConnectionHaveBeenBroken : ActivationError
    {
    }
}
