namespace License
{
    /// <summary>
    /// Error the tests expect from Lock or Return when Check answers isCreated.
    /// </summary>
    public class ReturnNotActiveCode : ActivationError
    {
    }
}
