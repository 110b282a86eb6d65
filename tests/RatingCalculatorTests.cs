/*
 * Each test builds a one-cell lookup table from a temporary file and rates a runner whose starts
 * differ only in venue, time and weight. The Race and Meeting passed in are empty.
 */
using System;
using System.IO;
using System.Linq;
using ElviTec.Core;
using ElviTec.Core.Data;
using Xunit;

namespace ElviTec.Tests
{
    /// <summary>
    /// Against a par of 69.7 s for Randwick, good, 1200 m. The whole formula on real runners is
    /// in MainControllerTests.
    /// </summary>
    public class RatingCalculatorTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test writes and deletes its own
        /// file.
        /// </summary>
        private string mFile = Path.GetTempFileName();
        private RatingCalculator mCalculator;

        public RatingCalculatorTests()
        {
            File.WriteAllText(mFile, "Randwick\n1200(Good)1.09.70\n");
            // The table looks venues up by abbreviation through this list, so RAND resolves to the
            // Randwick column of the file.
            var names = new ShortNamesList();
            names.Add("RAND", "Randwick");
            var table = new VLookupTable(names);
            table.Load(mFile);
            mCalculator = new RatingCalculator(table);
        }

        public void Dispose()
        {
            File.Delete(mFile);
        }

        /// <summary>
        /// Good track, 1200 m, two lengths and barrier 6 are fixed, so a start's rating changes
        /// only with its time and weight.
        /// </summary>
        private static LastStartInfo Start(string venue, double time, double weight = 55)
        {
            var start = new LastStartInfo();
            start.Venue = venue;
            start.Track = "Good";
            start.Distance = 1200;
            start.TimeSeconds = time;
            start.Margin = 2;
            start.Barrier = 6;
            start.Weight = weight;
            return start;
        }

        private ParticipantRating Rate(params LastStartInfo[] starts)
        {
            var participant = new Participant();
            participant.LastStarts.AddRange(starts);
            return mCalculator.Calculate(participant, new Race(), new Meeting());
        }

        [Fact]
        public void Calculate_AddsAPointOnlyForCarryingOver55()
        {
            // 0.8 s and two lengths (0.32 s) over par cost 11.2 points, barrier 6 adds 1.2.
            ParticipantRating rating = Rate(Start("RAND", 70.5, 55), Start("RAND", 70.5, 55.5));

            // Arithmetically, 100 − 11.2 + 1.2 = 90 for the 55 kg start. At 55.5 kg the same start
            // gets one point more. The two unused slots hold 0.
            Assert.Equal(new[] { 90.0, 91.0, 0, 0 }, rating.LastStartRatings.Select(r => Math.Round(r, 6)));
            // (90 + 91) / 2: the empty slots are left out of the average.
            Assert.Equal(90.5, rating.AverageRating, 6);
            Assert.False(rating.CalculationFailed);
        }

        [Fact]
        public void Calculate_RatesATimeOfASecondOrLessZeroEvenWithoutAParTimeAndLeavesItOutOfTheAverage()
        {
            // KEMB is not in the names list, so that start has no par time. It is still rated 0
            // without the runner being marked as failed.
            ParticipantRating rating = Rate(Start("RAND", 1.0), Start("KEMB", 0));

            Assert.Equal(new double[4], rating.LastStartRatings);
            Assert.False(rating.CalculationFailed);

            // Beside a rated start, one without a time leaves the average alone.
            Assert.Equal(90.0, Rate(Start("RAND", 70.5), Start("RAND", 0)).AverageRating, 6);
        }
    }
}
