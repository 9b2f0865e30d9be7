/*
 * Error the tests expect when the server refuses a Lock or Return.
 */
namespace License
{
    public class DBOperationError : ActivationError
    {
    }
}
