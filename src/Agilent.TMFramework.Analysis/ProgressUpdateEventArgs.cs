using System;

namespace Agilent.TMFrameworkInternal
{
    /// <summary>
    /// This class contains two things, a text string to convey progress status on
    /// an operation in realtime and an integer percentage progress for the GUI
    /// to use to display percentage complete status such as a progress bar.
    /// </summary>
    public class ProgressUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">text string to describe current status</param>
        /// <param name="percentComplete">percentage of current activity, truncated to an integer</param>
        public ProgressUpdateEventArgs(string message, float percentComplete)
            : this(message, (int)percentComplete)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">text string to describe current status</param>
        /// <param name="percentComplete">percentage of current activity</param>
        public ProgressUpdateEventArgs(string message, int percentComplete)
        {
            // A null message is kept as given, so Message may return null.
            m_message = message;
            // Stored without clamping, so values outside 0 to 100 pass through. The float
            // constructor truncates toward zero first, so 99.9 becomes 99 and a progress bar shows
            // 100 only once 100 itself is passed.
            m_percentComplete = percentComplete;
        }

        /// <summary>
        /// Get the current status message
        /// </summary>
        public string Message
        {
            get { return m_message; }
        }

        /// <summary>
        /// Get percentage of the current activity that is complete.
        /// </summary>
        public int PercentComplete
        {
            get { return m_percentComplete; }
        }

        private string m_message;
        private int m_percentComplete;
    }
}
