/*
 * States a code can have, parsed by name from a Check answer.
 */
namespace Activate
{
    public enum DBStates
    {
        isCreated,
        isActive,
        isUpdated,
        isLocked,
        isExpire
    }
}
