/*
 * An immutable snapshot of the view's selection. It holds a day, plus track and race indexes into
 * the controller's arrays where -1 means none, and whether all of a track's races are shown.
 */
namespace ElviTec
{
    public class RatingsFilter
    {
        public Date Date { get; private set; }
        public int TrackIndex { get; private set; }
        public int RaceIndex { get; private set; }
        public bool AllRaces { get; private set; }

        public RatingsFilter(Date date, int trackIndex, int raceIndex, bool allRaces)
        {
            Date = date;
            TrackIndex = trackIndex;
            RaceIndex = raceIndex;
            AllRaces = allRaces;
        }
    }
}
