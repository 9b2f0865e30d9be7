/*
 * Turns one ';'-joined answer line into a typed response. Known kinds give their own response
 * types. "Error;Name" gives a base response whose error is an instance of the named License
 * exception.
 */
using License;
using System;
using System.Globalization;

namespace Activate
{
    public class OperationResponseFactory
    {
        /// <summary>
        /// Read the server's answer: its kind first, then its fields, joined by ';'.
        /// </summary>
        public static OperationResponse Create(string s)
        {
            string[] p = s.Split(';');
            switch (p[0])
            {
                case "Check":
                    CheckResponse c = new CheckResponse();
                    // The state is parsed by name, so "isLocked" gives DBStates.isLocked.
                    c._state = Enum.Parse<DBStates>(p[1]);
                    c._firstActivation = DateTime.Parse(p[2], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                    return c;
                case "Activation":
                    return new ActivationResponse();
                case "Lock":
                    return new LockResponse();
                case "Return":
                    return new ReturnResponse();
            }
            OperationResponse o = new OperationResponse();
            // UnhandeledRequest stays as the error for unknown kinds and for errors that can't be
            // matched.
            o.es = new UnhandeledRequest();
            if (p[0] == "Error" && p.Length == 2)
            {
                Type error = typeof(ActivationError).Assembly.GetType("License." + p[1]);
                // A missing type gives null, which IsAssignableFrom rejects; "Error;TimeBoxedLic"
                // fails the check too.
                if (typeof(ActivationError).IsAssignableFrom(error))
                {
                    o.es = (Exception)Activator.CreateInstance(error);
                }
            }
            return o;
        }
    }
}
