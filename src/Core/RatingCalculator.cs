/*
 * Rates a participant from its earlier starts by scoring each start against a par time from the
 * lookup table, averaging the nonzero scores and drawing the per-start scores as a small line
 * graph. Calculate drives this, calling CalculateRating once per start and CreateGraph once on the
 * collected ratings. The lookup table passed at construction is the only shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElviTec.Core.Data;
using Point = System.Drawing.Point;

namespace ElviTec.Core {
	class RatingCalculator {
		VLookupTable mLookupTable;

		public RatingCalculator(VLookupTable lookupTable) {
			mLookupTable = lookupTable;
		}

		/// <summary>
		/// Each start's rating is stored at its index, or 0 if it could not be rated, and any start
		/// with no par time marks the whole result as failed.
		/// </summary>
		public ParticipantRating Calculate(Participant participant, Race race, Meeting meeting) {
			double averageRating = 0.0;
			var participantRating = new ParticipantRating();
			List<double> startRatings = new List<double>();

			for (int i = 0, starts = participant.LastStarts.Count; i < starts; i++) {
				double? startRating = CalculateRating(participant.LastStarts[i]);
				double rating = 0;
				if (startRating.HasValue) {
					rating = startRating.Value;
					// A start with no time is rated 0 and, like a failed one, left out of the
					// average.
					if (Math.Abs(rating) > double.Epsilon) {
						startRatings.Add(rating);
						averageRating += rating;
					}
				} else {
					participantRating.CalculationFailed = true;
				}
				participantRating.LastStartRatings[i] = rating;
			}

			// Only starts with a par time and a time count toward the average; with none the
			// average is 0.
			if (startRatings.Count == 0) {
				participantRating.AverageRating = 0.0;
			} else {
				participantRating.AverageRating = averageRating / startRatings.Count;
			}

			participantRating.FormLine = participant.FormLine;
			participantRating.HorseJockey = participant.Jokey;
			participantRating.HorseName = participant.Horse;
			participantRating.TabNo = participant.TabNumber;
			participantRating.Track = meeting.Track;
			participantRating.Distance = race.Distance;
			participantRating.Graph = CreateGraph(participantRating.LastStartRatings);
			participantRating.Type = participant.Type;
			return participantRating;
		}

		/// <summary>
		/// Draws an 80 by 26 bitmap with the first rating at the right, at x 76, then 52, 28 and 4;
		/// zero ratings become gaps marked by Point.Empty.
		/// </summary>
		private Image CreateGraph(double[] ratings) {
			Color dataColor = Color.DodgerBlue;
			double minValue = double.MaxValue;
			double maxValue = double.MinValue;
			for (int i = 0; i < ratings.Length; i++) {
				double lastStartRating = ratings[i];
				if (Math.Abs(lastStartRating) > double.Epsilon) {
					maxValue = lastStartRating > maxValue ? lastStartRating : maxValue;
					minValue = lastStartRating < minValue ? lastStartRating : minValue;
				}
			}
			double ratingRange = maxValue - minValue;
			Bitmap graphImage = new Bitmap(80, 26);
			List<Point> plotPoints = new List<Point>();
			int offsetPerRace = 24;
			int offsetX = 76;
			double valueDiffToYCoord = 18.0 / ratingRange;
			// When all ratings are equal, every point sits on the bottom line at y 22.
			if (Math.Abs(ratingRange) <= double.Epsilon) {
				valueDiffToYCoord = 0.0;
			}
			int points = 0;
			for (int i = 0; i < ratings.Length; i++) {
				double lastStartRating = ratings[i];
				if (Math.Abs(lastStartRating) > double.Epsilon) {
					// The lowest rating lands at y 22 and the highest at y 4; for example, with
					// min 80, max 98 and rating 89 the point is at 22 - 9 = 13.
					int y = 22 - (int)((lastStartRating - minValue)*valueDiffToYCoord);
					plotPoints.Add(new Point(offsetX, y));
					points++;
				} else {
					plotPoints.Add(Point.Empty);
				}
				offsetX -= offsetPerRace;
			}

			// With fewer than two points, the bitmap comes back blank.
			if (points > 1) {
				Pen dataPen = new Pen(dataColor, 2);
				Brush dataBrush = new SolidBrush(dataColor);
				Graphics graph = Graphics.FromImage(graphImage);
				graph.SmoothingMode = SmoothingMode.HighQuality;
				// Each line starts at the last drawn point, so gaps left by zero ratings are
				// bridged.
				Point lastValueSeen = plotPoints[0];
				for (int i = 1; i < plotPoints.Count; i++) {
					Point currentPoint = plotPoints[i];
					if (!lastValueSeen.IsEmpty && !currentPoint.IsEmpty) {
						graph.DrawLine(dataPen, lastValueSeen, currentPoint);
					}
					if (!currentPoint.IsEmpty) {
						lastValueSeen = currentPoint;
					}
				}

				for (int i = 0; i < plotPoints.Count; i++) {
					Point currentPoint = plotPoints[i];
					if (!currentPoint.IsEmpty) {
						int rectX = currentPoint.X - 3;
						int rectY = currentPoint.Y - 3;
						graph.FillEllipse(dataBrush, rectX, rectY, 6, 6);
					}
				}
				graph.Dispose();
				dataBrush.Dispose();
				dataPen.Dispose();
			}
			return graphImage;
		}

		/// <summary>
		/// Returns null only when no par time is found and the time is above 1 second.
		/// </summary>
		private double? CalculateRating(LastStartInfo startInfo) {
			double? rating = null;
			double time = startInfo.TimeSeconds;
			double margin = startInfo.Margin;
			double? parTime = mLookupTable.GetRaceParTime(startInfo.Venue, startInfo.Track, (int) startInfo.Distance);
			double barrier = startInfo.Barrier;
			int weightAllowance = startInfo.Weight > 55 ? 1 : 0;

			if (parTime.HasValue) {
				// Each second slower than par costs 10 points, a margin unit counts as 0.16
				// seconds, and weight over 55 adds one point; time 70, margin 2, par 69, barrier 5
				// and weight 56 give 100 - 13.2 + 1 + 1 = 88.8.
				rating = 100 - (time + (margin * 0.16) - parTime.Value) * 10 + (barrier / 5.0) + weightAllowance;
			}
			// A time of 1 second or less gives 0 even without a par time, so the start is skipped
			// rather than flagged as failed.
			if (time <= 1) {
				rating = 0;
			}
			return rating;

		}
	}
}
