using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace Agilent.TMFrameworkInternal
{
    /// <summary>
    /// This is a custom formatter that will format numbers in engineering 
    /// format. Formatting is done using the standard .NET method of calling
    /// ToString on an obect and passing in a format string and a format provider
    /// (that is the IFormatter on this class)
    /// 
    /// This formatter will return string representations of numbers in
    /// engineering format by using the standard .NET floating point format
    /// string but specifying a certain number of digits. Then the number is
    /// parsed as a double so that it can be converted to engineering format.
    /// 
    /// This formatter supports all objects that implement the IFormattable interface.
    /// </summary>
    /// <example>The following example illustrates several ways to use this formatter.
    /// The EngineeringFormatter.Default is a readonly instance that can be used.
    /// </example>
    public sealed class EngineeringFormatter : IFormatProvider, ICustomFormatter
    {
        #region Fields

        /// <summary>
        /// Used when the format string holds no digits, so "A" formats with 4 significant digits.
        /// </summary>
        private const int s_defaultSignificantDigits = 4;

        private static EngineeringFormatter s_defaultEngFormatter;

        #endregion Fields

        #region Properties

        /// <summary>
        /// A readonly default instance of the EngineeringFormatter.
        /// </summary>
        public static EngineeringFormatter Default
        {
            get
            {
                // The instance is created on first access; the second null test inside the lock
                // keeps two first callers from each creating one.
                if (s_defaultEngFormatter == null)
                {
                    lock (typeof(EngineeringFormatter))
                    {
                        if (s_defaultEngFormatter == null)
                        {
                            s_defaultEngFormatter = new EngineeringFormatter();
                        }
                    }
                }
                return s_defaultEngFormatter;
            }
        }

        #endregion Properties

        #region IFormatProvider Members

        object IFormatProvider.GetFormat(Type formatType)
        {
            // Only ICustomFormatter is supplied; other requests such as NumberFormatInfo get null,
            // so the current culture handles them.
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            else
            {
                return null;
            }
        }

        #endregion IFormatProvider Members

        #region ICustomFormatter Members

        /// <summary>
        /// This method takes in the object and a format string and returns
        /// a string representation of the object in either SI format
        /// or standard engineering format.
        /// </summary>
        /// <param name="format">
        /// The format string can denote SI format ("A" or "S") and the number of 
        /// significant digits. Significant digits are part of the format string. The
        /// number of significant digits will get passed to the value's ToString method.
        /// Thus, the results will be those that the value would normally otput for the
        /// specified format ("M", "F"), but the way that you specify the number of
        /// significant digits is unusual. The numeric portion of the format string denotes the 
        /// number of significant digits.
        /// </param>
        /// <param name="arg">The value to format</param>
        /// <param name="formatProvider">An instance of the EngineeringFormatter.</param>
        /// <returns>A string formatted as specified by the format string.</returns>
        /// <example>Here are some example format strings that show how to obtain SI and standard
        /// engineering notation, as well as the number of significant digits.
        /// <list type="bullet">
        /// <listheader><description>Format String Examples</description></listheader>
        /// <item><description>A - SI format; 4 significant digits (the default.</description></item>
        /// <item><description>A10- SI format; 10 significant digits</description></item>
        /// <item><description>Mt2 - Engineering format; 2 significant digits; output letter is lower case.</description></item>
        /// </list>
        /// </example>
        string ICustomFormatter.Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
                throw new ArgumentNullException("arg");

            // A null or empty format gives the argument's plain text.
            if (format == null || format.Length == 0)
            {
                return string.Format("{0}", arg);
            }
            else if (!this.IsValidFormat(format))
            {
                // Formats other than the eight listed go to the argument's own ToString with a
                // null provider, so "N2" formats through the current culture.
                if (arg is IFormattable)
                {
                    return ((IFormattable)arg).ToString(format, null);
                }
                else
                {
                    return arg.ToString();
                }
            }
            // Digits anywhere in the format count, so "A10" and "1A0" both ask for 10 digits, and
            // "A0" reaches the FormatException below.
            int significantDigits = this.GetSignificantDigits(format);
            if (significantDigits < 1)
            {
                throw new FormatException(ResMgr.GetString("EngFrmtFormat_SigDigitsOutOfRange"));
            }

            double value = Convert.ToDouble(arg);

            // NaN and infinities skip the engineering layout and use the double's plain text.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString();
            }

            // Only a leading lowercase 'm' gives a lowercase exponent letter; 'A' and 'S' formats
            // use 'E'.
            char exponentStart = format[0] == 'm' ? 'e' : 'E';

            // Braces are doubled to stay literal, so 4 digits produce "{0:E3}": one digit before
            // the separator and three after. The "E" format always writes a sign and at least
            // three exponent digits, as in "1.235E+004", so the two characters at Length - 5 are
            // the letter and sign, "E+".
            string fmtStr = string.Format("{{0:{0}{1}}}", exponentStart, significantDigits - 1);

            // use the base formatting to get the standard scientific format
            string sciNotation = string.Format(fmtStr, value);

            // the exponent is always 2 characters following the final 'E' or 'e'
            // Note: exponential conversion results are always 4 or more chars.
            // This is because the output will appear similar to this: 8.70000E-018.
            // The last 5 characters represent the exponent in scientific format, thus
            // the substring starts at the index of (Length - 5).
            string exponentText = sciNotation.Substring(sciNotation.Length - 5, 2);

            // parse the base formatted value as a double so that you can use it in 
            // math calculations. Use value if the parse fails.
            double abs = value;
            try
            {
                // The rounded text is used so that rounding into the next decade agrees with the
                // mantissa: 999.96 with 4 digits prints "1.000E+003", and its log10 of 3 needs no
                // shift, where the raw value would give exponent 2. Both formatting and parsing
                // use the current culture.
                abs = double.Parse(sciNotation);
            }
            catch {}

            bool isPositiveExponent;
            int exponent, mod;
            // Zero is handled apart because Math.Log10(0) is negative infinity.
            if (abs == 0)
            {
                isPositiveExponent = true;
                exponent = 0;
                mod = 0;
            }
            else
            {
                double log10 = Math.Log10(Math.Abs(abs));
                if (log10 >= 0)
                {
                    // non-negative exponent
                    isPositiveExponent = true;
                    // The cast truncates, equal to floor for a non-negative log; mod is how far
                    // the separator moves right to reach a multiple of 3, so 12345 gives exponent
                    // 4 and mod 1.
                    exponent = (int)log10;
                    mod = exponent % 3;
                }
                else
                {
                    // negative exponent
                    isPositiveExponent = false;
                    // Floor then absolute value gives the exponent's size: 0.0456 has log10 ≈
                    // -1.34, so exponent is 2.
                    exponent = (int)Math.Abs(Math.Floor(log10));
                    int modTmp = exponent % 3;
                    // For negative exponents the shift raises the size to the next multiple of 3:
                    // exponent 2 gives mod 1, so 4.56E-002 becomes 45.6 times 10^-3.
                    mod = (modTmp == 0) ? 0 : 3 - modTmp;
                }
            }

            // The mantissa is the text before the five exponent characters, "1.235" for
            // "1.235E+004".
            StringBuilder metricMantissa = new StringBuilder(sciNotation.Substring(0, sciNotation.Length - 5));
            NumberFormatInfo numberFormat = NumberFormatInfo.CurrentInfo;
            string decSep = numberFormat.NumberDecimalSeparator;
            // sciNotation starts with the mantissa, so the separator's index is valid in both, a
            // leading minus sign included.
            int indexOfDot = sciNotation.IndexOf(decSep);
            if (indexOfDot != -1)
            {
                int newDotPos = indexOfDot + mod;
                metricMantissa.Remove(indexOfDot, decSep.Length);
                // If the move reaches past the last digit no separator is reinserted; the missing
                // places are padded below.
                if (newDotPos < metricMantissa.Length)
                {
                    metricMantissa.Insert(newDotPos, decSep);
                }
            }

            // add the last trailing zeros if necessary.
            int zerosToAdd = Math.Max(0, mod - significantDigits + 1) ;
            // Moving the separator by mod needs mod + 1 integer digits; with fewer significant
            // digits zeros fill in, so 123456 with "A2" turns "1.2" into "12", then "120", printed
            // "120 k".
            if (zerosToAdd > 0)
            {
                string zeros = new string('0', zerosToAdd);
                metricMantissa.Append(zeros);
            }

            // now change the exponent
            if (isPositiveExponent)
            {
                // The exponent becomes a multiple of 3: 12345 goes from 4 to 3, with mantissa
                // "12.35".
                exponent -= mod;
            }
            else
            {
                // The size of a negative exponent grows by the same shift: 2 becomes 3, meaning
                // 10^-3.
                exponent += mod;
            }

            string appendText = string.Empty;
            int signedExponent = exponent * (isPositiveExponent ? 1 : -1);
            string formatChars = this.GetFormatChars(format);

            // if SI abbreviation format and is an SI exponent
            if (formatChars[0] == 'A' && this.ExponentInSiRange(signedExponent))
            {
                // A lone letter puts a space before the prefix ("12.35 k") while "At" and "St"
                // attach it ("12.35k"); at exponent 0 the prefix is empty, so a lone letter leaves
                // a trailing space.
                if (formatChars.Length == 1)
                {
                    appendText = " ";
                }
                appendText += this.GetSiPrefixAbbreviation(signedExponent);
            }
            // if SI format and is an SI exponent
            else if (formatChars[0] == 'S' && this.ExponentInSiRange(signedExponent))
            {
                if (formatChars.Length == 1)
                {
                    appendText = " ";
                }
                appendText += this.GetSiPrefix(signedExponent);
            }
            else // not SI format
            {
                // Exponents beyond ±24 in A or S formats also arrive here. The "t" form drops the
                // plus sign and zero padding: 12345 gives "12.35E3", and 0.0456 with "Mt3" gives
                // "45.6E-3".
                if (formatChars.Length == 2)// t format string
                {
                    if(isPositiveExponent)
                    {
                        exponentText = exponentText.Substring(0,1);
                    }
                    appendText = string.Format("{0}{1}", exponentText, exponent);
                }
                else // default .NET engineering format (formatChars.Length == 1)
                {
                    // The full form pads to three digits: 12345 gives "12.35E+003".
                    appendText = string.Format("{0}{1:000}", exponentText, exponent);
                }
            }
            metricMantissa.Append(appendText);
            return metricMantissa.ToString();
        }

        #endregion ICustomFormatter Members

        #region private methods

        private bool IsValidFormat(string format)
        {
            bool valid = false;
            // Only the letters decide, so "M", "Mt", "A" and "3S" pass while "a", "s" and "AM" do
            // not.
            switch (this.GetFormatChars(format))
            {
                case "M":
                case "m":
                case "Mt":
                case "mt":
                case "A":
                case "S":
                case "At":
                case "St":
                    valid = true;
                    break;
            }
            return valid;
        }

        private string GetFormatChars(string format)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in format)
            {
                if (char.IsLetter(c))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private int GetSignificantDigits(string format)
        {
            int result;
            StringBuilder sb = new StringBuilder();
            foreach (char c in format)
            {
                if (char.IsDigit(c))
                {
                    sb.Append(c);
                }
            }
            string sigDigits = sb.ToString();
            if (sigDigits.Length > 0)
            {
                // int.Parse throws OverflowException for a digit run beyond int.MaxValue.
                result = int.Parse(sigDigits);
            }
            else
            {
                result = s_defaultSignificantDigits;
            }
            return result;
        }

        private string GetSiPrefixAbbreviation(int exponent)
        {
            // Format checks ExponentInSiRange first and its exponent is always a multiple of 3
            // after the shift, so the default case is not reached from there.
            Debug.Assert(exponent % 3 == 0, "exponent not a multiple of 3");

            string prefix;
            switch (exponent)
            {
                case 24:
                    prefix = "Y";
                    break;
                case 21:
                    prefix = "Z";
                    break;
                case 18:
                    prefix = "E";
                    break;
                case 15:
                    prefix = "P";
                    break;
                case 12:
                    prefix = "T";
                    break;
                case 9:
                    prefix = "G";
                    break;
                case 6:
                    prefix = "M";
                    break;
                case 3:
                    prefix = "k";
                    break;
                case 0:
                    prefix = string.Empty;
                    break;
                case -3:
                    prefix = "m";
                    break;
                case -6:
                    prefix = "µ";
                    break;
                case -9:
                    prefix = "n";
                    break;
                case -12:
                    prefix = "p";
                    break;
                case -15:
                    prefix = "f";
                    break;
                case -18:
                    prefix = "a";
                    break;
                case -21:
                    prefix = "z";
                    break;
                case -24:
                    prefix = "y";
                    break;
                default:
                    prefix = string.Empty;
                    break;
            }
            return prefix;
        }

        private string GetSiPrefix(int exponent)
        {
            Debug.Assert(exponent % 3 == 0, "exponent not a multiple of 3");

            string prefix;
            switch (exponent)
            {
                case 24:
                    prefix = "yotta";
                    break;
                case 21:
                    prefix = "zetta";
                    break;
                case 18:
                    prefix = "exa";
                    break;
                case 15:
                    prefix = "peta";
                    break;
                case 12:
                    prefix = "tera";
                    break;
                case 9:
                    prefix = "giga";
                    break;
                case 6:
                    prefix = "mega";
                    break;
                case 3:
                    prefix = "kilo";
                    break;
                case 0:
                    prefix = string.Empty;
                    break;
                case -3:
                    prefix = "milli";
                    break;
                case -6:
                    prefix = "micro";
                    break;
                case -9:
                    prefix = "nano";
                    break;
                case -12:
                    prefix = "pico";
                    break;
                case -15:
                    prefix = "femto";
                    break;
                case -18:
                    prefix = "atto";
                    break;
                case -21:
                    prefix = "zepto";
                    break;
                case -24:
                    prefix = "yocto";
                    break;
                default:
                    prefix = string.Empty;
                    break;
            }
            return prefix;
        }

        private bool ExponentInSiRange(int exponent)
        {
            // Accepts -24 through 24, the span both prefix tables cover.
            return (exponent <= 24 && exponent >= -24);
        }

        #endregion private methods
    }
}
