/*
 * Plain mutable data holder for one rating entry; the constructor pre-sizes its two per-start
 * arrays.
 */
#region Using directives

using System;

#endregion

namespace ElviTec
{
    internal class DetailedRating
    {
        public DateTime Date { get; set; }
        public string Country { get; set; }
        public string Track { get; set; }
        public int RaceNo { get; set; }
        public int TabNo { get; set; }
        public string FormLine { get; set; }
        public string HorseName { get; set; }
        public string Type { get; set; }
        public string Jockey { get; set; }
        public double[] LastStartRatings { get; set; }
        public int[] LastStartRanks { get; set; }
        public double AverageRating { get; set; }
        public int AverageRatingRank { get; set; }
        public int Distance { get; set; }
        public string TrackState { get; set; }

        public DetailedRating()
        {
            // Both arrays begin with four zero-filled slots, so indexes 0 to 3 work at once;
            // setters can still swap in other lengths or null.
            LastStartRatings = new double[4];
            LastStartRanks = new int[4];
        }
    }
}
