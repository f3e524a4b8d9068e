using System;
using System.Diagnostics;

namespace TextGenerator {
	/// <summary>
	/// Measures elapsed time between Start and Stop. It is not a UI timer and raises no events.
	/// </summary>
	public class Timer {
		private readonly Stopwatch stopwatch = new Stopwatch();

		public void Start() {
			stopwatch.Restart();
		}

		public void Stop() {
			stopwatch.Stop();
		}

		/// <summary>
		/// True when a high-resolution performance counter backs the measurement.
		/// </summary>
		public bool CanMeasureTime { get { return Stopwatch.IsHighResolution; } }

		/// <summary>
		/// The time between the last Start and Stop, in seconds.
		/// </summary>
		public double Duration { get { return stopwatch.Elapsed.TotalSeconds; } }
	}
}
