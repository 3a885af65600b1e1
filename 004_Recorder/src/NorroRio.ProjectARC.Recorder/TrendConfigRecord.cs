/*
 * Sampling settings for a trend: how many samples to keep and the seconds between them, from which
 * the sample interval and the total recording span are derived.
 */
using NorroRio.ProjectARC.License;

namespace NorroRio.ProjectARC.Recorder
{
    public class TrendConfigRecord
    {
        public int SampleCount
        {
            get;
            set;
        }

        public int Interval
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to the trend sample count registered in the license info and a one-second
        /// interval.
        /// </summary>
        public TrendConfigRecord()
            : this(LicenseUtil.Info.Recorder.GetRegisterTrendSamples(), 1)
        { /* NOP */ }

        public TrendConfigRecord(int sampleCount, int interval)
        {
            this.SampleCount = sampleCount;
            this.Interval = interval;
        }

        public System.TimeSpan GetInterval()
        {
            return System.TimeSpan.FromSeconds(this.Interval);
        }

        /// <summary>
        /// The span is Interval times SampleCount seconds, e.g. 2 s × 3600 samples = 7200 s, which
        /// is two hours.
        /// </summary>
        public System.TimeSpan GetRecordingSpan()
        {
            return System.TimeSpan.FromSeconds(this.Interval * this.SampleCount);
        }
    }
}
