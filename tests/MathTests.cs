/*
 * Checks the results of MathFunctions and FieldValidations.isNull on fixed inputs, including edge
 * cases: zero, ties, negative angles, unknown units and text that is not a number. One test
 * changes the static userSettings.metricMode and sets it back afterwards.
 */
using SharedStructures;
using SharedStructures.API;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SharedStructures.Tests
{
    public class MathTests
    {
        [Fact]
        public void DivideZeroGivesZeroWhenEitherSideIsZero()
        {
            Assert.Equal(2.5, MathFunctions.divideZero(5, 2));
            // A zero on either side gives 0, so 5/0 does not throw or return infinity.
            Assert.Equal(0, MathFunctions.divideZero(0, 2));
            Assert.Equal(0, MathFunctions.divideZero(5, 0));
        }

        [Fact]
        public void LargerAndSmallerValueReturnValue2OnTies()
        {
            Assert.Equal(7.5, MathFunctions.getLargerValue(7.5, -2));
            Assert.Equal(-2.0, MathFunctions.getSmallerValue(7.5, -2));
            // With equal inputs there is no larger value, and the result is simply that value.
            Assert.Equal(0.1, MathFunctions.getLargerValue(0.1, 0.1));
        }

        [Fact]
        public void AnglesConvertAndShiftNegativeRadians()
        {
            Assert.Equal(1.5707963267948966, MathFunctions.degToRad(90), 12);
            Assert.Equal(180, MathFunctions.radToDeg(3.141592653589793), 10);
            // Negative radians are moved into 0–360: -π/2 gives -90, plus 360 gives 270.
            Assert.Equal(270, MathFunctions.radToDeg(-1.5707963267948966), 10);
            Assert.Equal(1, MathFunctions.tan1(45), 10);
            Assert.Equal(45, MathFunctions.arcTAN(1), 10);
            // arcTAN(-1) gives -45 degrees, which is moved up to 315.
            Assert.Equal(315, MathFunctions.arcTAN(-1), 10);
        }

        [Fact]
        public void ConvertUnitCoversEachGroupAndRounds()
        {
            Assert.Equal(25.4m, MathFunctions.convertUnit("inch", "mm", 1m, 4));
            Assert.Equal(10.7639m, MathFunctions.convertUnit("m2", "foot2", 1m, 4));
            Assert.Equal(1m, MathFunctions.convertUnit("cm2", "inch2", 6.4516m, 4));
            Assert.Equal(16.387064m, MathFunctions.convertUnit("inch3", "cm3", 1m, 6));
            Assert.Equal(1m, MathFunctions.convertUnit("cm2", "m2", 10000m, 4));
            Assert.Equal(144m, MathFunctions.convertUnit("foot2", "inch2", 1m, 4));
            Assert.Equal(0.4536m, MathFunctions.convertUnit("lb", "kilo", 1m, 4));
            // tpi and inch are reciprocals in both directions: 1 / 0.05 = 20 and 1 / 20 = 0.05.
            Assert.Equal(20m, MathFunctions.convertUnit("inch", "tpi", 0.05m, 4));
            Assert.Equal(0.05m, MathFunctions.convertUnit("tpi", "inch", 20m, 4));
            Assert.Equal(2.768m, MathFunctions.convertUnit("lb/in3", "g/dm3", 1m, 4));
            Assert.Equal(0.671968975m, MathFunctions.convertUnit("kgperm", "lbperft", 1m, 9));
            Assert.Equal(0m, MathFunctions.convertUnit("inch", "mm", 0m, 4));
            // An empty target unit returns the value unconverted.
            Assert.Equal(3m, MathFunctions.convertUnit("inch", "", 3m, 4));

            // Precision is capped at 15 digits; the three-argument form rounds to pricingDecimals.
            Assert.Equal(0.039370078740157m, MathFunctions.convertUnit("mm", "inch", 1m, 20));
            Assert.Equal(0.04m, MathFunctions.convertUnit("mm", "inch", 1m));
        }

        [Fact]
        public void ConvertNumberGoesToTheOtherSystemByUnitID()
        {
            Assert.Equal(1m, MathFunctions.convertNumber(25.4m, 1, true));
            Assert.Equal(1m, MathFunctions.convertNumber(0.3048m, 2, true, 4));
            // Unit ID 99 is still converted, turning 1 into 0.0394 at 4 decimals.
            Assert.Equal(0.0394m, MathFunctions.convertNumber(1m, 99, true, 4));
            // With false, ID 11 leaves 60 unchanged.
            Assert.Equal(60m, MathFunctions.convertNumber(60m, 11, false));
        }

        [Fact]
        public void ConvertNumberFromStringConvertsOnlyWhenAsked()
        {
            // With metricMode off and no request to convert, the parsed number is returned as it
            // is.
            Assert.Equal(2m, MathFunctions.convertNumberFromString("2", "foot"));
            Assert.Equal(25.4m, MathFunctions.convertNumberFromString("1", "mm", true));
            // Leading spaces and trailing unit text are ignored when the number is parsed.
            Assert.Equal(12.5m, MathFunctions.convertNumberFromString("  12.5 mm", ""));
            // Text that is not a number gives 0, even with a null unit.
            Assert.Equal(0m, MathFunctions.convertNumberFromString("abc", null));

            // metricMode is static, so the finally block puts it back for the other tests.
            userSettings.metricMode = true;
            try
            {
                Assert.Equal(25.4m, MathFunctions.convertNumberFromString("1", "mm"));
            }
            finally
            {
                userSettings.metricMode = false;
            }
        }

        [Fact]
        public void IsNullGivesTheDefaultOnlyForAnEmptyString()
        {
            Assert.Equal("0", FieldValidations.isNull("", "0"));
            // A single space does not count as empty, so it is returned unchanged.
            Assert.Equal(" ", FieldValidations.isNull(" ", "0"));
        }
    }
}
