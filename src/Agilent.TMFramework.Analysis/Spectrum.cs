using System;
using System.Text;
using System.Collections;

namespace Agilent.TMFrameworkInternal
{
    /// <summary>
    /// Provides a representation of a spectral trace.  Spectrum provides a description of the spectrum in terms of its y axis (via the <see cref="this[int]"/> indexer) and the spectrum's x axis via the <see cref="GetXData"/> method.
    /// </summary>
    [Serializable()]
    public sealed class Spectrum : ICloneable
    {
        private Complex[] m_yData;				//Fields
        private double m_startFrequency;
        private double m_stopFrequency;
        private MapType m_mapType;
        /// <summary> 
        /// Constructor that allows specification of the y data (as a double array), the startFrequency and the stopFrequency.
        /// A default MapType of Linear is used.
        /// </summary>
        public Spectrum(Complex[] yData, double startFrequency, double stopFrequency) : this(yData, startFrequency, stopFrequency, MapType.Linear)
        {
        }
        /// <summary> 
        /// Constructor that allows specification of the y data (as a double array), the startFrequency, the stopFrequency and the <see cref="MapType"/>.
        /// </summary>
        public Spectrum(Complex[] yData, double startFrequency, double stopFrequency, MapType mapType)
        {
            // The null check has to come first, because yData.Length is read on the next line.
            if (yData == null)
                throw new ArgumentNullException("yData");
            //Initialize the object
            Initialize(yData.Length, startFrequency, stopFrequency, mapType);
            //Copy the y data into the spectrum
            System.Array.Copy(yData, m_yData, yData.Length);
        }
        //Constructor that allows specification of the length of the spectrum and then we create an empty spectrum
        private Spectrum(int length, double startFrequency, double stopFrequency, MapType mapType)
        {
            Initialize(length, startFrequency, stopFrequency, mapType);
        }
        private void Initialize(int length, double startFrequency, double stopFrequency, MapType mapType)
        {
            // At least two points are required. FrequencyBetweenPoints divides by Length - 1, and
            // the min and max scans read index 0.
            if (length <= 1)
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_NumberOfPoints"));
            }
            // Log mapping takes Log10 of x values that begin at the start frequency. Log10(0) is
            // negative infinity, so a zero start is rejected.
            if ((mapType == MapType.Log) && (startFrequency == 0.0))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_LogMapTypeZeroStart"));
            }
            m_yData = new Complex[length];
            m_startFrequency = startFrequency;
            m_stopFrequency = stopFrequency;
            m_mapType = mapType;
        }
        /// <summary>
        /// Gets the length of the Spectrum.
        /// </summary>
        public int Length
        {
            get
            {
                return m_yData.Length;
            }
        }
        /// <summary>
        /// Gets the StartFrequency (x axis property).
        /// </summary>
        public double StartFrequency
        {
            get
            {
                return m_startFrequency;
            }
        }
        /// <summary>
        /// Gets the StopFrequency (x axis property).
        /// </summary>
        public double StopFrequency
        {
            get
            {
                return m_stopFrequency;
            }
        }
        /// <summary>
        /// Gets the CenterFrequency (x axis property).
        /// </summary>
        public double CenterFrequency
        {
            get
            {
                return (m_startFrequency + m_stopFrequency) / 2;
            }
        }
        /// <summary>
        /// Gets the FrequencySpan (x axis property).
        /// </summary>
        public double FrequencySpan
        {
            get
            {
                return m_stopFrequency - m_startFrequency;
            }
        }
        /// <summary>
        /// Gets the FrequencyBetweenPoints (x axis property).
        /// </summary>
        public double FrequencyBetweenPoints
        {
            get
            {
                // Length is always at least 2, so this never divides by zero. For example, start
                // 0, stop 1000 and 11 points give 100 Hz.
                return (m_stopFrequency - m_startFrequency) / (m_yData.Length - 1);
            }
        }
        /// <summary>
        /// Gets the <see cref="MapType"/> of the Spectrum (x axis property).
        /// </summary>
        public MapType GetMapType
        {
            get
            {
                return m_mapType;
            }
        }
        /// <summary>
        /// Gets/sets the y data (of type <see cref="Complex"/>) in the indexed position (indexed from 0).
        /// <para>
        /// Example:
        /// (C#)
        /// <code>
        /// double m;
        /// spectrum[0] = new Complex(1.0, 2.0);
        /// m = spectrum[0].Magnitude;
        /// </code>
        /// </para>
        /// </summary>
        public Complex this[int index]
        {
            // The setter writes straight into the internal array. An index outside 0 to Length - 1
            // throws IndexOutOfRangeException.
            set
            {
                m_yData[index] = value;
            }
            get
            {
                return m_yData[index];
            }
        }
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Method to return a copy of the object.
        /// </summary>
        public Spectrum Clone()
        {
            // Going through the public constructor gives the clone its own array, so writing to
            // the clone does not change this spectrum.
            return new Spectrum(m_yData, m_startFrequency, m_stopFrequency, m_mapType);
        }

        /// <summary>
        /// Method to determine if a spectrum is compatible (has the same x axis) as this spectrum.
        /// </summary>
        /// <returns>A <see cref="Boolean"/> value.  True if compatible and false if not.</returns>
        public bool IsCompatible(Spectrum spectrum)
        {
            // Frequencies are compared with exact floating-point equality, so axes computed in
            // different ways may not match.
            if ((Length != spectrum.Length) ||
                (m_mapType != spectrum.m_mapType) ||
                (StartFrequency != spectrum.StartFrequency) ||
                (StopFrequency != spectrum.StopFrequency))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns a String representation of the object.
        /// </summary>
        /// <returns>A String representation of the object.</returns>
        public override String ToString()
        {
            StringBuilder yDataStr = new StringBuilder();

            for (int i = 0; i < Length; ++i)
            {
                yDataStr.AppendFormat("y[{0}]={1}", i, Convert.ToString(m_yData[i]));
                if (i != (Length - 1))
                    yDataStr.Append(", ");
            }
            // Both frequencies are formatted with EngineeringFormatter using the "A4" specifier
            // before being placed into the resource format string.
            string frequencyBetweenPointsStr = String.Format(EngineeringFormatter.Default, "{0:A4}Hz", FrequencyBetweenPoints);
            string startFrequencyStr = String.Format(EngineeringFormatter.Default, "{0:A4}Hz", StartFrequency);
            return String.Format(ResMgr.GetString("Spectrum_ToString_Format"),Length,startFrequencyStr,frequencyBetweenPointsStr,yDataStr.ToString());
        }
        /// <summary>
        /// Method to return the x axis value at the specified index.
        /// The index is indexed from 0.
        /// </summary>
        /// <returns>A double x axis value as determined by the array at the indexed position.</returns>
        public double GetXValue(int index)
        {
            // The whole x axis is rebuilt on every call, so calling this in a loop over all
            // indices costs O(n²).
            double[] xData = GetXData();
            if (this.m_mapType == MapType.Log)
            {
                // With Log mapping this returns the base-10 log of the linear x value. For
                // example, 1000 Hz gives 3.
                return System.Math.Log10(xData[index]);
            }
            else
            {
                return xData[index];
            }
        }
        /// <summary>
        /// Method to return the x axis values of the Spectrum.
        /// </summary>
        /// <returns>A double array of x axis values.</returns>
        public double[] GetXData()
        {
            double[] xData = new double[this.Length];
            xData[0] = m_startFrequency;
            // Each value is the previous one plus the spacing, so rounding errors add up along the
            // axis. Both map types produce the same values here.
            for (int i = 1; i < this.Length; ++i)
            {
                if (m_mapType == MapType.Log)
                {
                    xData[i] = (xData[i - 1] + FrequencyBetweenPoints);
                }
                else
                {
                    xData[i] = xData[i - 1] + FrequencyBetweenPoints;
                }
            }
            return xData;
        }
        /// <summary>
        /// Method to return the y axis Complex values of the Spectrum.
        /// </summary>
        /// <returns>Returns a <see cref="Complex"/> array containing the y axis data of the spectrum.</returns>
        public Complex[] GetYData()
        {
            // A copy is returned, so callers can change the returned array without touching the
            // spectrum.
            Complex[] yData = new Complex[Length];
            m_yData.CopyTo(yData, 0);
            return yData;
        }
        /// <summary>
        /// Method to return the maximum value of the Spectrum.
        /// </summary>
        /// <returns>Returns the max y value.</returns>
        public Complex GetMaxValue()
        {
            // Seeding with element 0 is safe because Length is at least 2. The strict > comparison
            // keeps the first of several equal maxima.
            Complex retVal = m_yData[0];
            for (int i = 0; i < this.Length; ++i)
            {
                if (m_yData[i].CompareTo(retVal) > 0)
                {
                    retVal = m_yData[i];
                }
            }
            return retVal;
        }
        /// <summary>
        /// Method to return the maximum value of the Spectrum with the provided <see cref="IComparer"/> instead of the default <see cref="IComparable.CompareTo"/> method.
        /// </summary>
        /// <returns>Returns the max y value.</returns>
        public Complex GetMaxValue(IComparer comparer)
        {
            Complex retVal = m_yData[0];
            for (int i = 0; i < this.Length; ++i)
            {
                // The comparer receives the Complex values boxed as objects and must accept them.
                if (comparer.Compare(m_yData[i], retVal) > 0)
                {
                    retVal = m_yData[i];
                }
            }
            return retVal;
        }
        /// <summary>
        /// Method to return the minimum value of the Spectrum.
        /// </summary>
        /// <returns>Returns the min y value.</returns>
        public Complex GetMinValue()
        {
            // As with the maximum, the strict < comparison keeps the first of several equal
            // minima.
            Complex retVal = m_yData[0];
            for (int i = 0; i < this.Length; ++i)
            {
                if (m_yData[i].CompareTo(retVal) < 0)
                {
                    retVal = m_yData[i];
                }
            }
            return retVal;
        }
        /// <summary>
        /// Method to return the minimum value of the Spectrum with the provided <see cref="IComparer"/> instead of the default <see cref="IComparable.CompareTo"/> method.
        /// </summary>
        /// <returns>Returns the min y value.</returns>
        public Complex GetMinValue(IComparer comparer)
        {
            Complex retVal = m_yData[0];
            for (int i = 0; i < this.Length; ++i)
            {
                if (comparer.Compare(m_yData[i], retVal) < 0)
                {
                    retVal = m_yData[i];
                }
            }
            return retVal;
        }
        /// <summary>
        /// Method to return the <see cref="Spectrum.StartFrequency"/> given the specified <see cref="CenterFrequency"/> and <see cref="FrequencySpan"/>.
        /// </summary>
        /// <returns>Start frequency as a <see cref="Double"/>.</returns>
        public static double GetStartFrequency(double centerFrequency, double frequencySpan)
        {
            // For example, a center of 1000 and a span of 200 give a start of 900.
            // GetStopFrequency gives 1100 for the same values.
            return centerFrequency - (frequencySpan / 2);
        }
        /// <summary>
        /// Method to return the <see cref="Spectrum.StopFrequency"/> given the specified <see cref="CenterFrequency"/> and <see cref="FrequencySpan"/>.
        /// </summary>
        /// <returns>Stop frequency as a <see cref="Double"/>.</returns>
        public static double GetStopFrequency(double centerFrequency, double frequencySpan)
        {
            return centerFrequency + (frequencySpan / 2);
        }

        //
        // Arithmetic operations.
        //
        ///<summary>
        /// Method to perform addition between a spectrum and a <see cref="Complex">Complex</see> scalar.
        /// </summary>
        public static Spectrum Add(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            // The result has the same axis as the input. Only the y values change.
            Spectrum retVal = new Spectrum(spectrum.Length, spectrum.StartFrequency, spectrum.StopFrequency, spectrum.m_mapType);
            for (int i = 0; i < spectrum.Length; ++i)
                retVal[i] = spectrum[i] + value;
            return retVal;
        }
        ///<summary>
        /// Addition operators.
        ///</summary>
        public static Spectrum Add(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            // The element-by-element methods need the same length, map type, start and stop.
            // Otherwise the indices would refer to different frequencies.
            if (!spectrum1.IsCompatible(spectrum2))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_SpectrumsNotCompatible"));
            }
            // The result takes spectrum1's axis. Compatibility guarantees that spectrum2's axis is
            // the same.
            Spectrum retVal = new Spectrum(spectrum1.Length, spectrum1.StartFrequency, spectrum1.StopFrequency, spectrum1.m_mapType);
            for (int i = 0; i < spectrum1.Length; ++i)
                retVal[i] = spectrum1[i] + spectrum2[i];
            return retVal;
        }
        ///<summary>
        /// Method for subtracting a <see cref="Complex">Complex</see> scalar from a spectrum.
        /// </summary>
        public static Spectrum Subtract(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            Spectrum retVal = new Spectrum(spectrum.Length, spectrum.StartFrequency, spectrum.StopFrequency, spectrum.m_mapType);
            for (int i = 0; i < spectrum.Length; ++i)
                retVal[i] = spectrum[i] - value;
            return retVal;

        }
        ///<summary>
        /// Subtraction operators.
        ///</summary>
        public static Spectrum Subtract(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            if (!spectrum1.IsCompatible(spectrum2))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_SpectrumsNotCompatible"));
            }
            Spectrum retVal = new Spectrum(spectrum1.Length, spectrum1.StartFrequency, spectrum1.StopFrequency, spectrum1.m_mapType);
            for (int i = 0; i < spectrum1.Length; ++i)
                retVal[i] = spectrum1[i] - spectrum2[i];
            return retVal;
        }
        ///<summary>
        /// Method for multiplying a spectrum by a <see cref="Complex">Complex</see> scalar.
        /// </summary>
        public static Spectrum Multiply(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            Spectrum retVal = new Spectrum(spectrum.Length, spectrum.StartFrequency, spectrum.StopFrequency, spectrum.m_mapType);
            for (int i = 0; i < spectrum.Length; ++i)
                retVal[i] = spectrum[i] * value;
            return retVal;
        }
        ///<summary>
        /// Multiplication operators.
        ///</summary>
        public static Spectrum Multiply(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            if (!spectrum1.IsCompatible(spectrum2))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_SpectrumsNotCompatible"));
            }
            Spectrum retVal = new Spectrum(spectrum1.Length, spectrum1.StartFrequency, spectrum1.StopFrequency, spectrum1.m_mapType);
            for (int i = 0; i < spectrum1.Length; ++i)
                retVal[i] = spectrum1[i] * spectrum2[i];
            return retVal;
        }
        ///<summary>
        /// Method for dividing a spectrum by a <see cref="Complex">Complex</see> scalar.
        /// </summary>
        public static Spectrum Divide(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            Spectrum retVal = new Spectrum(spectrum.Length, spectrum.StartFrequency, spectrum.StopFrequency, spectrum.m_mapType);
            for (int i = 0; i < spectrum.Length; ++i)
                retVal[i] = spectrum[i] / value;
            return retVal;
        }
        ///<summary>
        /// Division operators.
        ///</summary>
        public static Spectrum Divide(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            if (!spectrum1.IsCompatible(spectrum2))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_SpectrumsNotCompatible"));
            }
            Spectrum retVal = new Spectrum(spectrum1.Length, spectrum1.StartFrequency, spectrum1.StopFrequency, spectrum1.m_mapType);
            for (int i = 0; i < spectrum1.Length; ++i)
                retVal[i] = spectrum1[i] / spectrum2[i];
            return retVal;
        }
        ///<summary>
        /// Method for negating a spectrum.
        /// The spectrum itself is unchanged.  A new, negated, spectrum is returned.
        /// </summary>
        public static Spectrum Negate(Spectrum spectrum)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            Spectrum retVal = new Spectrum(spectrum.Length, spectrum.StartFrequency, spectrum.StopFrequency, spectrum.m_mapType);
            for (int i = 0; i < spectrum.Length; ++i)
                retVal[i] = -spectrum[i];
            return retVal;
        }

        ///<summary>
        /// Method for determining if two spectra are the same.
        /// </summary>
        /// <returns>
        /// Returns true if the two spectra objects are the same object or are completely equal.
        /// Returns false if the two objects are not the same.  Not the same means that either they are not the same spectrum object or
        /// their member data differs.
        /// </returns>
        public static bool Equals(Spectrum spectrum1, Spectrum spectrum2)
        {
            // Unlike operator ==, this static overload throws on a null argument instead of
            // returning false.
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            return spectrum1.Equals(spectrum2);
        }
        ///<summary>
        /// Method for concatenating two spectra.
        /// </summary>
        /// <remarks>
        /// Both spectra must have the same <see cref="FrequencyBetweenPoints"/> and MapType.  If they don't
        /// the method will throw an <see cref="ArgumentException"/>.
        /// </remarks>
        /// <returns>Returns a new spectrum object that is the concatenation of the two spectra.</returns>
        public static Spectrum Concat(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            // Only the spacing and the map type are checked. spectrum2's own start and stop
            // frequencies are ignored, and its data is placed directly after spectrum1's.
            if (spectrum1.FrequencyBetweenPoints != (spectrum2.FrequencyBetweenPoints))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_FrequencyBetweenPointsInvalid"));
            }
            if (spectrum1.m_mapType != spectrum2.m_mapType)
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_MapTypesNotMatching"));
            }
            // For example, spectrum1 from 0 to 10 Hz with 11 points (1 Hz spacing) plus 5 points
            // gives 16 points. The stop becomes 10 + 5 × 1 = 15, which keeps a 1 Hz spacing.
            int resultLen = spectrum1.Length + spectrum2.Length;
            Spectrum retSpectrum = new Spectrum(resultLen, spectrum1.StartFrequency,
                                                       spectrum1.StopFrequency + spectrum2.Length * spectrum1.FrequencyBetweenPoints, spectrum1.m_mapType);
            //
            // Now copy by value the data for the first spectrum
            //
            int i;
            for (i = 0; i < spectrum1.Length; ++i)
            {
                retSpectrum[i] = spectrum1[i];

            }
            //
            // And now copy the data for the second spectrum
            //
            for (i = spectrum1.Length; i < resultLen; ++i)
            {
                // The offset i - spectrum1.Length turns the result index back into spectrum2's
                // index, starting at 0.
                retSpectrum[i] = spectrum2[i - spectrum1.Length];
            }
            return retSpectrum;
        }
        ///<summary>
        /// Method for concatenating a spectrum to a <see cref="Complex">Complex</see> array.
        /// </summary>
        /// <returns>Returns a new spectrum object that is the concatenation of the spectrum and the array.</returns>
        public static Spectrum Concat(Spectrum spectrum, Complex[] array)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            if (array == null) throw new ArgumentNullException("array");
            // The array has no axis of its own, so its points are assumed to continue at
            // spectrum's spacing.
            int resultLen = spectrum.Length + array.Length;
            Spectrum retSpectrum = new Spectrum(resultLen, spectrum.StartFrequency,
                                                       spectrum.StopFrequency + array.Length * spectrum.FrequencyBetweenPoints, spectrum.m_mapType);
            //
            // Now copy by value the data for the first spectrum
            //
            int i;
            for (i = 0; i < spectrum.Length; ++i)
            {
                retSpectrum[i] = spectrum[i];

            }
            //
            // And now copy the data for the second spectrum
            //
            for (i = spectrum.Length; i < resultLen; ++i)
            {
                retSpectrum[i] = array[i - spectrum.Length];
            }
            return retSpectrum;
        }
        ///<summary>
        /// Method for adding a <see cref="Complex">Complex</see> scalar to a spectrum.
        /// </summary>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator +(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            return Spectrum.Add(spectrum, value);
        }
        ///<summary>
        /// Method for adding a spectrum to a <see cref="Complex">Complex</see> scalar.
        /// </summary>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator +(Complex value, Spectrum spectrum)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            return Spectrum.Add(spectrum, value);	//Addition is commutative
        }
        ///<summary>
        /// Method for adding two spectra.
        /// </summary>
        /// <exception cref="System.ArgumentException">Throws exception if the spectra are not compatible.</exception>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator +(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            return Spectrum.Add(spectrum1, spectrum2);
        }
        ///<summary>
        /// Method for subtracting a <see cref="Complex">Complex</see> scalar from a spectrum.
        /// </summary>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator -(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            return Spectrum.Subtract(spectrum, value);
        }
        ///<summary>
        /// Method for subtracting a spectrum from a spectrum.
        /// </summary>
        /// <exception cref="System.ArgumentException">Throws exception if the spectra are not compatible.</exception>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator -(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            return Spectrum.Subtract(spectrum1, spectrum2);
        }
        ///<summary>
        /// Method for multiplying a spectrum by a <see cref="Complex">Complex</see> scalar.
        /// </summary>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator *(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            return Spectrum.Multiply(spectrum, value);
        }
        ///<summary>
        /// Method for multiplying a <see cref="Complex">Complex</see> scalar by a spectrum.
        /// </summary>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator *(Complex value, Spectrum spectrum)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            return Spectrum.Multiply(spectrum, value);		//Multiplication is commutative
        }
        ///<summary>
        /// Method for multiplying two spectra.
        /// </summary>
        /// <exception cref="System.ArgumentException">Throws exception if the spectra are not compatible.</exception>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator *(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            return Spectrum.Multiply(spectrum1, spectrum2);
        }
        ///<summary>
        /// Method for dividing a spectrum by a <see cref="Complex">Complex</see> scalar.
        /// </summary>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator /(Spectrum spectrum, Complex value)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            return Spectrum.Divide(spectrum, value);
        }
        ///<summary>
        /// Method for dividing a spectrum by a spectrum.
        /// </summary>
        /// <exception cref="System.ArgumentException">Throws exception if the spectra are not compatible.</exception>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator /(Spectrum spectrum1, Spectrum spectrum2)
        {
            if (spectrum1 == null) throw new ArgumentNullException("spectrum1");
            if (spectrum2 == null) throw new ArgumentNullException("spectrum2");
            return Spectrum.Divide(spectrum1, spectrum2);
        }
        ///<summary>
        /// Unary minus method overload for negating a spectrum.
        /// </summary>
        /// <returns> Returns a new spectrum.</returns>
        public static Spectrum operator -(Spectrum spectrum)
        {
            if (spectrum == null) throw new ArgumentNullException("spectrum");
            return Spectrum.Negate(spectrum);
        }
        ///<summary>
        /// Method for determining if two spectra are the same.
        /// </summary>
        /// <returns>
        /// Returns true if the two spectra objects are the same object or are completely equal.
        /// Returns false if the two objects are not the same.  Not the same means that either they are not the same spectrum object or
        /// their member data differs.
        /// </returns>
        public static bool operator ==(Spectrum spectrum1, Spectrum spectrum2)
        {
            // ReferenceEquals is used instead of == so the check does not call this operator again
            // and recurse. Two nulls count as equal.
            if (Object.ReferenceEquals(spectrum1, spectrum2)) return true;
            else if (Object.ReferenceEquals(spectrum1, null) || Object.ReferenceEquals(spectrum2, null)) return false;
            else return (spectrum1.Equals(spectrum2));
        }
        ///<summary>
        /// Method for determining if two spectra are not the same.
        /// </summary>
        /// <returns>
        /// Returns false if the two spectra objects are the same object or are completely equal.
        /// Returns true if the two objects are not the same.  Not the same means that either they are not the same spectrum object or
        /// their member data differs.
        /// </returns>
        public static bool operator !=(Spectrum spectrum1, Spectrum spectrum2)
        {
            return !(spectrum1 == spectrum2);
        }
        ///<summary>
        /// Method for determining if two spectra are the same.
        /// </summary>
        /// <returns>
        /// Returns true if the two spectra objects are the same object or are completely equal.
        /// Returns false if the two objects are not the same.  Not the same means that either they are not the same spectrum object or
        /// their member data differs.
        /// </returns>
        public override bool Equals(Object obj)
        {
            Spectrum spectrum = obj as Spectrum;
            if (spectrum == null) return false;
            // Compatibility guarantees equal lengths, so indexing the other spectrum's data inside
            // the loop stays in range.
            if (!this.IsCompatible(spectrum))
            {
                return false;
            }
            for (int i = 0; i < m_yData.Length; ++i)
            {
                if (this.m_yData[i] != spectrum[i])
                {
                    return false;
                }
            }
            return true;
        }
        ///<summary>
        /// Method that computes and returns a hash code.  The hash code is used when
        /// instances of Spectrum are used in System.Collections.Hashtable collections.
        /// </summary>
        /// <returns>
        /// Returns a hash code. 
        /// </returns>
        public override int GetHashCode()
        {
            // Equal spectra share length, start and stop, so they always hash the same, as Equals
            // requires. The y data is not part of the hash.
            return m_yData.Length.GetHashCode() ^ m_startFrequency.GetHashCode() ^ m_stopFrequency.GetHashCode();
        }

    }
}
