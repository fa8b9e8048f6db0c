/*
 * Provides numeric helpers: zero-guarded division, the larger or smaller of two values,
 * degree-based tangent and arctangent, and conversion of measurements between imperial and metric
 * units. The comparison and trig helpers pass each double through VBReplacements.Val and parse the
 * text back with double.Parse before computing. Unit conversion starts in convertNumber or
 * convertNumberFromString, which choose a source and target unit name. It then goes through
 * convertUnit, which moves the value into an intermediate imperial unit with ConvertToImperial,
 * out to the target with ConvertImperialToValue, and rounds. Unit names are plain strings, and a
 * name that neither table lists passes through both steps unchanged.
 */
using SharedStructures.API;
using System;

namespace SharedStructures
{
    /// <summary>
    /// This code encompasses some of the methods that need to be a part of a shared library
    /// </summary>
    public static class MathFunctions
    {
        /// <summary>
        /// This method uses one numeric value to divide into another and if the denominator is zero, the value is clipped to "0" preventing errors.
        /// </summary>
        /// <param name="dblNumerator"></param>
        /// <param name="dblDenominator"></param>
        /// <returns></returns>
        public static object divideZero(double dblNumerator, double dblDenominator)
        {
            // The result is boxed: an int 0 when either operand is zero, otherwise a double
            // quotient, so callers that unbox must allow for both types. For example, (6, 3) gives
            // a double 2, while (6, 0) gives an int 0 rather than infinity.
            object result = null;

            if (dblNumerator == 0 || dblDenominator == 0)
            {
                result = 0;
            }
            else
            {
                result = (dblNumerator / dblDenominator);
            }

            return result;
        }

        /// <summary>
        /// Returns the larger of two values.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static object getLargerValue(double value1, double value2)
        {
            // Equal inputs take the else branch and return value2. A parse failure is caught and
            // returns a boxed int 0, whereas normal results are boxed doubles.
            object largerValue = null;

            try
            {
                if (double.Parse(VBReplacements.Val(value1)) > double.Parse(VBReplacements.Val(value2)))
                {
                    largerValue = double.Parse(VBReplacements.Val(value1));
                }
                else
                {
                    largerValue = double.Parse(VBReplacements.Val(value2));
                }
            }
            catch (Exception)
            {
                largerValue = 0;
            }

            return largerValue;
        }

        /// <summary>
        /// Returns the smaller of two values.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static object getSmallerValue(double value1, double value2)
        {
            // Mirrors getLargerValue with the comparison reversed: equal inputs also return
            // value2, and a parse failure yields a boxed int 0.
            object smallerValue = null;

            try
            {
                if (double.Parse(VBReplacements.Val(value1)) < double.Parse(VBReplacements.Val(value2)))
                {
                    smallerValue = double.Parse(VBReplacements.Val(value1));
                }
                else
                {
                    smallerValue = double.Parse(VBReplacements.Val(value2));
                }
            }
            catch (Exception)
            {
                smallerValue = 0;
            }


            return smallerValue;
        }

        /// <summary>
        /// Returns the arc-tangent value of the provided value in y.
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public static double arcTAN(double y)
        {
            // The result is in degrees from radToDeg, which lifts negative angles by a full turn.
            // arcTAN(1) gives 45, but arcTAN(-1) gives 315 rather than -45.
            y = double.Parse(VBReplacements.Val(y));
            return radToDeg(Math.Atan(y));
        }

        /// <summary>
        /// Calculates the tangent of the given angle.
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static double tan1(double angle)
        {
            // Takes degrees: tan1(45) converts 45 to π/4 radians and returns about 1.
            angle = double.Parse(VBReplacements.Val(angle));
            return Math.Tan(degToRad(angle));
        }

        /// <summary>
        /// Converts the value in degrees to radians.
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static double degToRad(double angle)
        {
            // Multiplies by π/180 with no range reduction, so 180 gives π and 540 gives 3π.
            angle = double.Parse(VBReplacements.Val(angle));
            return Math.PI / 180 * angle;
        }

