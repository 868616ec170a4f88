/*
 * Represents a complex number as a mutable pair of doubles, with arithmetic, equality, ordering,
 * culture-aware text formatting and parsing, and three IComparer classes that give other
 * orderings. Polar values go through EngMath for magnitude, phase and the conversion back to
 * rectangular parts. ToString and Parse both take the sign strings and list separator from a
 * CultureInfo provider, or else from the current thread's culture, so text written under one
 * culture is read back with that culture's symbols. Exception messages are looked up by key
 * through ResMgr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

namespace Agilent.TMFrameworkInternal
{
	[Serializable()]
	public struct Complex : IFormattable, IConvertible, IComparable
	{
		/// <summary>
		/// Real part. The struct is mutable through the Real setter, which Parse uses while it
		/// builds its result.
		/// </summary>
		double m_rval;
		/// <summary>
		/// Imaginary part. During a polar Parse it holds the phase until the final conversion.
		/// </summary>
		double m_ival;

		public Complex(double realValue)
			: this(realValue, 0.0)
		{
		}

		public Complex(double realValue, double imaginaryValue)
		{
			m_rval = realValue;
			m_ival = imaginaryValue;
		}

		public double Real
		{
			get
			{
				return m_rval;
			}
			set
			{
				m_rval = value;
			}
		}

		public double Imaginary
		{
			get
			{
				return m_ival;
			}
			set
			{
				m_ival = value;
			}
		}

		/// <summary>
		/// Returns a new value with the imaginary part negated and leaves this instance unchanged,
		/// e.g. (3, 4) gives (3, -4).
		/// </summary>
		public Complex Conjugate
		{
			get
			{
				return new Complex(m_rval, -m_ival);
			}
		}

		public double GetMagnitude()
		{
			return EngMath.Magnitude(m_rval, m_ival);
		}

		public double GetPhase()
		{
			return EngMath.Phase(m_rval, m_ival);
		}

		/// <summary>
		/// Parse converts degrees with EngMath.ToRadians before making this same pair of
		/// EngMath.Real/Imaginary calls.
		/// </summary>
		public static Complex FromPolarComplex(double magnitude, double phase)
		{
			return new Complex(EngMath.Real(magnitude, phase), EngMath.Imaginary(magnitude, phase));
		}

		/// <summary>
		/// True if either part is infinite, e.g. (1, +inf).
		/// </summary>
		public static bool IsInfinity(Complex c)
		{
			return Double.IsInfinity(c.Real) || Double.IsInfinity(c.Imaginary);
		}

		/// <summary>
		/// Either part is enough, so a value such as (+inf, -inf) satisfies both this and
		/// IsNegativeInfinity.
		/// </summary>
		public static bool IsPositiveInfinity(Complex c)
		{
			return Double.IsPositiveInfinity(c.Real) || Double.IsPositiveInfinity(c.Imaginary);
		}

		public static bool IsNegativeInfinity(Complex c)
		{
			return Double.IsNegativeInfinity(c.Real) || Double.IsNegativeInfinity(c.Imaginary);
		}

		public static bool IsNaN(Complex c)
		{
			return Double.IsNaN(c.Real) || Double.IsNaN(c.Imaginary);
		}

		#region IConvertible Implementation

		/// <summary>
		/// Every IConvertible conversion below throws InvalidCastException except ToString, which
		/// formats the number as text.
		/// </summary>
		TypeCode IConvertible.GetTypeCode()
		{
			return TypeCode.Object;
		}

		bool System.IConvertible.ToBoolean(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Boolean"));
		}

		byte System.IConvertible.ToByte(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Byte"));
		}

		char System.IConvertible.ToChar(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Char"));
		}

		DateTime System.IConvertible.ToDateTime(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "DateTime"));
		}

		decimal System.IConvertible.ToDecimal(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Decimal"));
		}

		double System.IConvertible.ToDouble(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Double"));
		}

		short System.IConvertible.ToInt16(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Int16"));
		}

		int System.IConvertible.ToInt32(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Int32"));
		}

		long System.IConvertible.ToInt64(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Int64"));
		}

		[CLSCompliant(false)]
		sbyte System.IConvertible.ToSByte(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "SByte"));
		}

		float System.IConvertible.ToSingle(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Single"));
		}

		String System.IConvertible.ToString(IFormatProvider provider)
		{
			// Forwards with a null format, so the text uses the automatic style and four digits of
			// precision.
			return ToString(provider);
		}

		object System.IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "Type"));
		}

		[CLSCompliant(false)]
		ushort System.IConvertible.ToUInt16(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "UInt16"));
		}

		[CLSCompliant(false)]
		uint System.IConvertible.ToUInt32(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "UInt32"));
		}

		[CLSCompliant(false)]
		ulong System.IConvertible.ToUInt64(IFormatProvider provider)
		{
			throw new InvalidCastException(String.Format(ResMgr.GetString("InvalidCast_FromTo"), "Complex", "UInt64"));
		}

		/// <summary>
		/// Each access allocates a new comparer; the comparer classes also expose a shared Default
		/// instance.
		/// </summary>
		public static ImaginaryComparer ImaginaryComparer
		{
			get
			{
				return new ImaginaryComparer();
			}
		}

		public static MagnitudeComparer MagnitudeComparer
		{
			get
			{
				return new MagnitudeComparer();
			}
		}

		public static PhaseComparer PhaseComparer
		{
			get
			{
				return new PhaseComparer();
			}
		}

		#endregion
		#region IComparable Implementation

		/// <summary>
		/// Orders lexicographically, real part first: (1, 5) sorts before (2, 0), and (1, 2) sorts
		/// before (1, 3). Null or any non-Complex argument throws ArgumentException.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is Complex)
			{
				Complex val = (Complex)obj;

				int result = m_rval.CompareTo(val.Real);

				if (result == 0)
				{
					result = m_ival.CompareTo(val.Imaginary);
				}
				return result;
			}

			throw new ArgumentException(ResMgr.GetString("Arg_ArgNotComplex"), "obj");
		}

		#endregion

		/// <summary>
		/// double.Equals treats NaN as equal to NaN, while operator == does not, so a value with a
		/// NaN part is equal to itself here but not through the static Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is Complex))
				return false;

			Complex c = (Complex)obj;
			return m_rval.Equals(c.Real) && m_ival.Equals(c.Imaginary);
		}

		public static bool Equals(Complex c1, Complex c2)
		{
			return c1 == c2;
		}

		public override int GetHashCode()
		{
			// The + binds tighter than &, so the sum of the two hashes is masked and the result is
			// never negative.
			return m_rval.GetHashCode() + m_ival.GetHashCode() & 0x7fffffff;
		}

		#region ToString implementation

		public override String ToString()
		{
			return ToString(null, null);
		}

		public String ToString(IFormatProvider provider)
		{
			return ToString(null, provider);
		}

		public String ToString(String format)
		{
			return ToString(format, null);
		}

		/// <summary>
		/// Each format letter may appear at most once. f, s, vector, degree, j and prec hold the
		/// chosen options, while form, disp, vec, deg, jay and precision start true and turn false
		/// once their option has been seen, so a repeat or a conflicting letter throws
		/// FormatException.
		/// </summary>
		public String ToString(String format, IFormatProvider provider)
		{
			char f = '\0';
			// Default display is rectangular; the upper case also picks upper-case E/F when the
			// style is chosen automatically.
			char s = 'C';
			bool vector = false;
			bool degree = false;
			bool j = false;
			string prec = "4";
			bool form = true;
			bool disp = true;
			bool vec = true;
			bool deg = true;
			bool jay = true;
			bool precision = true;

			// Find out what we should use for the real & imaginary
			// pieces and/or list separator.
			NumberFormatInfo numberInfo;
			// A provider that is not a CultureInfo still reaches String.Format below, but signs
			// and the separator then come from the current culture.
			CultureInfo cultureInfo = provider as CultureInfo;
			string listSep;

			if (cultureInfo != null)
			{
				numberInfo = cultureInfo.NumberFormat;
				listSep = cultureInfo.TextInfo.ListSeparator;
			}
			else
			{
				CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
				numberInfo = currentCulture.NumberFormat;
				listSep = currentCulture.TextInfo.ListSeparator;
			}

			if (format != null)
			{
				for (int i = 0; i < format.Length; ++i)
				{
					char cc = format[i];
					switch (cc)
					{
						// Code for determining the "style" to
						// use to format the real & imaginary
						// pieces
						case 'e':
						case 'E':
						case 'f':
						case 'F':
						case 'g':
						case 'G':
						case 'm':
						case 'M':
						case 'n':
						case 'N':
						case 'r':
						case 'R':
							// Only one number-style letter is allowed, e.g. "FE" throws.
							if (form)
							{
								f = cc;
								form = false;
							}
							else
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_MultipleNumberFmt"));
							}
							break;
						// Code for determining how to display the
						// complex number.  Rect(c/C) or Polar(p/P).
						case 'c':
						case 'C':
							// A 'c' after 'd' is rejected, because degrees mean nothing in
							// rectangular form.
							if (!deg)
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_CWithD"));
							}
							else if (disp)
							{
								s = cc;
								disp = false;
							}
							else
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_MultipleDisplayFmt"));
							}
							break;
						case 'p':
						case 'P':
							// A 'p' after 'j' is rejected, because j only marks the rectangular
							// imaginary unit.
							if (!jay)
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_PWithJ"));
							}
							else if (disp)
							{
								s = cc;
								disp = false;
							}
							else
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_MultipleDisplayFmt"));
							}
							break;
						case 'v':
							if (!jay)
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_VWithJ"));
							}
							if (vec)
							{
								vector = true;
								vec = false;
							}
							else
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_MultipleVectorFmt"));
							}
							break;
						case 'd':
							// s starts as 'C', so 'd' is accepted only after an explicit 'p' or
							// 'P' earlier in the string: "pd" works and "dp" throws.
							if (s == 'C' || s == 'c' || !jay)
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_DWithCJ"));
							}
							else if (deg)
							{
								degree = true;
								deg = false;
							}
							else
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_MultipleDegreeFmt"));
							}
							break;
						case 'j':
							// 'j' is rejected after p, v or d, since each of these rules out the
							// "a + bj" form.
							if (s == 'P' || s == 'p' || !vec || !deg)
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_JWithPVD"));
							}
							else if (jay)
							{
								j = true;
								jay = false;
							}
							else
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_MultipleJFmt"));
							}
							break;
						case '0':
						case '1':
						case '2':
						case '3':
						case '4':
						case '5':
						case '6':
						case '7':
						case '8':
						case '9':
							if (precision)
							{
								prec = "";
								// Consumes the whole run of digits, e.g. "F12" gives prec "12".
								// The i-- steps back so the for loop's ++i lands on the first
								// character after the digits.
								while (i < format.Length && Char.IsDigit(format[i]))
								{
									prec += format[i];
									i++;
								}
								i--;
								int temp = Int32.Parse(prec);
								// Precision is capped at 17 digits.
								if (temp > 17)
								{
									throw new FormatException(ResMgr.GetString("CpxFormat_PrecisionOutOfRange"));
								}
								precision = false;
							}
							else
							{
								throw new FormatException(ResMgr.GetString("CpxFormat_MultiplePrecisionFmt"));
							}
							break;
						default:
							throw new FormatException(ResMgr.GetString("CpxFormat_InvalidCharacter"));
					}
				}
			}

			/* Determine the way the doubles should be written to a string
			/* given the above format specifiers and magnitude. */
			if (form)
			{
				// Automatic style: scientific when any nonzero part has magnitude at most 0.001,
				// or any part reaches 100. (0.0005, 1) gives 'E', while (3, -4) gives 'F'. Zero is
				// excluded so an exact 0 does not force scientific notation.
				if ((m_rval <= .001 && m_rval >= -.001 && m_rval != 0.0) || (m_rval >= 100 || m_rval <= -100)
					|| (m_ival <= .001 && m_ival >= -.001 && m_ival != 0.0) || (m_ival >= 100 || m_ival <= -100))
				{
					// The letter case follows the display letter, so format "p" yields lower-case
					// 'e' or 'f'.
					f = (Char.IsUpper(s)) ? 'E' : 'e';
				}
				else
				{
					f = (Char.IsUpper(s)) ? 'F' : 'f';
				}
			}

			// The provider is swapped only after numberInfo and listSep were read, so signs and
			// the separator still follow the culture.
			if (f == 'm' || f == 'M')
				provider = EngineeringFormatter.Default;

			string ret = string.Empty;
			string numFormat;
			// For example f 'F' and prec "4" give ":F4", which is spliced into each placeholder
			// below.
			string precString = ":" + f + prec;
			switch (s)
			{
				case 'p':
				case 'P':
					string unit;
					if (degree)
						unit = ResMgr.GetString("Format_Degrees");
					else
						unit = ResMgr.GetString("Format_Radians");
					if (vector)
					{
						// Produces a template like "({0:F4}<sep> @{1:F4} <unit>)". The doubled
						// braces survive this first Format as single braces for the second one.
						numFormat = String.Format("({{0{0}}}{2} @{{1{0}}} {1})", precString, unit, listSep);
					}
					else
					{
						numFormat = String.Format("{{0{0}}} @ {{1{0}}} {1}", precString, unit);
					}
					double cMag = EngMath.Magnitude(this);
					double cPhase = EngMath.Phase(this);
					// The phase is converted to degrees only for display; the stored parts are not
					// touched.
					if (degree)
						cPhase = EngMath.ToDegrees(cPhase);
					ret = String.Format(provider, numFormat, cMag, cPhase);
					break;
				case 'c':
				case 'C':
					if (vector)
					{
						numFormat = String.Format("({{0{0}}}{1} {{1{0}}})", precString, listSep);
						ret = String.Format(provider, numFormat, m_rval, m_ival);
					}
					else
					{
						// The sign is written as its own token and the imaginary part is printed
						// through Math.Abs. Under a culture whose negative sign is "-", (3, -4)
						// with no format gives "3.0000 - 4.0000i".
						string plusMinus = (m_ival < 0.0) ? numberInfo.NegativeSign : numberInfo.PositiveSign;
						char iChar = (j) ? 'j' : 'i';

						numFormat = String.Format("{{0{0}}} {{1}} {{2{0}}}{{3}}", precString);
						ret = String.Format(provider, numFormat, m_rval, plusMinus, Math.Abs(m_ival), iChar);
					}
					break;
			}

			return ret;
		}

		#endregion
		#region Parse / TryParse

		public static Complex Parse(String s)
		{
			NumberStyles styles = NumberStyles.Float;
			return Parse(s, styles, null);
		}

		public static Complex Parse(String s, IFormatProvider provider)
		{
			NumberStyles styles = NumberStyles.Float;
			return Parse(s, styles, provider);
		}

		public static Complex Parse(String s, NumberStyles style)
		{
			return Parse(s, style, null);
		}

		public static Complex Parse(String s, NumberStyles style, IFormatProvider provider)
		{
			if (s == null)
			{
				throw new ArgumentNullException("s");
			}

			// Must find out the format info inorder to parse the string correctly
			NumberFormatInfo numberInfo;
			CultureInfo cultureInfo = provider as CultureInfo;
			string listSep;

			if (cultureInfo != null)
			{
				numberInfo = cultureInfo.NumberFormat;
				listSep = cultureInfo.TextInfo.ListSeparator;
			}
			else
			{
				CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
				numberInfo = currentCulture.NumberFormat;
				listSep = currentCulture.TextInfo.ListSeparator;
			}

			string real;
			int pos = 0;
			int startIndex = 0;
			bool polar = false;
			bool vector = false;
			bool plus = true;
			bool degree = false;
			// For polar input, Real and Imaginary temporarily hold magnitude and phase, and are
			// converted at the end.
			Complex ret = new Complex(0.0, 0.0);

			#region Determine complex format

			while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
				pos++;

			if (pos >= s.Length)
				throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));

			if (s[pos] == '(')
			{
				vector = true;
				pos++;
			}
			while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
				pos++;

			if (pos >= s.Length)
				throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));

			// The token starts at startIndex and the scan starts one character later, so a leading
			// sign always stays inside the number, e.g. "-3-4i" yields "-3".
			startIndex = pos;
			pos++;
			if (vector)
			{
				while (pos < s.Length && !s.Substring(pos, listSep.Length).Equals(listSep) && !Char.IsWhiteSpace(s[pos]))
					pos++;
			}
			else
			{
				bool exp = false;
				// A sign character ends the real token unless it directly follows e or E, so
				// "1e-3+2i" yields the real part "1e-3".
				while (pos < s.Length && s[pos] != '@' && !Char.IsWhiteSpace(s[pos]))
				{
					if (!exp && (s[pos] == numberInfo.PositiveSign[0] 
						|| s[pos] == numberInfo.NegativeSign[0]))
					{
						break;
					}

					exp = s[pos] == 'e' || s[pos] == 'E';
					pos++;
				}
			}

			if (pos >= s.Length)
				throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));

			real = s.Substring(startIndex, pos - startIndex);
			// Number-format errors from Double.Parse propagate to the caller unchanged.
			ret.Real = Double.Parse(real, style, provider);

			while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
				pos++;

			if (pos >= s.Length)
				throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));

			if (vector)
			{
				if (!s.Substring(pos, listSep.Length).Equals(listSep))
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));

				pos += listSep.Length; // Reason: ListSeparator may contain more than the one char.  We can't make any assumptions.
			}
			else
			{
				// The comparison length is capped at the characters left, so a short tail cannot
				// overrun the string.
				if (String.Compare(s, pos, numberInfo.NegativeSign, 0, Math.Min(numberInfo.NegativeSign.Length, s.Length - pos)) == 0)
				{
					plus = false;
					pos += numberInfo.NegativeSign.Length;
				}
				else if (String.Compare(s, pos, numberInfo.PositiveSign, 0, Math.Min(numberInfo.PositiveSign.Length, s.Length - pos)) == 0)
				{
					plus = true;
					pos += numberInfo.PositiveSign.Length;
				}
				else if (s[pos] == '@')
				{
					// An '@' straight after the first number marks non-vector polar input, e.g. "5
					// @ 30".
					polar = true;
					pos++;
				}
				else
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));
			}

			while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
				pos++;

			if (pos >= s.Length)
				throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));

			// Only polar can have a space there and a '@'
			if (vector && s[pos] == '@')
			{
				polar = true;
				pos++;
				while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
					pos++;
				if (pos >= s.Length)
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));
			}

			startIndex = pos;
			// As with the real part, the first character is always kept, so a phase such as "-30"
			// keeps its sign.
			pos++;
			if (polar)
			{
				if (vector)
				{
					// In vector polar form the phase ends at ')', at whitespace, or at a d/r of
					// either case that starts the unit.
					while (pos < s.Length && s[pos] != ')' && Char.ToLower(s[pos]) != 'd' && Char.ToLower(s[pos]) != 'r' && !Char.IsWhiteSpace(s[pos]))
						pos++;
				}
				else
				{
					// In non-vector polar form only lower-case 'r' or 'd' ends the phase number.
					while (pos < s.Length && s[pos] != 'r' && s[pos] != 'd' && !Char.IsWhiteSpace(s[pos]))
						pos++;
				}
			}
			else
			{
				if (vector)
				{
					while (pos < s.Length && s[pos] != ')' && !Char.IsWhiteSpace(s[pos]))
						pos++;
				}
				else
				{
					// In rectangular form the imaginary number ends at the 'i' or 'j' suffix.
					while (pos < s.Length && s[pos] != 'i' && s[pos] != 'j' && !Char.IsWhiteSpace(s[pos]))
						pos++;
				}
			}

			// Only non-vector polar input may end right after the phase number, e.g. "5 @ 30";
			// every other form still needs a closing character.
			if (vector || !polar)
			{
				if (pos >= s.Length)
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));
			}

			string imag = s.Substring(startIndex, pos - startIndex);
			ret.Imaginary = Double.Parse(imag, style, provider);
			// The sign consumed between the parts in rectangular form is applied here: "3 - 4i"
			// yields an imaginary part of -4.
			if (!plus)
				ret.Imaginary = -ret.Imaginary;

			while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
				pos++;

			if (vector || !polar)
			{
				if (pos >= s.Length)
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));
			}

			if (polar)
			{
				string deg = ResMgr.GetString("Format_Degrees");
				// Unit matching is exact and case-sensitive. If neither unit text matches, degree
				// stays false, and any leftover text fails the end-of-string check.
				string tmp = s.Substring(pos, Math.Min(deg.Length, s.Length - pos));
				if (tmp == deg)
				{
					degree = true;
					pos += deg.Length;
				}
				else
				{
					string rad = ResMgr.GetString("Format_Radians");
					tmp = s.Substring(pos, Math.Min(rad.Length, s.Length - pos));
					if (tmp == rad)
					{
						degree = false;
						pos += rad.Length;
					}
				}

				while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
					pos++;

				if (vector && pos >= s.Length)
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));
			}

			if (vector)
			{
				// A vector form must close with ')'; rectangular forms must end with 'i' or 'j'.
				if (s[pos] != ')')
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));
				pos++;
			}
			else if (!polar)
			{
				if (s[pos] != 'i' && s[pos] != 'j')
					throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));
				pos++;
			}

			while (pos < s.Length && Char.IsWhiteSpace(s[pos]))
				pos++;

			// Anything but trailing whitespace after the number is rejected.
			if (pos != s.Length)
				throw new FormatException(ResMgr.GetString("CpxFormat_BadComplexString"));

			#endregion

			// Converts the stored magnitude and phase to rectangular parts, turning degrees into
			// radians first.
			if (polar)
			{
				if (degree)
					ret.Imaginary = EngMath.ToRadians(ret.Imaginary);

				double realPart = EngMath.Real(ret.Real, ret.Imaginary);
				double imagPart = EngMath.Imaginary(ret.Real, ret.Imaginary);
				ret = new Complex(realPart, imagPart);
			}

			return ret;
		}

		#endregion

		public static Complex Add(Complex c1, Complex c2)
		{
			return new Complex(c1.Real + c2.Real, c1.Imaginary + c2.Imaginary);
		}
		public static Complex Subtract(Complex c1, Complex c2)
		{
			return new Complex(c1.Real - c2.Real, c1.Imaginary - c2.Imaginary);
		}
		public static Complex Negate(Complex c)
		{
			return new Complex(-c.Real, -c.Imaginary);
		}
		public static Complex Multiply(Complex c1, Complex c2)
		{
			// (a+bi)(c+di) = (ac-bd) + (ad+bc)i, e.g. (1+2i)(3+4i) = -5+10i.
			return new Complex(c1.Real * c2.Real - c1.Imaginary * c2.Imaginary, c1.Real * c2.Imaginary + c1.Imaginary * c2.Real);
		}
		public static Complex Divide(Complex c1, Complex c2)
		{
			// Multiplies by the conjugate over |c2|²: (1+2i)/(3+4i) has den 25, giving (3+8)/25 =
			// 0.44 and (6-4)/25 = 0.08. A zero divisor gives den 0, and double division then
			// yields NaN or infinity instead of throwing.
			double den = (c2.Real * c2.Real) + (c2.Imaginary * c2.Imaginary);
			double realPart = ((c1.Real * c2.Real) + (c1.Imaginary * c2.Imaginary)) / den;
			double imagPart = ((c1.Imaginary * c2.Real) - (c1.Real * c2.Imaginary)) / den;
			return new Complex(realPart, imagPart);
		}

		#region Unary + Unary -

		public static Complex operator +(Complex c1, Complex c2)
		{
			return Add(c1, c2);
		}

		public static Complex operator -(Complex c1, Complex c2)
		{
			return Subtract(c1, c2);
		}

		public static Complex operator -(Complex c)
		{
			return Negate(c);
		}
		public static Complex operator *(Complex c1, Complex c2)
		{
			return Multiply(c1, c2);
		}
		public static Complex operator /(Complex c1, Complex c2)
		{
			return Divide(c1, c2);
		}

		#endregion

		#region equals and greater/less than

		public static bool operator ==(Complex c1, Complex c2)
		{
			// Exact double comparison of both parts, so a value with a NaN part is never equal to
			// itself here.
			return (c1.m_rval == c2.m_rval && c1.m_ival == c2.m_ival);
		}
		public static bool operator !=(Complex c1, Complex c2)
		{
			return (c1.m_rval != c2.m_rval || !(c1.m_ival == c2.m_ival));
		}

		#endregion

		/// <summary>
		/// Lets a double stand in for a Complex with zero imaginary part, e.g. c * 2.0.
		/// </summary>
		public static implicit operator Complex(double d)
		{
			return new Complex(d);
		}
	}

	/// <summary>
	/// Orders by magnitude, then by phase on ties. Null sorts before any value, and a non-Complex
	/// argument throws ArgumentException.
	/// </summary>
	public class MagnitudeComparer : IComparer
	{
		public static readonly MagnitudeComparer Default = new MagnitudeComparer();

		#region IComparer Members

		public int Compare(object x, object y)
		{
			if (x == null && y == null) return 0;
			else if (x == null) return -1;
			else if (y == null) return 1;
			
			if (!(x is Complex))
				throw new ArgumentException(ResMgr.GetString("Arg_ArgNotComplex"), "x");
			Complex c1 = (Complex)x;
			if (!(y is Complex))
				throw new ArgumentException(ResMgr.GetString("Arg_ArgNotComplex"), "y");
			Complex c2 = (Complex)y;

			int ret = EngMath.Magnitude(c1).CompareTo(EngMath.Magnitude(c2));
			if (ret == 0)
				ret = EngMath.Phase(c1).CompareTo(EngMath.Phase(c2));

			return ret;
		}

		#endregion
	}

	/// <summary>
	/// Orders by phase, then by magnitude on ties. Null handling matches MagnitudeComparer.
	/// </summary>
	public class PhaseComparer : IComparer
	{
		public static readonly PhaseComparer Default = new PhaseComparer();

		#region IComparer Members

		public int Compare(object x, object y)
		{
			if (x == null && y == null) return 0;
			else if (x == null) return -1;
			else if (y == null) return 1;

			if (!(x is Complex))
				throw new ArgumentException(ResMgr.GetString("Arg_ArgNotComplex"), "x");
			Complex c1 = (Complex)x;
			if (!(y is Complex))
				throw new ArgumentException(ResMgr.GetString("Arg_ArgNotComplex"), "y");
			Complex c2 = (Complex)y;

			int ret = EngMath.Phase(c1).CompareTo(EngMath.Phase(c2));
			if (ret == 0)
				ret = EngMath.Magnitude(c1).CompareTo(EngMath.Magnitude(c2));

			return ret;
		}

		#endregion
	}

	/// <summary>
	/// Orders by imaginary part, then by real part on ties; this reverses the key order of
	/// Complex.CompareTo.
	/// </summary>
	public class ImaginaryComparer : IComparer
	{
		public static readonly ImaginaryComparer Default = new ImaginaryComparer();

		#region IComparer Members

		public int Compare(object x, object y)
		{
			if (x == null && y == null) return 0;
			else if (x == null) return -1;
			else if (y == null) return 1;

			if (!(x is Complex))
				throw new ArgumentException(ResMgr.GetString("Arg_ArgNotComplex"), "x");
			Complex c1 = (Complex)x;
			if (!(y is Complex))
				throw new ArgumentException(ResMgr.GetString("Arg_ArgNotComplex"), "y");
			Complex c2 = (Complex)y;

			int ret = c1.Imaginary.CompareTo(c2.Imaginary);
			if (ret == 0)
				ret = c1.Real.CompareTo(c2.Real);

			return ret;
		}

		#endregion
	}
}
