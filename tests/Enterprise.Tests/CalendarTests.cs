using System;
using Xunit;

namespace Enterprise.Tests
{
    public class CalendarTests
    {
        [Fact]
        public void ShamsiAndGregorianConvertBothWays()
        {
            // 1 Farvardin 1400 is 21 March 2021.
            Assert.Equal(new DateTime(1400, 1, 1), Ralnozo.Calendar.Georgian_to_Shamsi(new DateTime(2021, 3, 21)));
            // The Shamsi date travels in a DateTime whose year, month and day are the Shamsi ones.
            Assert.Equal(new DateTime(2021, 3, 21), Ralnozo.Calendar.Shamsi_to_Georgian(1400, 1, 1));
        }
    }
}