        /// <summary>
        /// Converts the value in radians to degrees.
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public static double radToDeg(double y)
        {
            y = double.Parse(VBReplacements.Val(y));
            // A negative input gets 2π added once, so inputs from -2π up to 0 land in 0 to 360
            // degrees; -π/2 becomes 3π/2, which is 270. Inputs below -2π still come out negative,
            // and positive inputs are not reduced.
            if (y < 0)
            {
                y = (2 * Math.PI + y);
            }

            return (y / (Math.PI / 180));
        }

        /// <summary>
        /// Convert a decimal value 
        /// </summary>
        /// <param name="originalValue"></param>
        /// <param name="UnitID"></param>
        /// <param name="isMetric"></param>
        /// <param name="digitPrecision"></param>
        /// <returns></returns>
        public static decimal convertNumber(decimal originalValue, long UnitID, bool isMetric, int digitPrecision = 15)
        {
            // UnitID picks the source unit in the current system, and GetConvertUnits picks its
            // counterpart in the other system. For example, UnitID 2 with isMetric true converts m
            // to foot: 1 m becomes 39.37007874 inches, then 3.280839895 feet.
            string fromUnit = GetColumnUnits(isMetric, UnitID);

            // Unit 11 maps to an empty name, so those values come back untouched and unrounded.
            if (string.IsNullOrWhiteSpace(fromUnit))
            {
                return originalValue;
            }

            string toUnit = GetConvertUnits(fromUnit);

            return convertUnit(fromUnit, toUnit, originalValue, digitPrecision);
        }

        /// <summary>
        /// toUnit names the unit the result should be in. When iConvert is set or
        /// userSettings.metricMode is on, the source is taken to be toUnit's counterpart (toUnit mm
        /// means the text holds inches). Otherwise source and target match, and convertUnit only
        /// rounds.
        /// </summary>
        public static decimal convertNumberFromString(string originalValue, string toUnit, bool iConvert = false, int digitPrecision = 15)
        {
            // With no target unit, the text goes through VBReplacements.Val before decimal.Parse.
            if (string.IsNullOrWhiteSpace(toUnit))
            {
                return decimal.Parse(VBReplacements.Val(originalValue));
            }

            var fromUnit = "";

            if (iConvert || userSettings.metricMode)
            {
                fromUnit = GetConvertUnits(toUnit);
            }
            else
            {
                fromUnit = toUnit;
            }
            // On this path originalValue is parsed directly, outside convertUnit's try block, so
            // text that decimal.Parse rejects raises an exception to the caller.
            return convertUnit(fromUnit, toUnit, decimal.Parse(originalValue), digitPrecision);
        }

        /// <summary>
        /// IDs 1, 3, 4 and 6 to 9, and any unlisted ID, give mm or inch. 2 gives m or foot, 5 gives
        /// cm2 or inch2, 10 gives thread pitch mm or tpi, and 11 gives an empty name in both
        /// systems.
        /// </summary>
        private static string GetColumnUnits(bool isMetric, long unitID)
        {
            switch (unitID)
            {
                case 1:
                    return isMetric ? "mm" : "inch";
                case 2:           // 'length in numeric or text use same
                    return isMetric ? "m" : "foot";
                case 3:           // 'length
                    return isMetric ? "mm" : "inch";
                case 4:           // 'length
                    return isMetric ? "mm" : "inch";
                case 5:           // 'area
                    return isMetric ? "cm2" : "inch2";
                case 6:           // 'length
                    return isMetric ? "mm" : "inch";
                case 7:           // 'length
                    return isMetric ? "mm" : "inch";
                case 8:           // 'length
                    return isMetric ? "mm" : "inch";
                case 9:           // 'length
                    return isMetric ? "mm" : "inch";
                case 10:          // 'thread pitch
                    return isMetric ? "thread pitch mm" : "tpi";
                case 11:          // 'speed
                    return "";
                default:
                    return isMetric ? "mm" : "inch";
            }
        }

