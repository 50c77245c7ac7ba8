/*
 * Gathers samples of one quantity. The flags choose which statistics RecordValue keeps and which
 * of them Report prints. Reset, also run by the constructor, sets the minimum and maximum to
 * sentinels and zeroes everything else. Elapsed time runs from the Stopwatch timestamp of the
 * first sample to that of the latest one.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Replay.Logging
{
  public class PerformanceCounter : IPerformanceCounter
  {
    private readonly string _name;

    private readonly string _units;

    private readonly CounterFlags _counterFlags;

    private int _sampleCount;

    private long _total, _min, _max, _timerFirstSample, _timerLastSample;

    public PerformanceCounter(string name, string units, CounterFlags counterFlags)
    {
      _name = name;
      _units = units;
      _counterFlags = counterFlags;

      Reset();
    }

    public void RecordValue(UInt64 value)
    {
      // Values above long.MaxValue wrap to negative numbers; ulong.MaxValue becomes -1.
      var signedValue = (long)value;
      // The incremented count numbers this sample, and 1 means it is the first since Reset.
      var samples = Interlocked.Increment(ref _sampleCount);

      if (_counterFlags.HasFlag(CounterFlags.Elapsed))
      {
        // The last timestamp moves on with every sample, while the first is taken only on sample
        // 1.
        NativeMethods.QueryPerformanceCounter(out _timerLastSample);

        if (samples == 1)
        {
          NativeMethods.QueryPerformanceCounter(out _timerFirstSample);
        }
      }

      if (_counterFlags.HasFlag(CounterFlags.Total))
      {
        Interlocked.Add(ref _total, signedValue);
      }

      if (_counterFlags.HasFlag(CounterFlags.Range))
      {
        if (signedValue < _min)
        {
          Interlocked.CompareExchange(ref _min, signedValue, _min);
        }

        if (signedValue > _max)
        {
          Interlocked.CompareExchange(ref _max, signedValue, _max);
        }
      }
    }

    public string Report()
    {
      var sb = new StringBuilder();

      sb.AppendFormat(CultureInfo.InvariantCulture, "{0} - ", _name);

      // With no samples the report reads "name - None".
      if (_sampleCount > 0)
      {
        if (_counterFlags.HasFlag(CounterFlags.Count))
        {
          sb.AppendFormat(CultureInfo.InvariantCulture, "sample(s):{0:N0}", _sampleCount);
        }

        if (_counterFlags.HasFlag(CounterFlags.Total))
        {
          sb.AppendFormat(CultureInfo.InvariantCulture, "total:{0:N0} {1}", _total, _units);
        }

        if (_counterFlags.HasFlag(CounterFlags.Range))
        {
          sb.AppendFormat(CultureInfo.InvariantCulture, "min:{0:N0} {2}  max:{1:N0} {2}", _min, _max, _units);
        }

        if (_counterFlags.HasFlag(CounterFlags.Average))
        {
          // Example: a total of 12 over 4 samples gives an average of 3.
          var average = (double)_total / _sampleCount;
          sb.AppendFormat(CultureInfo.InvariantCulture, "average: {0:N0} {1}", average, _units);
        }

        long frequency;
        if (_counterFlags.HasFlag(CounterFlags.Elapsed) && NativeMethods.QueryPerformanceFrequency(out frequency))
        {
          // The timestamp difference divided by ticks per second gives seconds: 5,000,000 ticks at
          // 10,000,000 per second is 0.5 s.
          var elapsedSeconds = (double)(_timerLastSample - _timerFirstSample) / frequency;
          var elapsed = TimeSpan.FromSeconds(elapsedSeconds);
          sb.AppendFormat(CultureInfo.InvariantCulture, "elapsed: {0}", elapsed);

          if (_counterFlags.HasFlag(CounterFlags.Rate))
          {
            double rate;
            // The rate uses the total when that is collected and the sample count otherwise, so a
            // total of 200 over 0.5 s gives 400 units/sec.
            if (_counterFlags.HasFlag(CounterFlags.Total))
            {
              rate = _total / elapsedSeconds;
            }
            else
            {
              rate = _sampleCount / elapsedSeconds;
            }

            sb.AppendFormat(CultureInfo.InvariantCulture, "rate: {0:N2} {1}/sec", rate, _units);
          }
        }
      }
      else
      {
        sb.Append("None");
      }

      return sb.ToString();
    }

    public void Reset()
    {
      // These sentinels let the first sample set both bounds: a first value of 7 is below
      // long.MaxValue and above long.MinValue, so min and max both become 7.
      _min = long.MaxValue;
      _max = long.MinValue;
      _sampleCount = 0;
      _total = 0;
      _timerFirstSample = 0;
      _timerLastSample = 0;
    }
  }
}
