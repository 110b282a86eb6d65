/*
 * One earlier start of a horse: RatingCalculator finds a par time from its venue, track and
 * distance, then rates it from time, margin, barrier and weight.
 */
namespace ElviTec.Core.Data {
	public class LastStartInfo {
		public double Margin { get; set; }

		public string Venue { get; set; }

		public double Distance { get; set; }

		public double Weight { get; set; }

		public double Barrier { get; set; }

		public double TimeSeconds { get; set; }

		public string Track { get; set; }

		public LastStartInfo() {
			Margin = 0.0;
			Venue = string.Empty;
			Distance = 0.0;
			Weight = 0.0;
			Barrier = 0.0;
			TimeSeconds = 0.0;
			Track = string.Empty;
		}
	}
}