        /// <summary>
        /// Returns the counterpart unit in the other system, so metric names map back to inch,
        /// inch2, inch3, foot, foot2 and pound. Names not listed, including kg, come back
        /// unchanged, which sends convertUnit down its same-unit path.
        /// </summary>
        private static string GetConvertUnits(string unit)
        {
            switch (unit)
            {
                case "inch":
                case "in":
                    return "mm";
                case "inch2":
                case "in2":
                    return "cm2";
                case "inch3":
                case "in3":
                    return "cm3";
                case "pitch":
                case "thread pitch mm":
                case "p":
                    return "tpi";
                case "tpi":
                    return "thread pitch mm";
                case "foot":
                case "ft":
                    return "m";
                case "foot2":
                case "ft2":
                    return "m2";
                case "lb":
                case "pound":
                case "lbs":
                    return "kilo";
                case "mm":
                    return "inch";
                case "cm2":
                    return "inch2";
                case "cm3":
                    return "inch3";
                case "m":
                    return "foot";
                case "m2":
                    return "foot2";
                case "kilo":
                    return "pound";
                default:
                    return unit;
            }
        }

        /// <summary>
        /// Rounds to sysSettings.pricingDecimals, whose initial value is 2.
        /// </summary>
        public static decimal convertUnit(string fromUnit, string toUnit, decimal fromValue)
        {
            return convertUnit(fromUnit, toUnit, fromValue, sysSettings.pricingDecimals);
        }

        public static decimal convertUnit(string fromUnit, string toUnit, decimal fromValue, int digitPrecision)
        {
            decimal functionReturnValue = fromValue;

            // A missing unit name on either side returns the input as is, without rounding.
            if (string.IsNullOrEmpty(toUnit))
            {
                return functionReturnValue;
            }

            if (string.IsNullOrEmpty(fromUnit))
            {
                return functionReturnValue;
            }

            // A zero value returns early and unrounded; otherwise a zero would reach 1 / fromValue
            // on the tpi path.
            if (fromValue == 0)
            {
                return functionReturnValue;
            }

            try
            {
                // Conversions pivot through an intermediate unit: inches for length, pounds for
                // weight and in2 for area. Volume units pass the first step unchanged and the
                // second scales them. Both steps run before the same-unit check.
                decimal iVal = ConvertToImperial(fromUnit, fromValue);
                // Example: 2 foot to m gives 24 inches from the first step, then 24 / 39.37007874,
                // about 0.6096. For 20 tpi to thread pitch mm, 1/20 gives 0.05 inch, and times
                // 25.4 that gives 1.27.
                decimal oVal = ConvertImperialToValue(toUnit, iVal);

                // A matching pair returns the input, still rounded below, even though oVal was
                // computed.
                if (fromUnit == toUnit)
                {
                    functionReturnValue = fromValue;
                }
                else if (fromUnit == "kgperm" && toUnit == "lbperft")
                {
                    // This pair appears in neither table, so fixed factors apply: 10 kgperm gives
                    // 6.71968975 lbperft.
                    functionReturnValue = (fromValue * 0.671968975m);
                }
                else if (fromUnit == "lbperft" && toUnit == "kgperm")
                {
                    // The reverse factor: 1 lbperft gives 1.488163944 kgperm.
                    functionReturnValue = (fromValue * 1.488163944m);
                }
                else
                {
                    functionReturnValue = oVal;
                }

                // Precision is capped at 15 digits. A negative precision makes Math.Round throw,
                // and the catch then returns the unrounded input.
                if (digitPrecision > 15)
                {
                    digitPrecision = 15;
                }

                functionReturnValue = Math.Round(functionReturnValue, digitPrecision);
            }
            catch (Exception)
            { functionReturnValue = fromValue; }

            return functionReturnValue;
        }

