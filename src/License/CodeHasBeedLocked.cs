/*
 * Error the factory builds from the answer "Error;CodeHasBeedLocked"; it adds no members.
 */
namespace License
{
    public class CodeHasBeedLocked : ActivationError
    {
    }
}
