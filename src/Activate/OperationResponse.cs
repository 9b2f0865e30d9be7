using System;

namespace Activate
{
    public class OperationResponse
    {
        /// <summary>
        /// The error of the operation; null when it succeeded.
        /// </summary>
        public Exception es;
    }
}