        /// <summary>
        /// Second step: takes the intermediate value (inches, in2, pounds, or a pitch in inches on
        /// the tpi path) and expresses it in toUnit. Unknown names return it unchanged.
        /// </summary>
        private static decimal ConvertImperialToValue(string toUnit, decimal fromValue)
        {
            switch (toUnit)
            {
                case "mm":
                case "thread pitch mm":
                    return fromValue * 25.4m;
                case "meter":
                case "m":
                    return fromValue / 39.37007874m;
                case "m2":
                case "meter2":
                    return fromValue / 1550.0031m;
                case "cm2":
                    // The intermediate value is in in2, so 1 inch2 gives 6.4516 cm2.
                    return fromValue * 6.4516m;
                case "cm3":
                    return fromValue * 16.387064m;
                case "ft":                        // feet
                case "foot":
                case "f":
                    return fromValue / 12;
                case "f2":                        // feet square
                case "foot2":
                case "ft2":
                    return fromValue / 144;
                case "in":
                case "inch":
                case "i":
                    return fromValue;
                case "i2":
                case "inch2":
                case "in2":
                    return fromValue;
                case "i3":
                case "inch3":
                case "in3":
                    return fromValue / 16.387064m;
                case "pitch":
                case "tpi":
                    // Turns a pitch in inches into threads per inch: 0.05 gives 20.
                    return 1 / fromValue;
                case "lb":
                case "pound":
                case "lbs":
                case "l":
                    return fromValue;
                case "kg":
                case "kilo":
                case "k":
                    // Pounds to kilograms: 10 lb gives 4.5359.
                    return fromValue * 0.45359m;
                // These units pass the first step unchanged, so this step alone does the scaling:
                // a value of 10 with toUnit hp/dm3 gives 6.102374409, whatever the source unit.
                case "hp/in3":
                    return fromValue / 0.6102374409m;
                case "hp/dm3":
                    return fromValue * 0.6102374409m;
                case "lb/in3":
                    return fromValue / 2.768m;
                case "g/dm3":
                    return fromValue * 2.768m;
                default:
                    return fromValue;
            }
        }

        /// <summary>
        /// First step: expresses fromValue in inches for lengths, in2 for areas and pounds for
        /// weights. Volume, hp and density units and unknown names are returned unchanged.
        /// </summary>
        private static decimal ConvertToImperial(string fromUnit, decimal fromValue)
        {
            switch (fromUnit)
            {
                case "mm":
                case "thread pitch mm":
                    return fromValue / 25.4m;
                case "meter":
                case "m":
                    return fromValue * 39.37007874m;
                case "m2":
                case "meter2":
                    return fromValue * 1550.0031m;
                case "cm2":
                    return fromValue / 6.4516m;
                // Volume is not converted here; cm3 and in3 pass through.
                case "cm3":
                    return fromValue;
                case "ft":                        // feet
                case "foot":
                case "f":
                    return fromValue * 12;
                case "f2":                        // feet square
                case "foot2":
                case "ft2":
                    return fromValue * 144;
                case "in":
                case "inch":
                case "i":
                    return fromValue;
                case "i2":
                case "inch2":
                case "in2":
                    return fromValue;
                case "i3":
                case "inch3":
                case "in3":
                    return fromValue;
                case "pitch":
                case "tpi":
                    // A tpi value of 1 or less is kept as though it were already a pitch in
                    // inches. Above 1 it is inverted, so 20 tpi gives 0.05.
                    if (fromValue <= 1)
                    {
                        return fromValue;
                    }

                    return 1 / fromValue;
                case "lb":
                case "pound":
                case "lbs":
                case "l":
                    return fromValue;
                case "kg":
                case "kilo":
                case "k":
                    // Kilograms to pounds: 4.5359 kg gives 10 lb.
                    return fromValue / 0.45359m;
                case "hp/in3":
                    return fromValue;
                case "hp/dm3":
                    return fromValue;
                case "lb/in3":
                    return fromValue;
                case "g/dm3":
                    return fromValue;
                default:
                    return fromValue;
            }
        }
    }
}
