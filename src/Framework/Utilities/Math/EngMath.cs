using System;
using System.Text;

namespace Agilent.TMFrameworkInternal
{
    /// <summary>
    /// A class providing static methods for commonly used engineering
    /// and scientific mathematical operations.
    /// </summary>
    public sealed class EngMath
    {
        #region private constructor
        /// <summary>
        /// The constructor is private so the class is never instantiated; every member is static
        /// and called as EngMath.Name.
        /// </summary>
        private EngMath()
        {
        }
        #endregion

        #region public fields

        /// <summary>
        /// Represents a pure imaginary number.
        /// </summary>
        public static readonly Complex I = new Complex( 0, 1);

        /// <summary>
        /// Represents a pure imaginary number.
        /// </summary>
        public static readonly Complex J = new Complex(0, 1);

        /// <summary>
        /// Represents pi.
        /// </summary>
        public static readonly double PI = Math.PI;

        /// <summary>
        /// Represents e.
        /// </summary>
        public static readonly double E = Math.E;
        #endregion

        #region math methods


        /// <summary>
        /// Computes the absolute ("positive") value of a Complex number
        /// </summary>
        /// <param name="value">The Complex object whose absolute value is to be calculated.</param>
        /// <returns>Corresponds to the Real property of the ReturnValue of Converting Cartesian to Polar coordinates.</returns>
        public static double Abs(Complex value)
        {
            // The absolute value of a Complex is its modulus, so 3 + 4i gives 5.
            return Magnitude(value);
        }

