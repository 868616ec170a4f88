using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

namespace Agilent.TMFrameworkInternal
{
	/// <summary>
	/// A class used to control timing tasks such as delays.
	/// The class uses P/Invoke Win32 timer commands.
	/// <br><b>For precision timing, the class is most optimal when the methods are called by background worker threads.</b></br>
	/// </summary>
	/// <threadsafety class="STATIC" instance="False" />
	public sealed class Timing
	{
		/// <summary>
		/// Private no-args constructor to avoid instantiating the class since it only has static methods.
		/// </summary>
		private Timing(){}
		/// <summary>
		/// QueryPerformanceFrequency returns 0 when no high-resolution counter exists. In that case
		/// s_freq stays 0, and every member that needs it checks for 0.
		/// </summary>
		static Timing()
		{
			lock (typeof(Timing))
			{
				//Check for an High Resolution counter (this is a 64 Bit Counter)
				if (QueryPerformanceFrequency(out s_freq) == 0)
				{
					s_hiresCounterSupported = false;
				}
				else
				{
					s_hiresCounterSupported = true;
				}
			}
		}
		/// <summary>
		/// Method to determine if the High Resolution Counter is supported.
		/// </summary>
		/// <value>
		/// <b>true</b> if the counter is supported. <b>false</b>, if it is not.
		/// </value>
		public static bool HiResCounterSupported
		{
			get
			{
				return s_hiresCounterSupported;
			}
		}
		/// <summary>
		/// Method to determine the high resolution counter's duration in seconds.
		/// </summary>
		/// <value>
		/// Returns the number as a double that represents the high resolution counter's 'tick' (duration, 'length') in seconds.
		/// </value>
		/// <exception cref="NotSupportedException" />
		public static double CounterResolution
		{
			get 
			{
				if (s_freq == 0) throw new NotSupportedException(ResMgr.GetString("TmgUtil_HiResNotSupported"));
				// For example, a 10,000,000 Hz counter gives a 1e-7 s (100 ns) tick.
				return 1.0D / s_freq;
			}
		}
		/// <summary>
		/// Method to determine the high resolution counter's frequency (ticks per second).
		/// </summary>
		/// <value>
		/// Returns the number as a long that represents the high resolution counter's 'tick' count per second.
		/// </value>
		/// <exception cref="NotSupportedException" />
		public static long CounterFrequency
		{
			get 
			{
				if (s_freq == 0) throw new NotSupportedException(ResMgr.GetString("TmgUtil_HiResNotSupported"));
				return s_freq;
			}
		}
		/// <summary>
		/// Method to determine the current high resolution counter value.
		/// </summary>
		/// <value>
		/// Returns the number as a long that represents the current high resolution counter's value.
		/// </value>
		/// <exception cref="NotSupportedException" />
		public static long CounterValue
		{
			get 
			{
				long count;
				if (QueryPerformanceCounter(out count) == 0)
				{
					throw new NotSupportedException(ResMgr.GetString("TmgUtil_HiResNotSupported"));
				}
				return count;
			}
		}
		/// <summary>
		/// Method to take two high resolution counters and calculate the duration between them.
		/// </summary>
		/// <param name="startCounterValue">
		/// The first ('start') value obtained from the <see cref="CounterValue">CounterValue</see> property.
		/// </param>
		/// <param name="stopCounterValue">
		/// The second ('stop') value obtained from the <see cref="CounterValue">CounterValue</see> property.
		/// </param>
		/// <returns>
		/// Returns the time in seconds between the operations.
		/// </returns>
		/// <exception cref="NotSupportedException" />
		/// <exception cref="ArgumentOutOfRangeException" />
		public static double CalculateElapsedSeconds(long startCounterValue, long stopCounterValue)
		{
			if (s_freq == 0) throw new NotSupportedException(ResMgr.GetString("TmgUtil_HiResNotSupported"));
			if (stopCounterValue < startCounterValue)
			{
				throw new ArgumentOutOfRangeException(ResMgr.GetString("TmgUtil_StopCountLessThanStartCount"));
			}
			// Multiplying by 1.0D forces floating-point division, so fractions of a second
			// survive. For example, 3,000,000 ticks at 10 MHz gives 0.3 s.
			return ((stopCounterValue - startCounterValue) * 1.0D) / s_freq;
		}
		/// <summary>
		/// Delay in the specified microsecond range.  Precise delays are obtained by using QueryPerformanceCounter()
		/// to read the high resolution counter.
		/// <br><b>This method is CPU intensive.</b></br>
		/// </summary>
		/// <param name="microsecondsToDelay">The integer value in microseconds we wish to delay.</param>
		/// <exception cref="NotSupportedException">Thrown when a high resolution counter is not supported.</exception>
		/// <exception cref="ArgumentOutOfRangeException">If the <i>microsecondsToDelay</i> is negative.</exception>
		public static void Delay(long microsecondsToDelay)
		{
			if (s_freq == 0)
			{
				throw new NotSupportedException(ResMgr.GetString("TmgUtil_HiResNotSupported"));
			}
			if(microsecondsToDelay < 0)
			{
				throw new ArgumentOutOfRangeException(ResMgr.GetString("TmgUtil_MicroSecsLessThanZero"));
			}
			long startCount = Timing.CounterValue;
			// The target count is fixed before any sleep, so time spent sleeping counts toward the
			// delay. For example, 500 µs at 10 MHz is 5000 ticks.
			long stopCount = startCount + (long)(microsecondsToDelay * 1.0e-6 * s_freq);
			// Only the part beyond 100 ms is slept, and the rest is busy-waited for precision. For
			// example, 250000 µs sleeps 150 ms, then spins for the remaining time until the
			// counter reaches stopCount.
			if (microsecondsToDelay > s_uSecsSleepThreshold)
			{
				int msecs = (int)((microsecondsToDelay-s_uSecsSleepThreshold)/1000.0);
				Thread.Sleep((msecs));	//Sleep for the msec value.
			}
			while(Timing.CounterValue < stopCount);
		}
        [SuppressUnmanagedCodeSecurity]
        [DllImport("kernel32.dll")]
        static extern int QueryPerformanceFrequency(out long count);
        [SuppressUnmanagedCodeSecurity]
        [DllImport("kernel32.dll")]
        static extern int QueryPerformanceCounter(out long count);
		//private Fields
        private const int s_uSecsSleepThreshold = 100000;
        /// <summary>
        /// s_freq stays 0 when the counter is unsupported. Members test for that instead of reading
        /// s_hiresCounterSupported.
        /// </summary>
        private static long s_freq;						//Counter frequency
        private static bool s_hiresCounterSupported;		//Is the counter supported.
	}
}
