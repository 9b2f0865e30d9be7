/*
 * Time component holding a licence period; CodeExploded gives 30 days for "T30".
 */
using System;

namespace License
{
    public class TimeBoxedLic : TimeLicComponent
    {
        private TimeSpan _period;

        public TimeBoxedLic(TimeSpan period)
        {
            _period = period;
        }

        public TimeSpan getLicensePeriod()
        {
            return _period;
        }
    }
}
