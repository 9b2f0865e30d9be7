/*
 * Error the factory builds from the answer "Error;LicenseExpiredError"; it adds no members.
 */
namespace License
{
    public class LicenseExpiredError : ActivationError
    {
    }
}
