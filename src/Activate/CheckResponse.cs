/*
 * Answer to a Check, holding the code's state and its first activation time.
 */
using System;

namespace Activate
{
    public class CheckResponse : OperationResponse
    {
        public DBStates _state;
        public DateTime _firstActivation;
    }
}
