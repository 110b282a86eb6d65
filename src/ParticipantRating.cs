/*
 * Holds one runner's computed rating for display and export. LastStartRatings is sized by the
 * scraper's last-start limit at construction. The export reads its index 0 as the last start.
 * TrackIndex and RaceIndex give the rating's position in the controller's arrays.
 */
using System;
using System.Drawing;
using ElviTec.Core;

namespace ElviTec
{
    public class ParticipantRating
    {
        public int TabNo { get; set; }
        public string FormLine { get; set; }
        public string HorseName { get; set; }
        public string HorseJockey { get; set; }        
        public double[] LastStartRatings { get; set; } // stored in opposite order
        public double AverageRating { get; set; }
        public Image Graph { get; set; }
        public int TrackIndex { get; set; }
        public int RaceIndex { get; set; }
        public bool CalculationFailed { get; set; }

        public double Distance { get; set; }
        public string Track { get; set; }
        public string Type { get; set; }

        public ParticipantRating()
        {
            LastStartRatings = new double[WebDataScrapper.MAX_LAST_STARTS];
        }
    }
}
