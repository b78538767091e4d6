/*
 * Checks StepperSettings on its own, without any device. To_Cav_USAGE must copy the cav fields and
 * the first eight positions into a CAV_USAGE. ConvertFreqToPosn must map frequencies of zero or
 * below to position 0 while converting positive ones.
 */
using StepperValsario;
using Xunit;

namespace StepperValsario.Tests
{
    public class StepperSettingsTests
    {
        [Fact]
        public unsafe void ToCavUsageCarriesCavFieldsAndEightPositions()
        {
            StepperSettings settings = new StepperSettings();
            settings.cav.at = 3;
            settings.cav.dc = 1.5;
            settings.cav.mp_trans = "t";
            for (int i = 0; i < 8; i++)
                settings.position[i] = 10 + i;

            // Each of the positions 10 to 17 must arrive in the same slot of the copy.
            CAV_USAGE cav = settings.To_Cav_USAGE();
            Assert.Equal(3, cav.at);
            Assert.Equal(1.5, cav.dc);
            Assert.Equal("t", cav.mp_trans);
            for (int i = 0; i < 8; i++)
                Assert.Equal(10 + i, cav.position[i]);
        }

        [Fact]
        public void FrequencyOfZeroOrBelowGivesPositionZero()
        {
            StepperSettings settings = new StepperSettings();
            settings.frequency[0] = 17308;
            settings.frequency[1] = 0;
            settings.frequency[2] = -5;
            // With m 100 and c 5, frequency 17308 gives 105, while 0 and -5 both give 0 instead of
            // a computed value.
            settings.ConvertFreqToPosn(100, 5);
            Assert.Equal(new[] { 105, 0, 0 }, new[] { settings.position[0], settings.position[1], settings.position[2] });
        }
    }
}
