/*
 * Time component GetTime returns when the last part isn't "T" followed by digits.
 */
namespace License
{
    public class TimeLicComponent
    {
    }
}
