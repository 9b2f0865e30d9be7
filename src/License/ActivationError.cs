/*
 * Base type that any error named in an "Error" answer must derive from.
 */
using System;

namespace License
{
    public class ActivationError : Exception
    {
    }
}