        /// <summary>
        /// Returns the absolute value of a Double-precision floating-point number.
        /// </summary>
        /// <param name="value">A Double-precision floating point number.</param>
        /// <returns>
        /// A Double-precision floating-point number, x, such that 0 ≤ x ≤MaxValue.
        /// </returns>
        public static decimal Abs(decimal value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns the absolute value of a Double-precision floating-point number.
        /// </summary>
        /// <param name="value">A Double-precision floating-point number.</param>
        /// <returns>A Double-precision floating-point number, x, such that 0 ≤ x ≤ MaxValue.</returns>
        public static double Abs(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns the absolute value of a single-precision floating-point number.
        /// </summary>
        /// <param name="value">A single-precision floating-point number.</param>
        /// <returns>
        /// A single-precision floating-point number, x, such that 0 ≤ x ≤ MaxValue.
        /// </returns>
        public static float Abs(float value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        ///  Returns the absolute value of a 64-bit signed integer.
        /// </summary>
        /// <param name="value">A 64-bit signed integer.</param>
        /// <returns>
        /// A 64-bit signed integer, x, such that 0 ≤ x ≤ MaxValue.
        /// </returns>
        public static long Abs(long value)
        {
            // Math.Abs throws OverflowException for long.MinValue because its negation does not
            // fit in the type; the int, short and sbyte overloads below throw the same way at
            // their own minimum values.
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns the absolute value of a 32-bit signed integer.
        /// </summary>
        /// <param name="value">A 32-bit signed integer.</param>
        /// <returns>
        /// A 32-bit signed integer, x, such that 0 ≤ x ≤ MaxValue.
        /// </returns>
        public static int Abs(int value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns the absolute value of a 16-bit signed integer.
        /// </summary>
        /// <param name="value">A 16-bit signed integer</param>
        /// <returns>
        /// A 16-bit signed integer, x, such that 0 ≤ x ≤ MaxValue.
        /// </returns>
        public static short Abs(short value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns the absolute value of an 8-bit signed integer.
        /// </summary>
        /// <param name="value">An 8-bit signed integer.</param>
        /// <returns>
        /// An 8-bit signed integer, x, such that 0 ≤ x ≤ MaxValue.
        /// </returns>
        [CLSCompliant(false)]
        public static sbyte Abs(sbyte value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns the smallest integral value that is greater than or equal to the
        /// specified Complex number.
        /// </summary>
        /// <param name="c">A Complex number to be rounded up to integral values.</param>
        /// <returns>
        /// The smallest integer value that is greater than or equal to c
        /// </returns>
        /// <remarks>Rounds to closest integer value in real and imaginary parts</remarks>
        public static Complex Ceiling(Complex c)
        {
            // Each part is rounded up on its own, so 1.2 - 1.7i becomes 2 - 1i.
            return new Complex(Math.Ceiling(c.Real), Math.Ceiling(c.Imaginary)); 
        }

        /// <summary>
        /// Returns the smallest integral value that is greater than or equal
        /// to the specified double-precision floating-point number.
        /// </summary>
        /// <param name="d">A double-precision floating-point number to be rounded up.</param>
        /// <returns>
        /// The smallest integral value that is greater than or equal to d. Note that this
        /// method returns a Double instead of an integral type.
        /// </returns>
        public static double Ceiling(double d)
        {
            return Math.Ceiling(d);
        }

        /// <summary>
        /// Returns the largest integer less than the specified number. 
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>Rounded to the lowest integer value of the real and imaginary parts.</returns>
        public static Complex Floor(Complex c)
        {
            // Each part is rounded down on its own, so 1.2 - 1.7i becomes 1 - 2i.
            return new Complex(Math.Floor(c.Real), Math.Floor(c.Imaginary));
        }

        /// <summary>
        /// Returns the smallest integral value that is less than or equal
        /// to the specified double-precision floating-point number.
        /// </summary>
        /// <param name="d">A double-precision floating-point number.</param>
        /// <returns>
        /// The smallest integral value that is less than or equal to d. Note that this
        /// method returns a Double instead of an integral type.</returns>
        public static double Floor(double d)
        {
            return Math.Floor(d);
        }

        /// <summary>
        /// Rounds a Complex number to the nearest integral value.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>Rounded to the nearest integer value of the real and imaginary parts.</returns>
        public static Complex Round(Complex c)
        {
            // Math.Round sends halves to the even neighbour on each part, so 2.5 + 3.5i becomes 2
            // + 4i.
            return new Complex(Math.Round(c.Real), Math.Round(c.Imaginary));
        }

        /// <summary>
        /// Rounds a decimal value to a specified number of fractional digits.
        /// </summary>
        /// <param name="d">A decimal number to be rounded.</param>
        /// <param name="decimals">The number of decimal places in the return value.</param>
        /// <returns>
        /// The number nearest to value that contains a number of
        /// fractional digits equal to decimals.
        /// </returns>
        public static decimal Round(decimal d, int decimals)
        {
            // Math.Round throws ArgumentOutOfRangeException when decimals is below 0 or above 28.
            return Math.Round(d, decimals);
        }

        /// <summary>
        /// Rounds a decimal value to the nearest integral value.
        /// </summary>
        /// <param name="d">A decimal number to be rounded.</param>
        /// <returns>
        /// The integer nearest parameter d. If the fractional component of d is halfway
        /// between two integers, one of which is even and the other odd, then the even
        /// number is returned. Note that this method returns a decimal instead of an 
        /// integral type.
        /// </returns>
        public static decimal Round(decimal d)
        {
            // Halves go to the even neighbour, so 2.5m gives 2 and 3.5m gives 4.
            return Math.Round(d);
        }

        /// <summary>
        /// Rounds a double-precision floating-point value to a specified number of fractional digits.
        /// </summary>
        /// <param name="value">A double-precision floating-point number to be rounded.</param>
        /// <param name="digits">The number of fractional digits in the return value.</param>
        /// <returns>
        /// The number nearest to value that contains a number of
        /// fractional digits equal to digits.
        /// </returns>
        public static double Round(double value, int digits)
        {
            // Math.Round accepts digits only from 0 to 15 and throws ArgumentOutOfRangeException
            // otherwise. Halves go to even, and since most decimal fractions are not exact in
            // binary, a value written with a trailing 5 may land on either side.
            return Math.Round(value, digits);
        }

        /// <summary>
        /// Returns the integer (postive or negative) closest to a
        /// specified number.
        /// </summary>
        /// <param name="a">A double-precision floating-point number.</param>
        /// <returns>
        /// The integer nearest parameter a. If the fractional component of a is halfway
        /// between two integers, one of which is even and the other odd, then the even
        /// number is returned. Note that this method returns a Double instead of an integral 
        /// type.
        /// </returns>
        public static double Round(double a)
        {
            // Halves go to the even neighbour: 0.5 gives 0, 1.5 gives 2 and -2.5 gives -2.
            return Math.Round(a);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the complex number
        /// expressed as a double.
        /// </summary>
        /// <param name="c">A Complex number</param>
        /// <returns>
        /// The calculated value of the modulus.
        /// </returns>
        public static Complex Sign(Complex c)
        {
            // Dividing by the modulus keeps the phase and scales the length to one, so 3 + 4i
            // yields 0.6 + 0.8i.
            Complex comp = new Complex(Abs(c), 0);
            return (c / comp);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the specified
        /// decimal number.
        /// </summary>
        /// <param name="value">A decimal whos sign is to be returned.</param>
        /// <returns>-1 if the value is less than zero, 0 if zero, and 1 if greater than zero.</returns>
        public static int Sign(decimal value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the specified
        /// double-precision floating-point number.
        /// </summary>
        /// <param name="value">A double-precision floating-point number.</param>
        /// <returns>-1 if the value is less than zero, 0 if zero, and 1 if greater than zero.</returns>
        public static int Sign(double value)
        {
            // Math.Sign throws ArithmeticException when value is NaN; the float overload below
            // does the same.
            return Math.Sign(value);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the specified
        /// single-precision floating-point number.
        /// </summary>
        /// <param name="value">A single-precision floating-point number.</param>
        /// <returns>-1 if the value is less than zero, 0 if zero, and 1 if greater than zero.</returns>
        public static int Sign(float value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the specified
        /// 64-bit signed integer.
        /// </summary>
        /// <param name="value">A 64-bit signed integer.</param>
        /// <returns>-1 if the value is less than zero, 0 if zero, and 1 if greater than zero.</returns>
        public static int Sign(long value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the specified
        /// 32-bit signed integer.
        /// </summary>
        /// <param name="value">A 32-bit signed integer.</param>
        /// <returns>-1 if the value is less than zero, 0 if zero, and 1 if greater than zero.</returns>
        public static int Sign(int value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the specified
        /// 16-bit signed integer.
        /// </summary>
        /// <param name="value">A 16-bit signed integer.</param>
        /// <returns>-1 if the value is less than zero, 0 if zero, and 1 if greater than zero.</returns>
        public static int Sign(short value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Returns a value indicating the magnitude and sign of the specified
        /// 8-bit signed integer.
        /// </summary>
        /// <param name="value">An 8-bit signed integer.</param>
        /// <returns>-1 if the value is less than zero, 0 if zero, and 1 if greater than zero.</returns>
        [CLSCompliant(false)]
        public static int Sign(sbyte value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Returns a Complex number raised to the power of another complex number.
        /// </summary>
        /// <param name="c1">The Complex number to raise to the power c2.</param>
        /// <param name="c2">The exponent Complex number.</param>
        /// <returns></returns>
        public static Complex Pow(Complex c1, Complex c2)
        {
            // A zero base with a positive real exponent is answered directly, because Log of zero
            // returns NaN parts that would otherwise spread into the result.
            if (c1.Real == 0 && c1.Imaginary == 0 && c2.Real > 0)
                return new Complex(0, 0);
            // Otherwise the principal value exp(c2 · ln c1) is formed: Pow(i, 2) takes ln i =
            // (π/2)i, doubles it to πi and exponentiates to about -1 + 1.2e-16i.
            Complex cc = Log(c1);
            cc *= c2;
            cc = Exp(cc);
            return cc;
        }

        /// <summary>
        /// Returns a Double-precision floating-point number raised to the power of another 
        /// double-precision floating-point number.
        /// </summary>
        /// <param name="d1">A number to raise (base).</param>
        /// <param name="d2">A number indicating the power to which to raise a.</param>
        /// <returns></returns>
        public static double Pow(double d1, double d2)
        {
            return Math.Pow(d1, d2);
        }

        /// <summary>
        /// Returns the square root of a specified complex number.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>
        /// The square root of c.
        /// </returns>
        public static Complex Sqrt(Complex c)
        {
            // Zero is returned early so that s, which becomes a divisor below, is not zero.
            if (c.Real == 0 && c.Imaginary == 0)
                return new Complex(0, 0);
            Complex result = new Complex();
            double s;
            double magnitude = Math.Sqrt(c.Real * c.Real + c.Imaginary * c.Imaginary);
            if (magnitude > 0)
            {
                // For a positive real part the real root s = sqrt((|c| + re)/2) is computed
                // directly and the imaginary part follows as im/(2s); 3 + 4i gives s = 2 and the
                // root 2 + 1i.
                if (c.Real > 0)
                {
                    s = Math.Sqrt(0.5 * (magnitude + c.Real));
                    result.Real = s;
                    result.Imaginary = 0.5 * c.Imaginary / s;
                }
                else
                {
                    // For a non-positive real part |c| - re is used, since |c| + re would subtract
                    // nearly equal numbers. Here s is the imaginary part and takes the sign of im,
                    // so the real part 0.5·im/s is never negative and the principal root results:
                    // -3 - 4i gives s = -2 and the root 1 - 2i, and -4 gives 2i.
                    s = Math.Sqrt(0.5 * (magnitude - c.Real));
                    if (c.Imaginary < 0)
                        s = -s;
                    result.Real = 0.5 * c.Imaginary / s;
                    result.Imaginary = s;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the square root of a specified number.
        /// </summary>
        /// <param name="d">The number whose square root is to be found.</param>
        /// <returns>Double-precision floating point number.</returns>
        public static double Sqrt(double d)
        {
            return Math.Sqrt(d);
        }

        /// <summary>
        /// Computes the complex exponential function
        /// </summary>
        /// <param name="c">A complex number.</param>
        /// <returns>Double-precision floating-point number, e raised to the power of a specified number.</returns>
        public static Complex Exp(Complex c)
        {
            // Euler's formula e^a(cos b + i sin b); Exp(πi) gives -1 with a residue near 1.2e-16
            // in the imaginary part.
            double exp = Math.Exp(c.Real);
            double real = exp * Math.Cos(c.Imaginary);
            double imaginary = exp * Math.Sin(c.Imaginary);
            return new Complex(real,imaginary);
        }

        /// <summary>
        /// Returns e raised to the specified power.
        /// </summary>
        /// <param name="d">A number specifying a power.</param>
        /// <returns>A Double-precision floating-point number,</returns>
        public static double Exp(double d)
        {
            return Math.Exp(d);
        }

        /// <summary>
        /// Returns the natural (base e) logarithm of a specified complex number.
        /// </summary>
        /// <param name="c">A complex number.</param>
        /// <returns>A Complex number</returns>
        public static Complex Log(Complex c)
        {
            double magnitude = Magnitude(c);
            double real, imaginary;
            // Zero has no logarithm here; both parts become NaN rather than a negative infinite
            // real part.
            if (magnitude == 0)
            {
                real = double.NaN;
                imaginary = double.NaN;
            }
            else
            {
                real = Math.Log(magnitude);
                // The imaginary part is the principal argument in (-π, π], so Log(-1) is 0 + πi.
                imaginary = Phase(c);
            }
            return new Complex(real,imaginary);
        }

        /// <summary>
        /// Returns the natural (base e) logarithm of a specified number.
        /// </summary>
        /// <param name="d">A double-precision floating-point number whose logarithm is to be found.</param>
        /// <returns>A Double-precision floating-point number</returns>
        public static double Log(double d)
        {
            return Math.Log(d);
        }

        /// <summary>
        /// Returns the base 10 logarithm of a specified complex number.
        /// </summary>
        /// <param name="c">A complex number.</param>
        /// <returns>A Complex number</returns>
        public static Complex Log10(Complex c)
        {
            double magnitude = Magnitude(c);
            double real, imaginary;
            if (magnitude == 0)
            {
                real = double.NaN;
                imaginary = double.NaN;
            }
            else
            {
                // log10 z is ln z divided by ln 10, so the real part is log10 |z| and the argument
                // is scaled by log10 e ≈ 0.4343; Log10(-10) gives 1 + 1.3644i.
                real = Math.Log10(magnitude);
                double phase = Phase(c);
                imaginary = phase * Math.Log10(Math.E);
            }
            return new Complex(real,imaginary);
        }

        /// <summary>
        /// Returns the base 10 logarithm of a specified number
        /// </summary>
        /// <param name="d">A double-precision floating-point number whose logarithm is to be found.</param>
        /// <returns>A double-precision floating-point number.</returns>
        public static double Log10(double d)
        {
            return Math.Log10(d);
        }
        /// <summary>
        /// Returns the two dimensional complex sine of a complex number.
        /// </summary>
        /// <param name="c">A complex number (angle).</param>
        /// <returns>Complex</returns>
        public static Complex Sin(Complex c)
        {
            // Uses sin(a + bi) = sin a cosh b + i cos a sinh b.
            return new Complex(Math.Sin(c.Real) * Math.Cosh(c.Imaginary), Math.Cos(c.Real) * Math.Sinh(c.Imaginary));
        }

        /// <summary>
        /// Returns the sine of an angle specified in radians.
        /// </summary>
        /// <param name="d">An angle, measured in radians.</param>
        /// <returns></returns>
        public static double Sin(double d)
        {
            return Math.Sin(d);
        }

        /// <summary>
        /// Returns the two dimensional complex cosine of a complex number.
        /// </summary>
        /// <param name="c">A Complex number</param>
        /// <returns>A complex number.</returns>
        public static Complex Cos(Complex c)
        {
            // Uses cos(a + bi) = cos a cosh b - i sin a sinh b.
            return new Complex(Math.Cos(c.Real) * Math.Cosh(c.Imaginary), -Math.Sin(c.Real) * Math.Sinh(c.Imaginary));
        }

        /// <summary>
        /// Returns the cosine of an angle specified in radians.
        /// </summary>
        /// <param name="d">An angle, in radians.</param>
        /// <returns>A double.</returns>
        public static double Cos(double d)
        {
            return Math.Cos(d);
        }

        /// <summary>
        /// Returns the two dimensional complex tangent of a complex number.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns></returns>
        public static Complex Tan(Complex c)
        {
            // Uses tan(a + bi) = (sin 2a + i sinh 2b) / (cos 2a + cosh 2b). Because cosh 2b is at
            // least 1, the denominator can reach zero only when b is 0 and cos 2a is -1.
            double c1 = 2 * c.Real;
            double c2 = 2 * c.Imaginary;            
            double denominator = (Math.Cos(c1) + Math.Cosh(c2));
            return new Complex(Math.Sin(c1) / denominator, Math.Sinh(c2) / denominator);
        }

        /// <summary>
        /// Returns the tangent of an angle.
        /// </summary>
        /// <param name="d">An angle, measured in radians.</param>
        /// <returns>A double</returns>
        public static double Tan(double d)
        {
            return Math.Tan(d);
        }

        /// <summary>
        /// Returns the cotangent of an angle.
        /// </summary>
        /// <param name="d">An angle measured in radians.</param>
        /// <returns>The calculated cotangent</returns>
        public static double Cot(Double d)
        {
            // For d = 0, Math.Tan gives a zero and the double division yields an infinity of the
            // same sign instead of throwing.
            return 1 / Math.Tan(d);
        }

        /// <summary>
        /// Returns the two dimensional complex cotangent of a complex number.
        /// </summary>
        /// <param name="c">A complex number.</param>
        /// <returns>A complex number</returns>
        public static Complex Cot(Complex c)
        {
            // The cast makes 1 a Complex so that the Complex division operator is used.
            return (Complex)1 / Tan(c);
        }

        /// <summary>
        /// Returns the two dimensional complex arcsine of a complex number.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number (angle).</returns>
        public static Complex Asin(Complex c)
        {
            // c1 and c2 are the real and imaginary parts of 1 - z², since z² = (a² - b²) + 2abi.
            double c1 = 1 - (c.Real * c.Real - c.Imaginary * c.Imaginary);
            double c2 = 0 - 2 * c.Real * c.Imaginary;
            Complex vi2 = new Complex(c1, c2);
            vi2 = Sqrt(vi2);
            // j is i·z, that is -b + ai.
            Complex j = new Complex(-c.Imaginary, c.Real);
            vi2 = vi2 + j;
            vi2 = Log(vi2);
            // asin z = -i ln(iz + sqrt(1 - z²)); multiplying x + yi by -i gives y - xi, hence the
            // swap and the sign change. Asin(2) gives about 1.5708 - 1.3170i.
            return new Complex(vi2.Imaginary, -vi2.Real);
        }

        /// <summary>
        /// Returns the angle that corresponds to a specified sine.
        /// </summary>
        /// <param name="d">A number representing a sine, where d must be greater than or equal to
        /// -1, but less than or equal to parameter d.</param>
        /// <returns>(radians)</returns>
        public static double Asin(double d)
        {
            // Math.Asin returns NaN outside [-1, 1], where the Complex overload still gives a
            // finite value.
            return Math.Asin(d);
        }

        /// <summary>
        /// Returns the two dimensional complex arccosine of a complex number.
        /// </summary>
        /// <param name="c">A complex number.</param>
        /// <returns>A Complex number (angle).</returns>
        public static Complex Acos(Complex c)
        {
            Complex z = Asin(c);
            // Uses acos z = π/2 - asin z, so Acos(2) gives 0 + 1.3170i.
            return new Complex(PI/2 - z.Real, -z.Imaginary);
        }

        /// <summary>
        /// Returns the angle whose cosine is the specified number.
        /// </summary>
        /// <param name="d">A double-precision floating-point number, where d must be greater than
        /// or equal to -1, but less than or equal to 1.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that 0 &lt;=θ&lt;=π.
        /// -or- 
        /// NaN if d &lt; -1 or c &gt; 1
        /// </returns>
        public static double Acos(double d)
        {
            return Math.Acos(d);
        }

        /// <summary>
        /// Returns the two dimensional complex arctangent of a complex number.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number (angle).</returns>
        public static Complex Atan(Complex c)
        {
            // vi1 is i - z and vi2 is i + z.
            Complex vi1 = new Complex(-c.Real, 1 - c.Imaginary);
            Complex vi2 = new Complex(c.Real,1+c.Imaginary);
            vi1 = Log(vi1 / vi2);
            // Multiplying ln((i - z)/(i + z)) by -i/2 gives atan z = (i/2) ln((i + z)/(i - z));
            // Atan(1) takes ln i = (π/2)i and returns π/4.
            return new Complex(0.5 * vi1.Imaginary, -0.5 * vi1.Real);
        }
       
        /// <summary>
        /// Returns the angle whose tangent is the specified number.
        /// </summary>
        /// <param name="d">A double-precision floating-point number representing a tangent.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that -π/2 &lt;= θ &lt;= π/2. -or–
        /// NaN if a equals NaN, -π/2 rounded to double precision (-1.5707963267949) if
        /// a equals NegativeInfinity, or π/2 rounded to double precision (1.5707963267949) if
        /// a equals PositiveInfinity.
        /// </returns>
        public static double Atan(double d)
        {
            return Math.Atan(d);
        }

        /// <summary>
        /// Returns the angle whose tangent is the specified number. This was
        /// added for parity with Complex arccotanget function.
        /// </summary>
        /// <param name="d">A double-precision floating-point number representing a tangent.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that -π/2 &lt;= θ &lt;= π/2. 
        /// </returns>
        public static double Acot(double d)
        {
            double acot;

            // Both +0 and -0 compare equal to 0.0, so either gives π/2; without this test 1/-0.0
            // would be negative infinity and yield -π/2. Negative d gives a result in (-π/2, 0),
            // e.g. Acot(-1) = -π/4.
            if (d == 0.0)
                acot = PI / 2.0;
            else
                acot = Math.Atan(1.0 / d);

            return acot;
        }

        /// <summary>
        /// Returns the angle whose tangent is the specified number. This was
        /// added for parity with Complex arccotanget function.
        /// </summary>
        /// <param name="c">A double-precision floating-point number representing a tangent.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that -π/2 &lt;= θ &lt;= π/2. 
        /// </returns>
        public static Complex Acot(Complex c)
        {
            // Uses acot z = atan(1/z), with the cast selecting Complex division.
            return Atan((Complex)1 / c);
        }

        /// <summary>
        /// Returns the remainder resulting from the division of a specified number by another specified number.
        /// </summary>
        /// <param name="x">A dividend.</param>
        /// <param name="y">A divisor</param>
        /// <returns>A number equal to x - (round(x / y) * y).</returns>
        public static double IEEERemainder(double x, double y)
        {
            // The quotient is rounded to the nearest integer rather than truncated, so
            // IEEERemainder(5, 3) is 5 - 2·3 = -1 where 5 % 3 is 2.
            return Math.IEEERemainder(x, y);
        }

        /// <summary>
        /// Returns the larger of two decimal numbers.
        /// </summary>
        /// <param name="value1">The first of two decimal numbers to compare.</param>
        /// <param name="value2">The second of two decimal numbers to compare.</param>
        /// <returns>
        /// Parameter value1 or value2, whichever is larger.
        /// </returns>
        public static decimal Max(decimal value1, decimal value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two double-precision floating-point numbers.
        /// </summary>
        /// <param name="value1">The first of two double-precision floating-point numbers to compare.</param>
        /// <param name="value2">The second of two double-precision floating-point numbers to compare.</param>
        /// <returns>The greater of value1 and value2.</returns>
        public static double Max(double value1, double value2)
        {
            // Math.Max returns NaN if either argument is NaN; the float overload and the double
            // and float Min overloads behave the same.
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two single-precision floating-point numbers.
        /// </summary>
        /// <param name="value1">The first of two single-precision floating-point numbers to compare.</param>
        /// <param name="value2">The second of two single-precision floating-point numbers to compare.</param>
        /// <returns>The greater of value1 and value2.</returns>
        public static float Max(float value1, float value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 64-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 64-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 64-bit unsigned integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is larger.</returns>
        [CLSCompliant(false)]
        public static ulong Max(ulong value1, ulong value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 64-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 64-bit signed integers to compare.</param>
        /// <param name="value2">the second of two 64-bit signed integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is larger</returns>
        public static long Max(long value1, long value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 32-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 32-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 32-bit unsigned integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is larger.</returns>
        [CLSCompliant(false)]
        public static uint Max(uint value1, uint value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 32-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 32-bit signed integers to compare.</param>
        /// <param name="value2">The second of two 32-bit signed integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is larger.</returns>
        public static int Max(int value1, int value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 16-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 16-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 16-bit unsigned integers to compare.</param>
        /// <returns> Parameter _value1 or _value2, whichever is larger.</returns>
        [CLSCompliant(false)]
        public static ushort Max(ushort value1, ushort value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 16-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 16-bit signed integers to compare.</param>
        /// <param name="value2">The second of two 16-bit signed integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is larger.</returns>
        public static short Max(short value1, short value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 8-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 8-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 8-bit unsigned integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is larger.</returns>
        public static byte Max(byte value1, byte value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the larger of two 8-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 8-bit signed integers to compare.</param>
        /// <param name="value2">The second of two 8-bit signed integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is larger.</returns>
        [CLSCompliant(false)]
        public static sbyte Max(sbyte value1, sbyte value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two decimal numbers.
        /// </summary>
        /// <param name="value1">The first of two decimal numbers to compare.</param>
        /// <param name="value2">The second of two decimal numbers to compare.</param>
        /// <returns>Parameter _value1 or _value2, whichever is smaller.</returns>
        public static decimal Min(decimal value1, decimal value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two double-precision floating-point numbers.
        /// </summary>
        /// <param name="value1">The first of two double-precision floating-point numbers to compare.</param>
        /// <param name="value2">The second of two double-precision floating-point numbers to compare.</param>
        /// <returns>value1 or value2, whichever is smaller.</returns>
        public static double Min(double value1, double value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two single-precision floating-point numbers.
        /// </summary>
        /// <param name="value1">The first of two single-precision floating-point numbers to compare.</param>
        /// <param name="value2">The second of two single-precision floating-point numbers to compare.</param>
        /// <returns>value1 or value2, whichever is smaller.</returns>
        public static float Min(float value1, float value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 64-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 64-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 64-bit unsigned integers to compare.</param>
        /// <returns>Parameter _value1 or _value2, whichever is smaller.</returns>
        [CLSCompliant(false)]
        public static ulong Min(ulong value1, ulong value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 64-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 64-bit signed integers to compare.</param>
        /// <param name="value2">The second 64-bit of two signed integers to compare.</param>
        /// <returns>Parameter _value1 or _value2, whichever is smaller.</returns>
        public static long Min(long value1, long value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 32-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 32-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 32-bit unsigned integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is smaller.</returns>
        [CLSCompliant(false)]
        public static uint Min(uint value1, uint value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 32-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 32-bit signed integers to compare.</param>
        /// <param name="value2">The second of two 32-bit signed integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is smaller.</returns>
        public static int Min(int value1, int value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 16-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 16-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 16-bit unsigned integers to compare.</param>
        /// <returns> Parameter value1 or _value2, whichever is smaller.</returns>
        [CLSCompliant(false)]
        public static ushort Min(ushort value1, ushort value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 16-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 16-bit signed integers to compare.</param>
        /// <param name="value2">The second of two 16-bit signed integers to compare.</param>
        /// <returns>Parameter value1 or value2, whichever is smaller.</returns>
        public static short Min(short value1, short value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 8-bit unsigned integers.
        /// </summary>
        /// <param name="value1">The first of two 8-bit unsigned integers to compare.</param>
        /// <param name="value2">The second of two 8-bit unsigned integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is smaller.</returns>
        public static byte Min(byte value1, byte value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the smaller of two 8-bit signed integers.
        /// </summary>
        /// <param name="value1">The first of two 8-bit signed integers to compare.</param>
        /// <param name="value2">The second of two 8-bit signed integers to compare.</param>
        /// <returns>Parameter value1 or _value2, whichever is smaller.</returns>
        [CLSCompliant(false)]
        public static sbyte Min(sbyte value1, sbyte value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// Returns the angle whose tangent is the quotient of two specified complex numbers.
        /// </summary>
        /// <param name="c1">A Complex number representing the y coordinate.</param>
        /// <param name="c2">A Complex number representing the x coordinate.</param>
        /// <returns>Complex number corresponding to the angle of the tangent of c1/c2</returns>
        public static Complex Atan2(Complex c1, Complex c2)
        {
            Complex theta;
            // c2 is tested by its modulus, so any nonzero c2, even a purely imaginary one, takes
            // the quotient path.
            if (EngMath.Abs(c2) != 0)
            {
                Complex x = c1 / c2;
                theta = EngMath.Atan(x);
                // Atan keeps the real part near (-π/2, π/2); a negative c2.Real adds π to reach
                // the left half plane, so c1 = 1, c2 = -1 gives -π/4 + π = 3π/4.
                if (c2.Real < 0)
                {
                    theta.Real += PI;
                }
                // Adding π can pass π; subtracting 2π keeps the real part at most π, so c1 = -1,
                // c2 = -1 gives π/4 + π = 5π/4 and then -3π/4, as Math.Atan2(-1, -1) does.
                if (theta.Real > PI)
                {
                    theta.Real -= 2 * PI;
                }
            }
            else if (EngMath.Abs(c1) != 0)
            {
                // With c2 zero the angle is ±π/2, its sign taken from c1.Real only; a purely
                // imaginary c1 gives +π/2.
                theta = new Complex(PI / 2, 0);
                if (c1.Real < 0)
                {
                    theta.Real = -theta.Real;
                }
            }
            else
            {
                // Both zero give 0, matching Math.Atan2(0, 0).
                theta = new Complex(0, 0);
            }
            return theta;
        }

        /// <summary>
        /// Returns the angle whose tangent is the quotient of two specified double-precision
        /// floating-point numbers.
        /// </summary>
        /// <param name="y">The y coordinate of a point.</param>
        /// <param name="x">The x coordinate of a point.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that -π ≤θ≤π, and tan(θ) = _y /x, where
        /// (x, _y) is a point in the Cartesian plane. Observe the following: 
        /// <br>- For (x, _y) in quadrant 1, 0 &lt; θ &lt; π/2.</br>
        /// <br>- For (x, _y) in quadrant 2, π/2 &lt; θ &lt; π.</br>
        /// <br>- For (x, _y) in quadrant 3, -π &lt;θ&lt;-π/2.</br>
        /// <br>- For (x, _y) in quadrant 4, -π/2 &lt;θ&lt;0.</br>
        /// <br>- For points on the boundaries of the quadrants, the return value is the following:</br>
        /// <br>- If y is 0 and x is not negative, θ = 0.</br>
        /// <br>- If _y is 0 and x is negative, θ = π.
        /// <br>- If _y is positive and x is 0, _theta _= π/2.</br>
        /// <br>- If _y is negative and x is 0, _theta _= -π/2.</br>
        /// <br>- If _y is 0 and x is 0, θ = 0.</br>
        /// <br>- If x or y is NaN, or if x and y are either PositiveInfinity or NegativeInfinity,
        ///   the method returns NaN.</br>
        /// <para>To convert the return value from Atan2 into degrees, divide by the value of
        /// PI and multiply by 180.</para> 
        /// </returns>
        public static double Atan2(double y, double x)
        {
            // Arguments are in y, x order, as Math.Atan2 takes them.
            return Math.Atan2(y, x);
        }

        /// <summary>
        /// Returns the two dimensional complex hyperbolic sine.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Sinh(Complex c)
        {
            // Expands (e^z - e^-z)/2 with Euler's formula; Sinh((π/2)i) gives i.
            double exp = Math.Exp(c.Real);
            double real = exp * Math.Cos(c.Imaginary);
            double imaginary = exp * Math.Sin(c.Imaginary);
            exp = Math.Exp(-c.Real);
            // cos(-b) equals cos b and sin(-b) equals -sin b, so this subtracts e^-a cos b and
            // adds e^-a sin b.
            real -= exp * Math.Cos(-c.Imaginary);
            imaginary -= exp * Math.Sin(-c.Imaginary);
            return new Complex(real / 2.0, imaginary / 2.0);
        }

        /// <summary>
        /// Returns the hyperbolic sine of the specified angle.
        /// </summary>
        /// <param name="d">An angle, measured in radians.</param>
        /// <returns>A double</returns>
        public static double Sinh(double d)
        {
            return Math.Sinh(d);
        }


        /// <summary>
        /// Returns the two dimensional complex hyperbolic cosine.
        /// </summary>
        /// <param name="c">A Complex number</param>
        /// <returns>A Complex number.</returns>
        public static Complex Cosh(Complex c)
        {
            // Same expansion as Sinh with the second term added, (e^z + e^-z)/2, so Cosh(πi) gives
            // -1.
            double exp = Math.Exp(c.Real);
            double real = exp * Math.Cos(c.Imaginary);
            double imaginary = exp * Math.Sin(c.Imaginary);
            exp = Math.Exp(-c.Real);
            real += exp * Math.Cos(-c.Imaginary);
            imaginary += exp * Math.Sin(-c.Imaginary);
            return new Complex(real / 2.0, imaginary / 2.0);
        }

        /// <summary>
        /// Returns the hyperbolic cosine of the specified angle.
        /// </summary>
        /// <param name="d">An angle, measured in radians.</param>
        /// <returns>A double.</returns>
        public static double Cosh(double d)
        {
            return Math.Cosh(d);
        }


        /// <summary>
        /// Returns the two dimensional complex hyperbolic tangent.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Tanh(Complex c)
        {
            Complex exp = EngMath.Exp(c);
            Complex exp2 = EngMath.Exp(-c);
            // tanh z = (e^z - e^-z)/(e^z + e^-z); the denominator is zero at z = (π/2 + kπ)i.
            return (exp - exp2) / (exp + exp2);
        }

        /// <summary>
        /// Returns the hyperbolic tangent of the specified angle.
        /// </summary>
        /// <param name="d">An angle, measured in radians.</param>
        /// <returns>A double.</returns>
        public static double Tanh(double d)
        {
            return Math.Tanh(d);
        }

        /// <summary>
        /// Returns the hyperbolic cotangent of the specified angle.
        /// </summary>
        /// <param name="d">An angle, measured in radiands.</param>
        /// <returns>The calculated cotangent.</returns>
        public static double Coth(Double d)
        {
            // At d = 0 the double division gives an infinity whose sign follows the sign of the
            // zero.
            return Math.Cosh(d) / Math.Sinh(d);
        }

        /// <summary>
        /// Returns the two dimensional complex hyperbolic cotangent.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number</returns>
        public static Complex Coth(Complex c)
        {
            // coth z = cosh z / sinh z, both built from the expansions above.
            return EngMath.Cosh(c) / EngMath.Sinh(c);
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic Sine.
        /// </summary>
        /// <param name="d">A double</param>
        /// <returns>A Complex number.</returns>
        public static double Asinh(double d)
        {
            // Math.Asinh is defined for every real d, so a double result suffices.
            return Math.Asinh(d);
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic Sine.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Asinh(Complex c)
        {
            // Uses asinh(-z) = -asinh z so the logarithm always sees a non-negative real part; for
            // a large negative real z, z + sqrt(1 + z²) would subtract nearly equal numbers and
            // lose digits. The recursion goes one level deep at most, since -c then has a positive
            // real part.
            if (c.Real < 0)
                return -Asinh(-c);
            // asinh z = ln(z + sqrt(1 + z²)).
            return (Log(c + Sqrt((Complex)1 + c * c)));
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic Cosine.
        /// </summary>
        /// <param name="d">A double.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Acosh(double d)
        {
            Complex result = new Complex();
            // temp is non-negative exactly when |d| is at least 1.
            double temp = d * d - 1; //preliminary result;
            double sqrt = 0;
            if (temp >= 0)
            {
                // For d ≥ 1 the sum is at least 1, so the log below is real and non-negative:
                // Acosh(2) = ln(2 + 1.732) ≈ 1.3170 and Acosh(1) = 0.
                sqrt = d + Math.Sqrt(temp);
            }
            // d ≤ -1 makes the sum negative and -1 < d < 1 leaves temp negative; both take the
            // Complex path.
            if ((temp >= 0) && sqrt >= 0)
            {
                result = (Complex)Math.Log(sqrt);
            }
            else
            {
                // The Complex overload supplies the value, its imaginary part kept and its real
                // part negated; Acosh(0) yields 0 + 1.5708i.
                Complex temp1 = new Complex(d);
                result.Real = -((EngMath.Acosh(temp1)).Real);
                result.Imaginary = ((EngMath.Acosh(temp1)).Imaginary);
            }
            return result;
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic Cosine.
        /// </summary>
        /// <param name="c">A complex number.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Acosh(Complex c)
        {
            // acosh z = ln(z + sqrt(z² - 1)).
            return Log(c + Sqrt(c * c - (Complex)1));
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic tangent.
        /// </summary>
        /// <param name="d">A double.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Atanh(double d)
        {
            Complex result;
            // The ratio is non-negative exactly when -1 ≤ d ≤ 1. d = 1 divides by zero and gives
            // positive infinity, so the result is positive infinity; d = -1 gives ln 0 and
            // negative infinity.
            double temp2 = (1 + d) / (1 - d);
            if (temp2 >= 0)
            {
                // atanh d = ½ ln((1 + d)/(1 - d)); Atanh(0.5) = 0.5·ln 3 ≈ 0.5493.
                result = (Complex)(0.5 * Math.Log(temp2));
            }
            else
            {
                // For |d| > 1 the ratio is negative and the Complex overload is used: Atanh(2)
                // takes ln(-3) = 1.0986 + πi and halves it to 0.5493 + 1.5708i.
                Complex vi1 = new Complex(d);
                result = Atanh(vi1);
            }
            return result;
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic tangent.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Atanh(Complex c)
        {
            // atanh z = ½ ln((1 + z)/(1 - z)).
            return ((Complex)0.5) * Log(((Complex)1 + c) / ((Complex)1 - c));
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic cotangent.
        /// </summary>
        /// <param name="d">A double.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Acoth(double d)
        {
            Complex result = new Complex();
            // acoth 0 would need atanh of an infinite argument, so 0 + (π/2)i is returned
            // directly; otherwise acoth d = atanh(1/d), so Acoth(2) = Atanh(0.5) ≈ 0.5493.
            if (d == 0)
            {
                result.Real = 0;
                result.Imaginary = PI / 2;
            }
            else
                result = Atanh(1 / d);
            return result;
        }

        /// <summary>
        /// Returns the two dimensional complex inverse hyperbolic cotangent.
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>A Complex number.</returns>
        public static Complex Acoth(Complex c)
        {
            // acoth z = atanh(1/z).
            return Atanh((Complex)1 / c);
        }

        /// <summary>
        /// Finds the complex conjugate of the Complex number (a + jb)
        /// </summary>
        /// <param name="c">The real part, a, of a Complex number.</param>
        /// <returns>A complex conjugated number. (_real - j * _imag)</returns>
        public static Complex Conjugate(Complex c)
        {
            return Conjugate(c.Real, c.Imaginary);
        }

        /// <summary>
        /// Returns the complex conjugate of (real + jimag)
        /// </summary>
        /// <param name="real">The real part of a Complex number</param>
        /// <param name="imaginary">The imaginary part of a Complex number</param>
        /// <returns>A complex conjugate number</returns>
        public static Complex Conjugate(double real, double imaginary)
        {
            // Only the sign of the imaginary part changes: 3 + 4i becomes 3 - 4i.
            return new Complex(real, -imaginary);
        }

        /// <summary>
        /// Returns the magnitude of a Complex number
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>Square root of (real^2 + imaginary^2)</returns>
        public static double Magnitude(Complex c)
        {
            return Magnitude(c.Real, c.Imaginary);
        }

        /// <summary>
        /// Finds the magnitude of the complex number a + bj
        /// </summary>
        /// <param name="real">The real part of a complex number.</param>
        /// <param name="imaginary">The imaginary part of a complex number.</param>
        /// <returns>Square root of (real^2 + imaginary^2)</returns>
        public static double Magnitude(double real, double imaginary)
        {
            // The squares are formed without scaling, so a part above about 1.3e154 gives
            // Infinity.
            return Math.Sqrt(real * real + imaginary * imaginary);
        }

        /// <summary>
        /// This is the angle whose tangent is (imaginary/real)
        /// </summary>
        /// <param name="c">A Complex number.</param>
        /// <returns>Radian</returns>
        public static double Phase(Complex c)
        {
            return Phase(c.Real, c.Imaginary);
        }

        /// <summary>
        /// Returns the angle whose tangent is (imaginary/real)
        /// </summary>
        /// <param name="real">The real part of a Complex number.</param>
        /// <param name="imaginary">The imaginary part of a Complex number.</param>
        /// <returns>Radian</returns>
        public static double Phase(double real, double imaginary)
        {
            // Math.Atan2 takes the imaginary part first; the result lies in [-π, π], so Phase(-1,
            // 0) is π and Phase(0, 0) is 0.
            return Math.Atan2(imaginary, real);
        }

        /// <summary>
        /// Returns the real part of a complex number.
        /// </summary>
        /// <param name="magnitude">A double that represents the magnitude of a Complex number.</param>
        /// <param name="phase">A double that represents the angle whose tangent is (imaginary/real).</param>
        /// <returns>A real part.</returns>
        public static double Real(double magnitude, double phase)
        {
            // A negative magnitude becomes a positive one rotated by π, which names the same
            // point: (-2, 0) becomes (2, π) and gives -2.
            if (magnitude < 0)
            {
                phase += PI;
                magnitude = -magnitude;
            }
            return magnitude * Math.Cos(phase);
        }

        /// <summary>
        /// Returns the imaginary part of the complex number.
        /// </summary>
        /// <param name="magnitude">A double that represents the magnitude of a Complex number.</param>
        /// <param name="phase">A double that represents the angle whose tangent is (imaginary/real).</param>
        /// <returns>An imaginary part.</returns>
        public static double Imaginary(double magnitude, double phase)
        {
            // Same folding as Real, so Imaginary(-2, π/2) gives -2.
            if (magnitude < 0)
            {
                phase += PI;
                magnitude = -magnitude;
            }
            return magnitude * Math.Sin(phase);
        }

        /// <summary>
        /// Converts an angle in degrees to radians.
        /// </summary>
        /// <param name="degrees">An angle, in degrees.</param>
        /// <returns>An angle, in radians. ( radian = degree * pi / 180)</returns>
        public static double ToRadians(double degrees)
        {
            // 180 degrees gives π.
            return degrees * PI / 180.0;
        }

        /// <summary>
        /// Converts an angle in radians to an angle in degrees.
        /// </summary>
        /// <param name="radians">An angle, in radians.</param>
        /// <returns>An angle, in degrees. ( degree = radian * 180 / pi)</returns>
        public static double ToDegrees(double radians)
        {
            // π/2 radians gives 90.
            return radians * 180.0 / PI;
        }
        #endregion math methods

        #region routines to compare if numbers are almost equal, useful in automated verification

        /// <summary>
        /// Finds out if two Single-precision floating point numbers are almost equal to each other
        /// using the default epsilon value of 0.00001
        /// </summary>
        /// <param name="value1">The first of two Single-precision floating-point numbers to compare.</param>
        /// <param name="value2">The second of two Single-precision floating-point numbers to compare.</param>
        static public bool AlmostEquals( float value1, float value2 )
        {
            // The tolerance is absolute, not scaled by the size of the values.
            return AlmostEquals( value1, value2, 1e-5);	// default epsilon value	
        }

        /// <summary>
        /// Determines if two Single-precision floating point numbers are almost equal
        /// given a certain epsilon value. Epsilon value defines how close each 
        /// value needs to be to the other to be considered almost equal.
        /// 
        /// For example, 2.00001f is almost equal to 2.000010001f but not equal to 
        /// 2.0001f. 
        /// 
        /// ex. the corresponding epsilons would be 0.00001( 1e-5 ) and 1e-10 and 1e-3 respectively. 
        ///	
        /// Don't use these epsilon values but see these examples for an idea of the how 
        /// the epsilon values are used to compare the magnitude of two singles.
        /// </summary>
        /// <param name="value1">Single-precision floating-point number</param>
        /// <param name="value2">Another Single-precision floating-point number</param>
        /// <param name="epsilon">Single-precision floating-point number
        /// which specifies how close the first number must be to the second number.
        /// The smaller the epsilon the less room the numbers have to deviate to still
        /// be almost equal. A large epsilon allows the numbers to deviate more and
        /// still evaluate to almost equal.
        /// </param>
        /// <returns>
        /// Return true if the two Single-precision floating point numbers 
        /// are almost equal to each other within a certain epsilon( n )
        /// </returns>
        static public bool AlmostEquals( float value1, float value2, double epsilon )
        {
            double realDelta;

            // Infinities and NaN never count as almost equal, even to themselves, so
            // AlmostEquals(float.NaN, float.NaN) is false.
            if( float.IsInfinity( value1 ) || float.IsInfinity( value2 ) || float.IsNaN( value1 ) || float.IsNaN( value2 ) )
            {
                // If either value is Inf, -Inf or NaN, the values are not almost equal.
                return false;
            }
            else
            {
                // Both floats widen to double before subtracting, so the difference carries each
                // float's representation error; 0.1f widens to about 0.100000001490116.
                realDelta = Math.Abs( DeltaDoubles( value1, value2 ) );

                // A difference exactly equal to epsilon still passes. Floats near 1000 are spaced
                // about 6.1e-5 apart, so two distinct such floats never pass the 1e-5 default.
                if( realDelta > epsilon )
                {
                    // not % equal
                    return false;
                }
                else return true;
            }
        }

        /// <summary>
        /// Finds out if two Double-precision floating point numbers are almost equal to each other
        /// using the default epsilon value of 0.00001( 1e-5 )
        /// </summary>
        /// <param name="value1">The first of two Double precision floating-point numbers to compare.</param>
        /// <param name="value2">The second of two Double precision floating-point numbers to compare.</param>
        static public bool AlmostEquals( double value1, double value2 ) 
        {
            // 1e-5 is absolute: 1000000.0 and 1000000.00002 fail it although their relative
            // difference is 2e-11.
            return AlmostEquals( value1, value2, 1e-5 );	// default epsilon value
        }

        /// <summary>
        /// Determines if two Double-precision floating point numbers are almost equal
        /// given a certain epsilon value. Epsilon value defines how close each value needs to be
        /// to the other to be considered almost equal.
        /// 
        /// For example, 2.00001f is almost equal to 2.000010001f but not equal to 
        /// 2.0001f. 
        /// 
        /// ex. the corresponding epsilons would be 0.00001( 1e-5 ) and 1e-10 and 1e-3 respectively. 
        ///	
        /// Don't use these epsilon values but see these examples for an idea of the how 
        /// the epsilon values are used to compare the magnitude of two singles.
        /// </summary>
        /// <param name="value1">Double-precision floating-point number.</param>
        /// <param name="value2">Another Double-precision floating-point number</param>
        /// <param name="epsilon">Single-precision floating-point number
        /// which specifies how close the first number must be to the second number.
        /// The smaller the epsilon the less room the numbers have to deviate to still
        /// be considered almost equal. A large epsilon allows the numbers to deviate
        /// more and still evaluate to almost equal.
        /// </param>
        /// <returns>
        /// Return true if the two Double-precision floating point numbers 
        /// are almost equal to each other within a certain epsilon( n )
        /// </returns>
        static public bool AlmostEquals( double value1, double value2, double epsilon )
        {
            double realDelta;

            if( double.IsInfinity( value1 ) || double.IsInfinity( value2 ) || double.IsNaN( value1 ) || double.IsNaN( value2 ) )
            {
                // If either value is Inf, -Inf or NaN, the values are not almost equal.
                return false;
            }
            else
            {
                // DeltaDoubles can return a signed difference, so its magnitude is taken here.
                realDelta = Math.Abs( DeltaDoubles( value1, value2 ) );

                if( realDelta > epsilon )
                {
                    // not % equal
                    return false;
                }
                else return true;
            }
        }

        /// <summary>
        /// Finds out if two Complex numbers are almost equal to each other
        /// using the default epsilon value of 0.00001( 1e-5 )
        /// </summary>
        /// <param name="value1">The first of two Complex numbers to compare.</param>
        /// <param name="value2">The second of two Complex numbers to compare.</param>
        static public bool AlmostEquals( Complex value1, Complex value2 ) 
        {
            // single-precision epsilon value is 0.00001.
            // We can begin to see precision problems around this epsilon value so 
            // 0.00001 is reasonable.

            return AlmostEquals( value1, value2, 1e-5, 1e-5 );	// default epsilon value
        }

        /// <summary>
        /// Determines if two Complex numbers are almost equal
        /// given a certain epsilon value. Epsilon value defines how close each value needs to be
        /// to the other to be considered almost equal.
        /// 
        /// </summary>
        /// <param name="value1">Complex.</param>
        /// <param name="value2">Another Complex</param>
        /// <param name="realEpsilon">Double-precision floating-point number
        /// which specifies how close the real part of the first number must be to the real part other number.
        /// The smaller the epsilon the less room the numbers have to deviate to still
        /// be considered almost equal. A large epsilon allows the numbers to deviate
        /// more and still evaluate to almost equal.
        /// </param>
        /// <param name="imaginaryEpsilon">Double-precision floating-point number. See definition for real epsilon.</param>
        /// <returns>
        /// Return true if the two Double-precision floating point numbers 
        /// are almost equal to each other within a certain epsilon( n )
        /// </returns>
        static public bool AlmostEquals( Complex value1, Complex value2, double realEpsilon, double imaginaryEpsilon )
        {
            double delta;

            if( Complex.IsInfinity( value1 ) || Complex.IsInfinity( value2 ) || Complex.IsNaN( value1 ) || Complex.IsNaN ( value2) )
            {
                // If either value is Inf, -Inf or NaN, the values are not almost equal.
                return false;
            }
            else
            {
                // Real and imaginary parts are judged separately, each against its own tolerance;
                // the real part is checked first and a failure there ends the test.
                delta = Math.Abs( DeltaDoubles( value1.Real, value2.Real ) );

                if( delta > realEpsilon )
                {
                    // not % equal
                    return false;
                }

                delta = Math.Abs( DeltaDoubles( value1.Imaginary, value2.Imaginary ) );

                if( delta > imaginaryEpsilon )
                {
                    // not % equal
                    return false;
                }
                else return true;
            }
        }

        /// <summary>
        /// Finds out if two Waveform objects are almost equal to each other
        /// using the default epsilon value of 0.00001( 1e-5 )
        /// </summary>
        /// <param name="waveform1">The first Waveform object to compare.</param>
        /// <param name="waveform2">The second Waveform object to compare.</param>
        static public bool AlmostEquals(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");

            // single-precision epsilon value is 0.00001.
            // We can begin to see precision problems around this epsilon value so 
            // 0.00001 is reasonable.
            return AlmostEquals(waveform1, waveform2, 1e-5);	// default epsilon value
        }

        /// <summary>
        /// Determines if two Waveform objects are almost equal
        /// given a certain epsilon value. Epsilon value defines how close each value needs to be
        /// to the other to be considered almost equal.
        /// </summary>
        /// <param name="waveform1">Waveform object.</param>
        /// <param name="waveform2">Another Waveform object.</param>
        /// <param name="epsilon">Double-precision floating-point number
        /// which specifies how close the imaginary part of the first number must be to the imaginary part other number.
        /// The smaller the epsilon the less room the numbers have to deviate to still
        /// be considered almost equal. A large epsilon allows the numbers to deviate
        /// more and still evaluate to almost equal.
        /// </param>
        /// <returns>
        /// Return true if the two Waveforms 
        /// are almost equal to each other within a certain epsilon
        /// </returns>
        static public bool AlmostEquals(Waveform waveform1, Waveform waveform2, double epsilon)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");

            // Incompatible waveforms raise ArgumentException rather than returning false.
            if (!waveform1.IsCompatible(waveform2))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));
            }

            double[] ydata1 = waveform1.GetYData();
            double[] ydata2 = waveform2.GetYData();

            // The loop runs over waveform1.Length and returns false at the first sample outside
            // epsilon; a Length of zero returns true.
            for (int i = 0; i < waveform1.Length; i++)
            {
                if (!AlmostEquals(ydata1[i], ydata2[i], epsilon))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds out if two Spectrum objects are almost equal to each other
        /// using the default epsilon value of 0.00001( 1e-5 )
        /// </summary>
        /// <param name="spectrum1">The first Spectrum object to compare.</param>
        /// <param name="spectrum2">The second Spectrum object to compare.</param>
        static public bool AlmostEquals(Spectrum spectrum1, Spectrum spectrum2)
        {
            // single-precision epsilon value is 0.00001.
            // We can begin to see precision problems around this epsilon value so 
            // 0.00001 is reasonable.

            if (spectrum1 == null)
                throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null)
                throw new ArgumentNullException("spectrum2");

            return AlmostEquals(spectrum1, spectrum2, 1e-5, 1e-5);	// default epsilon value
        }

        /// <summary>
        /// Determines if two Spectrum objects are almost equal
        /// given a certain epsilon value. Epsilon value defines how close each value needs to be
        /// to the other to be considered almost equal.
        /// </summary>
        /// <param name="spectrum1">Spectrum object.</param>
        /// <param name="spectrum2">Another Spectrum object.</param>
        /// <param name="realEpsilon">Double-precision floating-point number
        /// which specifies how close the real part of the first number must be to the real part other number.
        /// The smaller the epsilon the less room the numbers have to deviate to still
        /// be considered almost equal. A large epsilon allows the numbers to deviate
        /// more and still evaluate to almost equal.
        /// </param>
        /// <param name="imaginaryEpsilon">Double-precision floating-point number. See definition for real epsilon.</param>
        /// <returns>
        /// Return true if the two Spectrums 
        /// are almost equal to each other within a certain epsilon
        /// </returns>
        static public bool AlmostEquals(Spectrum spectrum1, Spectrum spectrum2, double realEpsilon, double imaginaryEpsilon)
        {
            if (spectrum1 == null)
                throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null)
                throw new ArgumentNullException("spectrum2");

            // Incompatible spectra raise ArgumentException rather than returning false.
            if (!spectrum1.IsCompatible(spectrum2))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_SpectrumsNotCompatible"));
            }

            Complex[] ydata1 = spectrum1.GetYData();
            Complex[] ydata2 = spectrum2.GetYData();

            for (int i = 0; i < spectrum1.Length; i++)
            {
                // Each point goes through the Complex overload, so a NaN or infinite part in
                // either spectrum makes the result false.
                if (!AlmostEquals(ydata1[i], ydata2[i], realEpsilon, imaginaryEpsilon))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gives the distance between two doubles, substituting double.MaxValue for some
        /// differences between values beyond NEAR_MAX_REAL; MaxValue fails any smaller finite
        /// epsilon. Some branches return a signed value, so callers take Math.Abs.
        /// </summary>
        static double DeltaDoubles( double real1, double real2 )
        {
            // real1 above NEAR_MAX_REAL with real2 at or below -NEAR_MAX_REAL would overflow, e.g.
            // 1e308 - (-1e308) is Infinity, so MaxValue is returned.
            if ( real1 > NEAR_MAX_REAL )
            {
                if ( real2 > -NEAR_MAX_REAL ) return ( real1 - real2 );
                else return double.MaxValue;
            }

            if ( real1 < -NEAR_MAX_REAL )
            {
                if ( real2 < NEAR_MAX_REAL ) return ( real2 - real1 );
                else return double.MaxValue;
            }

            if ( real2 > NEAR_MAX_REAL )
            {
                if ( real1 < real2 - double.MaxValue ) return double.MaxValue;
                return ( real2 - real1 );
            }

            if ( real2 < -NEAR_MAX_REAL )
            {
                if ( real1 > real2 + NEAR_MAX_REAL ) return double.MaxValue;
                return ( real1 - real2 );
            }
            // Both values lie within ±NEAR_MAX_REAL here, so the larger minus the smaller cannot
            // overflow.
            if ( real1 > real2 ) return ( real1 - real2 );
            return ( real2 - real1 );
        }



        /// <summary>
        /// About double.MaxValue / 100; two values inside ±this bound differ by less than 3.6e306,
        /// well below MaxValue.
        /// </summary>
        const double NEAR_MAX_REAL = 1.7976931348623156E+306; // fudge factor
        #endregion
    }
}
