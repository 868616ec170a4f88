namespace Agilent.TMFrameworkInternal
{
    using System;
    using System.Text;

    /// <summary>
    /// Holds the waveform data from a measurement channel.
    /// </summary>
    [Serializable]
    public sealed class Waveform : ICloneable
    {
        /// <summary>
        /// Initializes an instance of the class using the supplied
        /// waveform data.
        /// </summary>
        /// <param name="waveformData">The waveform data.</param>
        public Waveform(IWaveformData waveformData) :
            this(waveformData.YData,
            waveformData.StartTime,
            waveformData.TimeBetweenPoints)
        {
        }

        /// <summary>
        /// Initializes an instance of the class using the supplied parameters.
        /// </summary>
        /// <param name="yData">An array containing the y-axis value for each point
        /// in the waveform.</param>
        /// <param name="startTime">The time that the first point occurs.</param>
        /// <param name="timeBetweenPoints">The span of time between each point in the waveform.</param>
        /// <exception cref="ArgumentException"><paramref name="yData"/> is
        /// empty.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="yData"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="timeBetweenPoints"/>
        /// is negative.</exception>
        public Waveform(double[] yData, double startTime, double timeBetweenPoints)
        {
             // This check must run before Initialize, because reading yData.Length on a null array
             // would throw NullReferenceException instead.
             if (yData == null)
                throw new ArgumentNullException("yData");

            // Initialize fields for array of specified length.
            Initialize(yData.Length, startTime, timeBetweenPoints);

            // Copy data from specified array to internal array.
            Array.Copy(yData, m_yData, yData.Length);
        }

        /// <summary>
        /// Initializes an instance of the class which has the specified number
        /// of points in the waveform.
        /// </summary>
        /// <param name="length">The number of points in the waveform.</param>
        /// <param name="startTime">The time that the first point occurs.</param>
        /// <param name="timeBetweenPoints">The span of time between each point in the waveform.</param>
        /// <exception cref="ArgumentException"><paramref name="length"/>
        /// is zero.</exception>
        private Waveform(int length, double startTime, double timeBetweenPoints)
        {
            // Initialize fields for array of specified length.
            Initialize(length, startTime, timeBetweenPoints);
        }

        /// <summary>
        /// Initializes an instance of the class with an array of the specified
        /// length and the specified time values.
        /// </summary>
        /// <param name="length">The number of y-values to return.</param>
        /// <param name="startTime">The time that the first point occurs.</param>
        /// <param name="timeBetweenPoints">The span of time between each point in the waveform.</param>
        private void Initialize(int length, double startTime, double timeBetweenPoints)
        {
            // A zero length is rejected so that every waveform has at least one point.
            // GetMaxValue, GetMinValue, GetXData and StopTime all rely on this. The parameter is
            // reported as yData even when the private constructor is the caller.
            if (length == 0)
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_EmptyArrayNotAllowed"), "yData");
            }
            // A zero step is accepted. It places every point at StartTime.
            if (timeBetweenPoints < 0.0)
            {
                string message = ResMgr.GetString("ArgEx_ValueMustBePositive");
                throw new ArgumentOutOfRangeException("timeBetweenPoints", message);
            }      

            // The private constructor relies on this allocation. Its callers then fill the
            // zero-initialised points themselves.
            m_yData = new double[length];
            m_startTime = startTime;
            m_timeBetweenPoints = timeBetweenPoints;
        }

        /// <summary>
        /// Gets the number of points that are in the waveform.
        /// </summary>
        public int Length
        {
            get { return m_yData.Length; }
        }

        /// <summary>
        /// Gets the start time of the waveform.
        /// </summary>
        public double StartTime
        {
            get { return m_startTime; }
        }

        /// <summary>
        /// Gets the stop time of the waveform.
        /// </summary>
        public double StopTime
        {
            // StopTime is the time of the last point, not one step past it. For example, 4 points
            // starting at 1.0 with 0.5 between them give 1.0 + 3 * 0.5 = 2.5. A single-point
            // waveform has StopTime equal to StartTime.
            get { return ((m_yData.Length - 1) * m_timeBetweenPoints) + m_startTime; }
        }

        /// <summary>
        /// Gets the amount of time between points in the waveform.
        /// </summary>
        public double TimeBetweenPoints
        {
            get { return m_timeBetweenPoints; }
        }

        /// <summary>
        /// Gets the amount of time from the start of the waveform to the end of the
        /// waveform.
        /// </summary>
        public double TimeSpan
        {
            // This spans Length - 1 intervals. With the numbers above it is 1.5, and it is 0 for a
            // single point or a zero step.
            get { return StopTime - m_startTime; }
        }

        /// <summary>
        /// Gets the waveform's value at the specified index.
        /// </summary>
        public double this[int index]
        {
            get { return m_yData[index]; }
            set { m_yData[index] = value; }
        }

        #region ICloneable Implementation

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        object ICloneable.Clone()
        {
            // The explicit interface member forwards to the strongly typed Clone, so both routes
            // return the same kind of copy.
            return this.Clone();
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public Waveform Clone()
        {
            // This goes through the public constructor, which copies m_yData, so the clone and the
            // original never share point storage.
            return new Waveform(m_yData, m_startTime, m_timeBetweenPoints);
        }

        #endregion

        /// <summary>
        /// Compares two instances to see if they are compatible with each other.
        /// It returns <see langword="true"/> if every parameter is the same except the 
        /// y-axis value for each point.
        /// </summary>
        public bool IsCompatible(Waveform waveform)
        {
            // All three values are compared with exact double equality. A start time or step
            // produced by a different calculation can therefore fail this test even when it is
            // numerically close. The argument must not be null.
            if (Length != waveform.Length
                || StartTime != waveform.StartTime
                || TimeBetweenPoints != waveform.TimeBetweenPoints)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns all of the x-axis values corresponding to every point in the
        /// waveform.
        /// </summary>
        public double[] GetXData()
        {
            double[] xData = new double[this.Length];
            // The constructors reject a zero length, so index 0 always exists here.
            xData[0] = m_startTime;
            // Fill in the array.
            for (int i = 1; i < this.Length; i++)
            {
                // Each x-value is built by adding one step to the previous value, so rounding
                // error accumulates along the array. The last entry can differ in its low bits
                // from StopTime, which uses a single multiplication.
                xData[i] = xData[i - 1] + m_timeBetweenPoints;
            }
            return xData;
        }

        /// <summary>
        /// Returns all of the y-axis values in the waveform.
        /// </summary>
        public double[] GetYData()
        {
            // A copy is returned so that callers cannot change the internal data except through
            // the indexer.
            double[] yData = new double[m_yData.Length];
            Array.Copy(m_yData, yData, yData.Length);
            return yData;
        }

        /// <summary>
        /// Returns the maximum y-axis value of the waveform.
        /// </summary>
        public double GetMaxValue()
        {
            // The search is seeded with the first point, which always exists. If any point is NaN,
            // Math.Max yields NaN.
            double maximumValue = m_yData[0];
            for (int i = 0; i < this.Length; i++)
            {
                maximumValue = Math.Max(m_yData[i], maximumValue);
            }
            return maximumValue;
        }

        /// <summary>
        /// Returns the minimum y-axis value of the waveform.
        /// </summary>
        public double GetMinValue()
        {
            // The search is seeded with the first point, which always exists. If any point is NaN,
            // Math.Min yields NaN.
            double minimumValue = m_yData[0];
            for (int i = 0; i < this.Length; i++)
            {
                minimumValue = Math.Min(m_yData[i], minimumValue);
            }
            return minimumValue;
        }

        /// <summary>
        /// Returns a string which identifies the waveform.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < this.Length; i++)
            {
                // Points are listed in the form "y[0]=1, y[1]=2", and Convert.ToString uses the
                // current culture. The resource format receives the length, start time, step and
                // this point list, in that order.
                builder.AppendFormat("y[{0}]={1}",
                    i,
                    Convert.ToString(m_yData[i]));
                if (i != this.Length - 1)
                {
                    builder.Append(", ");
                }
            }

            string timeBetweenPointsStr = string.Format(EngineeringFormatter.Default, "{0:A4}sec", TimeBetweenPoints);
            string startTimeStr = string.Format(EngineeringFormatter.Default, "{0:A4}sec", StartTime);
            string yValueStr = builder.ToString();

            return string.Format(
                ResMgr.GetString("Waveform_ToString_Format"),
                Length, startTimeStr, timeBetweenPointsStr, yValueStr);
        }

        /// <summary>
        /// Returns the span of time between waveform points from the specified waveform information.
        /// </summary>
        /// <param name="length">The number of points in the waveform.</param>
        /// <param name="startTime">The time that the first point occurs.</param>
        /// <param name="stopTime">The time that the last point occurs.</param>
        /// <exception cref="ArgumentException"><paramref name="startTime"/> time
        /// is greater than <paramref name="stopTime"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="length"/> is one.</exception>
        public static double GetTimeBetweenPoints(int length, double startTime, double stopTime)
        {
            // Equal start and stop times are allowed and give a step of 0.
            if (startTime > stopTime)
                throw new ArgumentException(ResMgr.GetString("ArgEx_TimeSpanNegative"));

            // At least two points are needed, because the span is divided by length - 1. A length
            // of 1 would divide by zero.
            if (!(length > 1))
                throw new ArgumentException(ResMgr.GetString("ArgEx_NumberOfPoints"), "length");

            // For example, 5 points from 0 to 2 give 2 / 4 = 0.5 between points.
            return (stopTime - startTime) / (length - 1);
        }

        /// <summary>
        /// Adds a value to every point in a specified waveform, and 
        /// returns the resulting waveform.
        /// </summary>
        public static Waveform Add(Waveform waveform, double value)
        {
            if (waveform == null)
                throw new ArgumentNullException("waveform");

            int length = waveform.Length;
            // The result takes its length and time values from the source, and its points are
            // filled in one by one. The source waveform is never modified.
            Waveform newWaveform = new Waveform(
                length, waveform.StartTime, waveform.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                newWaveform[i] = waveform[i] + value;
            }

            return newWaveform;
        }

        /// <summary>
        /// Adds two waveforms together on a point by point basis and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform Add(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            // Compatibility guarantees that both inputs have the same length and time axis, so the
            // indexes line up and the result can reuse waveform1's timing.
            if (!waveform1.IsCompatible(waveform2))
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));

            int length = waveform1.Length;
            Waveform newWaveform = new Waveform(
                length, waveform1.StartTime, waveform1.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                newWaveform[i] = waveform1[i] + waveform2[i];
            }

            return newWaveform;
        }

        /// <summary>
        /// Subtracts a value from every point in a specified waveform and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform Subtract(Waveform waveform, double value)
        {
            if (waveform == null)
                throw new ArgumentNullException("waveform");

            int length = waveform.Length;
            Waveform newWaveform = new Waveform(
                length, waveform.StartTime, waveform.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                newWaveform[i] = waveform[i] - value;
            }

            return newWaveform;
        }

        /// <summary>
        /// Subtract two waveforms on a point by point basis, and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform Subtract(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            if (!waveform1.IsCompatible(waveform2))
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));

            int length = waveform1.Length;
            Waveform newWaveform = new Waveform(
                length, waveform1.StartTime, waveform1.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                newWaveform[i] = waveform1[i] - waveform2[i];
            }

            return newWaveform;
        }

        /// <summary>
        /// Multiply every point in a specified waveform by a value and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform Multiply(Waveform waveform, double value)
        {
            if (waveform == null)
                throw new ArgumentNullException("waveform");

            int length = waveform.Length;
            Waveform newWaveform = new Waveform(
                length, waveform.StartTime, waveform.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                newWaveform[i] = waveform[i] * value;
            }

            return newWaveform;
        }

        /// <summary>
        /// Multiply two waveforms by each other on a point by point basis, and 
        /// returns the resulting waveform.
        /// </summary>
        public static Waveform Multiply(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            if (!waveform1.IsCompatible(waveform2))
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));

            int length = waveform1.Length;
            Waveform newWaveform = new Waveform(
                length, waveform1.StartTime, waveform1.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                newWaveform[i] = waveform1[i] * waveform2[i];
            }

            return newWaveform;
        }

        /// <summary>
        /// Divides every point in a specified waveform by a value and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform Divide(Waveform waveform, double value)
        {
            if (waveform == null)
                throw new ArgumentNullException("waveform");

            int length = waveform.Length;
            Waveform newWaveform = new Waveform(
                length, waveform.StartTime, waveform.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                // This is double division, so dividing by zero gives Infinity or NaN rather than
                // throwing.
                newWaveform[i] = waveform[i] / value;
            }

            return newWaveform;
        }

        /// <summary>
        /// Divides two waveforms by each other on a point by point basis,
        /// and returns the resulting waveform.
        /// </summary>
        public static Waveform Divide(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            if (!waveform1.IsCompatible(waveform2))
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));

            int length = waveform1.Length;
            Waveform newWaveform = new Waveform(
                length, waveform1.StartTime, waveform1.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                // Zero points in waveform2 give Infinity or NaN in the result rather than an
                // exception.
                newWaveform[i] = waveform1[i] / waveform2[i];
            }

            return newWaveform;
        }

        /// <summary>
        /// Negates a waveform on a point by point basis and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform Negate(Waveform waveform)
        {
            if (waveform == null)
                throw new ArgumentNullException("waveform");

            int length = waveform.Length;
            Waveform newWaveform = new Waveform(
                length, waveform.StartTime, waveform.TimeBetweenPoints);

            for (int i = 0; i < length; i++)
            {
                newWaveform[i] = -waveform[i];
            }

            return newWaveform;
        }

        /// <summary>
        /// Determines whether the specified waveform is the same as this
        /// waveform.
        /// </summary>
        public static bool Equals(Waveform waveform1, Waveform waveform2)
        {
            // Unlike ==, this static method throws on null arguments.
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");

            return waveform1.Equals(waveform2);
        }

        /// <summary>
        /// Concatenates two waveforms with matching time between points values and
        /// returns the resulting waveform.
        /// </summary>
        /// <exception cref="ArgumentException"><paramref name="waveform1"/>and
        /// <paramref name="waveform2"/> don't have the same <see cref="TimeBetweenPoints"/>
        /// value.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="waveform1"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="waveform2"/> is null.</exception>
        public static Waveform Concat(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            // Only the step has to match. waveform2's StartTime is ignored, and its points are
            // placed on the grid that continues right after waveform1's last point.
            if (waveform1.TimeBetweenPoints != waveform2.TimeBetweenPoints)
                throw new ArgumentException(ResMgr.GetString("ArgEx_TimeBetweenPointsInvalid"));

            // For example, 3 points starting at 0 with a step of 1, followed by 5 more points,
            // give 8 points at times 0 through 7.
            int length = waveform1.Length + waveform2.Length;
            Waveform newWaveform = new Waveform(
                length, waveform1.StartTime, waveform1.TimeBetweenPoints);

            for (int i = 0; i < waveform1.Length; i++)
            {
                newWaveform[i] = waveform1[i];
            }

            for (int i = waveform1.Length; i < length; i++)
            {
                newWaveform[i] = waveform2[i - waveform1.Length];
            }

            return newWaveform;
        }

        /// <summary>
        /// Concatenates a waveform and a sequence of numbers with matching time 
        /// between points values and returns the resulting waveform.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="waveform"/>is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="array"/>is null.</exception>
        public static Waveform Concat(Waveform waveform, double[] array)
        {
            if (waveform == null)
                throw new ArgumentNullException("waveform");
            if (array == null)
                throw new ArgumentNullException("array");

            // An empty array is allowed. It yields a copy of the waveform, since the length is
            // still at least one.
            int length = waveform.Length + array.Length;
            Waveform newWaveform = new Waveform(
                length, waveform.StartTime, waveform.TimeBetweenPoints);

            for (int i = 0; i < waveform.Length; i++)
            {
                newWaveform[i] = waveform[i];
            }

            for (int i = waveform.Length; i < length; i++)
            {
                newWaveform[i] = array[i - waveform.Length];
            }

            return newWaveform;
        }

        // Operators

        /// <summary>
        /// Adds a value to every point in a specified waveform, and 
        /// returns the resulting waveform.
        /// </summary>
        public static Waveform operator +(Waveform waveform, double value)
        {
            return Waveform.Add(waveform, value);
        }

        /// <summary>
        /// Adds a value to every point in a specified waveform, and 
        /// returns the resulting waveform.
        /// </summary>
        public static Waveform operator +(double value, Waveform waveform)
        {
            // Addition is commutative, so the operand order is simply swapped.
            return Waveform.Add(waveform, value);
        }

        /// <summary>
        /// Adds two waveforms together on a point by point basis and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform operator +(Waveform waveform1, Waveform waveform2)
        {
            return Waveform.Add(waveform1, waveform2);
        }

        /// <summary>
        /// Subtracts a value from every point in a specified waveform and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform operator -(Waveform waveform, double value)
        {
            return Waveform.Subtract(waveform, value);
        }

        /// <summary>
        /// Subtract two waveforms on a point by point basis, and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform operator -(Waveform waveform1, Waveform waveform2)
        {
            return Waveform.Subtract(waveform1, waveform2);
        }

        /// <summary>
        /// Multiply every point in a specified waveform by a value and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform operator *(Waveform waveform, double value)
        {
            return Waveform.Multiply(waveform, value);
        }

        /// <summary>
        /// Multiply every point in a specified waveform by a value and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform operator *(double value, Waveform waveform)
        {
            // Multiplication is commutative, so the operand order is simply swapped.
            return Waveform.Multiply(waveform, value);
        }

        /// <summary>
        /// Multiply two waveforms by each other on a point by point basis, and 
        /// returns the resulting waveform.
        /// </summary>
        public static Waveform operator *(Waveform waveform1, Waveform waveform2)
        {
            return Waveform.Multiply(waveform1, waveform2);
        }

        /// <summary>
        /// Divides every point in a specified waveform by a value and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform operator /(Waveform waveform, double value)
        {
            return Waveform.Divide(waveform, value);
        }

        /// <summary>
        /// Divides two waveforms by each other on a point by point basis,
        /// and returns the resulting waveform.
        /// </summary>
        public static Waveform operator /(Waveform waveform1, Waveform waveform2)
        {
            return Waveform.Divide(waveform1, waveform2);
        }

        /// <summary>
        /// Negates a waveform on a point by point basis and returns
        /// the resulting waveform.
        /// </summary>
        public static Waveform operator -(Waveform waveform)
        {
            return Waveform.Negate(waveform);
        }

        /// <summary>
        /// Determines whether the specified waveform is the same as this
        /// waveform.
        /// </summary>
        public static bool operator ==(Waveform waveform1, Waveform waveform2)
        {
            // ReferenceEquals is used instead of == so that this operator does not call itself.
            // Two null references compare as equal.
            if (object.ReferenceEquals(waveform1, waveform2))
            {
                return true;
            }
            // If exactly one side is null, the result is false rather than an exception. The
            // static Equals method, by contrast, throws on null.
            if (object.ReferenceEquals(waveform1, null)
                || object.ReferenceEquals(waveform2, null))
            {
                return false;
            }
            return waveform1.Equals(waveform2);
        }

        /// <summary>
        /// Determines whether the specified waveform is the not the same as this
        /// waveform.
        /// </summary>
        public static bool operator !=(Waveform waveform1, Waveform waveform2)
        {
            return !(waveform1 == waveform2);
        }

        /// <summary>
        /// Determines whether the specified waveform is greater than the specified
        /// waveform.
        /// </summary>
        public static bool operator >(Waveform waveform1, Waveform waveform2)
        {
            // These null tests go through the overloaded ==, which uses ReferenceEquals and so
            // does not recurse.
            if (waveform1 == null || waveform2 == null)
            {
                throw new ArgumentNullException("waveform");
            }
            if (!waveform1.IsCompatible(waveform2))
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));
            }

            // Each comparison operator holds only if the relation is true at every point, so the
            // operators are not complements of each other. For example, with {1, 3} against {2,
            // 2}, none of >, <, >= or <= is true.
            for (int i = 0; i < waveform1.Length; i++)
            {
                if (waveform1[i] <= waveform2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified waveform is less than the specified
        /// waveform.
        /// </summary>
        public static bool operator <(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            if (!waveform1.IsCompatible(waveform2))
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));

            for (int i = 0; i < waveform1.Length; i++)
            {
                if (waveform1[i] >= waveform2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified waveform is greater than or equal
        /// to the specified waveform.
        /// </summary>
        public static bool operator >=(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            if (!waveform1.IsCompatible(waveform2))
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));

            for (int i = 0; i < waveform1.Length; i++)
            {
                if (waveform1[i] < waveform2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified waveform is less than or equal
        /// to the specified waveform.
        /// </summary>
        public static bool operator <=(Waveform waveform1, Waveform waveform2)
        {
            if (waveform1 == null)
                throw new ArgumentNullException("waveform1");
            if (waveform2 == null)
                throw new ArgumentNullException("waveform2");
            if (!waveform1.IsCompatible(waveform2))
                throw new ArgumentException(ResMgr.GetString("ArgEx_WaveformsNotCompatible"));

            for (int i = 0; i < waveform1.Length; i++)
            {
                if (waveform1[i] > waveform2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified waveform is the same as this
        /// waveform.
        /// </summary>
        public override bool Equals(object obj)
        {
            Waveform waveform = obj as Waveform;
            // The cast to object makes this a reference check and avoids the overloaded ==
            // operator.
            if ((object)waveform == null)
            {
                return false;
            }
            if (!this.IsCompatible(waveform))
            {
                return false;
            }
            for (int i = 0; i < m_yData.Length; i++)
            {
                // This is an exact double comparison. Because NaN never equals NaN, a waveform
                // holding NaN is not Equals to its own clone, although == still returns true for
                // the same reference.
                if (m_yData[i] != waveform[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the HashCode for a particular waveform.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses only the length and the time values, so changing points through the
            // indexer leaves it stable. Waveforms that are Equals are also compatible, so they
            // always hash alike.
            return m_yData.Length.GetHashCode() ^ m_startTime.GetHashCode() ^ m_timeBetweenPoints.GetHashCode();
        }

        private double[] m_yData;
        private double m_startTime;
        private double m_timeBetweenPoints;
    }
}
