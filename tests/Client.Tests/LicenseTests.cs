/*
 * Checks that a code ending in "T30" yields a 30-day TimeBoxedLic, and that one ending in "P"
 * yields a plain TimeLicComponent.
 */
using License;
using System;
using Xunit;

namespace Client.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void CodeExplodedReadsTheTimePartFromTheLastPart()
        {
            TimeBoxedLic t = Assert.IsType<TimeBoxedLic>(new CodeExploded("ABCD-1234-T30").GetTime());
            Assert.Equal(TimeSpan.FromDays(30), t.getLicensePeriod());
            Assert.IsType<TimeLicComponent>(new CodeExploded("ABCD-1234-P").GetTime());
        }
    }
}
