using System;

namespace License
{
    public class CodeExploded
    {
        private string[] _parts;

        public CodeExploded(string code)
        {
            _parts = code.Split('-');
        }

        /// <summary>
        /// The time part of the code: "T30" at its end is a licence of 30 days.
        /// </summary>
        public TimeLicComponent GetTime()
        {
            string last = _parts[_parts.Length - 1];
            int days;
            if (last.StartsWith("T") && int.TryParse(last.Substring(1), out days))
            {
                return new TimeBoxedLic(TimeSpan.FromDays(days));
            }
            return new TimeLicComponent();
        }
    }
}
