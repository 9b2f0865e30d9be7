/*
 * Error the factory builds from the answer "Error;CodeHasBeedUpdated"; it adds no members.
 */
namespace License
{
    public class CodeHasBeedUpdated : ActivationError
    {
    }
}
