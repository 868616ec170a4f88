using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;

namespace Agilent.TMFrameworkInternal
{
	/// <summary>
	/// Generates a waveform of a user-specified FunctionType and returns a <see cref="Waveform"/>.
	/// </summary>
	/// <threadsafety static="true" instance="False"/>
	[ToolboxBitmap(typeof(FunctionWaveformGenerator))]
	public sealed class FunctionWaveformGenerator : Component
	{
		/// <summary>
		/// Creates a FunctionWaveformGenerator with default propert values.
		/// </summary>
		public FunctionWaveformGenerator()
		{
			// Fields are set directly, bypassing the Frequency and NumberOfPoints checks. These
			// defaults pass both checks and also pass the aliasing test: 1024 points over 0.02 s
			// is 51200 points per second, well above 2 × 400 Hz.
			m_functionType = FunctionType.Sine;
			m_frequency = 400;
			m_phase = default(double);
			m_amplitude = 1.0;
			m_dcOffset = default(double);
			m_numberOfPoints = 1024;
			m_startTime = default(double);
			m_stopTime = 0.02;
		}
		/// <summary>
		/// Creates a FunctionWaveformGenerator with specified propert values.
		/// </summary>
		public FunctionWaveformGenerator(FunctionType functionType, double frequency, double phase, 
			double amplitude, double dcOffset, int numberOfPoints, double startTime, double stopTime)
		{
			// Going through the setters means an invalid frequency or point count throws here.
			// Start and stop are not checked against each other until TimeBetweenPoints is read.
			this.FunctionType	= functionType;
			this.Frequency		= frequency;
			this.Phase			= phase;
			this.Amplitude		= amplitude;
			this.DCOffset		= dcOffset;
			this.NumberOfPoints	= numberOfPoints;
			// The StartTime setter does no validation, so writing the field directly behaves the
			// same as using the property.
			m_startTime			= startTime;
			this.StopTime		= stopTime;
		}
		/// <summary>
		/// Gets/sets the start time (in seconds) with default 0 seconds.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The start time of the waveform in seconds. The default is 0 seconds.")]
		public double StartTime
		{
			get {return m_startTime;}
			set {this.m_startTime = value;}
		}
		/// <summary>
		/// Gets/sets the stop time (in seconds) with default 0.02 seconds.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The stop time of the waveform in seconds. The default is 0.02 seconds.")]
		public double StopTime
		{
			get {return m_stopTime;}
			set {this.m_stopTime = value;}
		}
		/// <summary>
		/// Gets/sets the frequency (in Hz) with default 400 Hz.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The frequency of the waveform in hertz. The default is 400 hertz.")]
		public double Frequency
		{
			get {return m_frequency;}
			set 
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("value", ResMgr.GetString("ArgEx_FrequencyInvalid"));
				}
				m_frequency = value;
			}
		}
		/// <summary>
		/// Gets/sets the DC offset with default 0.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The offset of the waveform. The default is 0.")]
		public double DCOffset
		{
			get {return m_dcOffset;}
			set {this.m_dcOffset = value;}
		}
		/// <summary>
		/// Gets/sets the amplitude of the waveform with default 1.0.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The amplitude of the waveform. The default is 1.")]
		public double Amplitude
		{
			get {return m_amplitude;}
			set {this.m_amplitude = value;}
		}
		/// <summary>
		/// Gets/sets the number of points with default 1024.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The number of data points in the waveform.  Valid values are 1 to 1E6.  The default is 1024.")]
		public int NumberOfPoints
		{
			get {return m_numberOfPoints;}
			set 
			{
				if (value < 1 || value > 1E6)
				{
					throw new ArgumentOutOfRangeException("value", ResMgr.GetString("ArgEx_NumberOfPointsInvalid"));
				}
				this.m_numberOfPoints = value;
			}
		}
		/// <summary>
		/// Gets/sets the phase (in radians) with default 0.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The phase of the waveform in radians.")]
		public double Phase
		{
			get {return m_phase;}
			set {this.m_phase = value;}
		}
		/// <summary>
		/// Gets/sets the function type with default <see cref="Agilent.TMFrameworkInternal.FunctionType.Sine"/>.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("The type of waveform.  Sine, Cosine, Square, Triangle, PositiveRamp, or NegativeRamp.")]
		public FunctionType FunctionType
		{
			get {return m_functionType;}
			set {this.m_functionType = value;}
		}
		/// <summary>
		/// Gets the computed time between points. The return value is in seconds.
		/// </summary>
        [System.ComponentModel.Browsable(false)]
		public double TimeBetweenPoints
		{
			get 
			{
				//
				// Verify legal parameter combination
				// otherwise exception will generate
				//	
				if (m_stopTime <= m_startTime)
				{
					throw new InvalidOperationException(ResMgr.GetString("ArgEx_TimeSpanNegative"));
				}
				Debug.Assert(m_numberOfPoints >= 1, "Illegal Values: Number of Points < 1");


				//
				// Enable this test only if you do not want aliasing to
				// occur.
				//

				if (this.ExceptionOnAliasing == true)
				{
					// Points per second is taken as N / span, not (N - 1) / span. With 1024 points
					// over 0.02 s that is 51200, which must be at least twice the frequency.
					if (this.NumberOfPoints / (this.StopTime - this.StartTime) < 2.0 * this.Frequency)
					{
						throw new InvalidOperationException(ResMgr.GetString("ArgEx_Aliasing"));
					}
				}

				if (m_numberOfPoints > 1)
				{
					// Dividing by N - 1 puts the last point exactly on the stop time. For example,
					// 1024 points over 0.02 s gives 0.02 / 1023 ≈ 19.55 µs.
					return (m_stopTime - m_startTime) / (m_numberOfPoints - 1);
				}
				else
				{
                    // A single point has no spacing, so it sits at the start time with a spacing
                    // of 0.
                    return 0.0; 
				}
			}
		}
		/// <summary>
		/// Gets/sets whether or not an exception is thrown when there is the potential for aliasing.
		/// This is defaulted to true.
		/// </summary>
		[System.ComponentModel.Category("Waveform"), Description("Enables an exception to be thrown on a combination of parameters which will cause Aliasing."), DefaultValue(true), Browsable(true)]
		public bool ExceptionOnAliasing
		{
			get {return m_exceptionOnAliasing;}
			set {this.m_exceptionOnAliasing = value;}
		}

		/// <summary>
		/// Method to generate the waveform of the <see cref="FunctionType">function type</see> indicated with the characteristics indicated by the properties
		/// <see cref="FunctionWaveformGenerator.Amplitude">Amplitude</see>,
		/// <see cref="FunctionWaveformGenerator.DCOffset">DCOffset</see>,
		/// <see cref="FunctionWaveformGenerator.Frequency">Frequency</see>,
		/// <see cref="FunctionWaveformGenerator.NumberOfPoints">NumberOfPoints</see>,
		/// <see cref="FunctionWaveformGenerator.Phase">Phase</see>,
		/// <see cref="FunctionWaveformGenerator.StartTime">StartTime</see>, and
		/// <see cref="FunctionWaveformGenerator.StopTime">StopTime</see>,
		/// </summary>
		/// <returns>A new <see cref="Waveform" />.</returns>
		public Waveform GenerateWaveform()
		{
			double[] yData = this.GenerateYData();

			// TimeBetweenPoints is read again here. It already passed inside GenerateYData, so it
			// will not throw at this point.
			return new Waveform(yData, m_startTime, this.TimeBetweenPoints);
		}

		/// <summary>
		/// Method to generate the x axis waveform.
		/// </summary>
		/// <returns>An Array of type double(x axis data) using the given property values for calculating the x axis data.</returns>
		/// <exception cref="InvalidOperationException" />
		public double[] GenerateXData()
		{
			// The x values share the spacing and checks of TimeBetweenPoints, so this can throw
			// InvalidOperationException just as GenerateYData can.
			double step = TimeBetweenPoints;
			double[] xData = new double[m_numberOfPoints];
			//Generate the x axis
			for (int i = 0; i < m_numberOfPoints; i++)
				xData[i] = m_startTime + i * step;
			return xData;
		}
		/// <summary>
		/// Method to generate the y axis waveform.
		/// </summary>
		/// <returns>An Array of type double(y axis data) using the given property values.</returns>
		/// <exception cref="InvalidOperationException" />
		public double[] GenerateYData()
		{
			const double pi = Math.PI;
			const double twoPi = 2 * pi;

			//Generate y axis using specified FunctionType
			double[] yData = new Double[m_numberOfPoints];
			
			double s;
			double u;
			double step = TimeBetweenPoints;
			double phase = m_phase;
			// A FunctionType value outside the listed cases falls to default and returns an array
			// of zeros.
			switch (m_functionType)
			{
				case FunctionType.Sine:
					for (int i = 0; i < m_numberOfPoints; i++)
					{
						s = m_startTime + i * step;
						// The C# % keeps the sign of the dividend, so u can be negative here. Sin
						// and Cos handle negative angles, so no wrap is needed for them.
						u = (twoPi * m_frequency * s + m_phase) % twoPi;	//This is the time wrapped into one cycle - with phase 

						yData[i] = m_amplitude * Math.Sin(u) + m_dcOffset;
					}
					break;
				case FunctionType.Cosine:
					for (int i = 0; i < m_numberOfPoints; i++)
					{
						s = m_startTime + i * step;
						u = (twoPi * m_frequency * s + m_phase) % twoPi;	//This is the time wrapped into one cycle - with phase 

						yData[i] = m_amplitude * Math.Cos(u) + m_dcOffset;
					}
					break;
				case FunctionType.Square:
					while (phase < 0) phase += twoPi;
					for (int i = 0; i < m_numberOfPoints; i++)
					{
						s = m_startTime + i * step;
						u = (twoPi * m_frequency * s + phase) % twoPi;	//This is the time wrapped into one cycle - with phase 

						// An angle where sine is exactly 0 counts as high, so the first point at u
						// = 0 is +amplitude.
						yData[i] = m_amplitude * (Math.Sin(u) >= 0 ? 1 : -1.0) + m_dcOffset;
					}
					break;
				case FunctionType.Triangle:
					const double quarterCycle = pi / 2;
					const double threeQuarterCycle = 3 * pi / 2;
					while (phase < 0) phase += twoPi;
					for (int i = 0; i < m_numberOfPoints; i++)
					{
						s = m_startTime + i * step;
						u = (twoPi * m_frequency * s + phase) % twoPi;	//This is the time wrapped into one cycle - with phase 

						// This wrap is still needed after the phase is normalised, because a
						// negative start time makes s, and therefore u, negative.
						if (u < 0) u += twoPi;	//Wrap negative angles into the range 0 to 2*pi.

						// Slope 4 / 2π = 2/π per radian. The wave rises from 0 to 1 over [0, π/2),
						// falls from 1 to -1 up to 3π/2, then rises from -1 back to 0. At u = π/2
						// the value is 1.
						if (u < quarterCycle)
							yData[i] = m_amplitude * ((4 / twoPi) * u) + m_dcOffset;
						else if (u > threeQuarterCycle)
							yData[i] = m_amplitude * (-4 + (4 / twoPi) * u) + m_dcOffset;
						else
							yData[i] = m_amplitude * (2 - (4 / twoPi) * u) + m_dcOffset;
					}
					break;
				case FunctionType.PositiveRamp:
					while (phase < 0) phase += twoPi;
					for (int i = 0; i < m_numberOfPoints; i++)
					{
						s = m_startTime + i * step;
						// Adding π makes the ramp pass through 0 at s = 0 with zero phase, because
						// u = π gives (π/π) - 1 = 0.
						u = (twoPi * m_frequency * s + phase + pi) % twoPi;	//This is the time wrapped into one cycle - with phase 

						if (u < 0) u += twoPi;	//Wrap negative angles into the range 0 to 2*pi.

						// u in [0, 2π) maps to [-1, 1). The value rises, then drops back to -1
						// when u wraps.
						yData[i] = m_amplitude * ((u / pi) - 1) + m_dcOffset;
					}
					break;
				case FunctionType.NegativeRamp:
					 while (phase < 0) phase += twoPi;
					for (int i = 0; i < m_numberOfPoints; i++)
					{
						s = m_startTime + i * step;
						u = (twoPi * m_frequency * s + phase + pi) % twoPi;	//This is the time wrapped into one cycle - with phase 

						if (u < 0) u += twoPi;	//Wrap negative angles into the range 0 to 2*pi.

						// This simplifies to 1 - u/π. It falls from 1 toward -1, and at u = π (s =
						// 0, zero phase) the value is 0.
						yData[i] = m_amplitude * (2 - (u / pi) - 1) + m_dcOffset;
					}
					break;
				default:
					break;
			}
			return yData;
		}
		//Fields
		int				m_numberOfPoints	= default(int);
		double			m_frequency			= default(double);
		double			m_amplitude			= default(double);
		double			m_dcOffset			= default(double);	//Also known as offset
		double			m_phase				= default(double);
		double			m_startTime			= default(double);
		double			m_stopTime			= default(double);
		FunctionType	m_functionType		= default(FunctionType);
		/// <summary>
		/// This default of true matches the DefaultValue(true) attribute on ExceptionOnAliasing, so
		/// the designer treats true as the unchanged state.
		/// </summary>
		bool			m_exceptionOnAliasing = true;
	}
}
