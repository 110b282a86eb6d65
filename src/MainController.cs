/*
 * Coordinates the web scraper, the rating calculator and the view. Initialize loads the short-name
 * list and the lookup table, builds the calculator and starts a fetch. When the scrape completes,
 * the controller asks the view about unknown venue short names and saves them. It then builds
 * ratings, track names and race names for today and tomorrow, in arrays indexed by day, track,
 * race and runner. View events read the current filter and use these arrays to refill tracks,
 * races and ratings. Export writes one CSV per race into day and track folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElviTec.Core;
using ElviTec.Core.Data;
using System.Globalization;
using System.IO;
using NLog;
using ErrorEventArgs = ElviTec.Core.ErrorEventArgs;

namespace ElviTec
{
    class MainController
    {
        private Logger mLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Both paths are relative, so they resolve against the process's current directory.
        /// </summary>
        private const string VLOOKUP_TABLE_FILENAME = "Data/vlookup_table.csv";
        private const string SHORT_NAMES_FILENAME = "Data/shortnames.txt";
        
        private WebDataScrapper mDataScrapper;
        private RatingCalculator mRatingCalculator;
        private IMainView mMainView;

        /// <summary>
        /// Indexed [day][track][race][runner], where day is a Date value. The whole array is
        /// replaced each time a scrape completes.
        /// </summary>
        private ParticipantRating[][][][] mRatings;
        /// <summary>
        /// Track names per day, in the same track order as mRatings.
        /// </summary>
        private string[][] mTracks;
        /// <summary>
        /// Race names per day and track, matching the first three levels of mRatings.
        /// </summary>
        private string[][][] mRaces;
        private VLookupTable mLookupTable;
        /// <summary>
        /// Polls scraper state into the status bar while a fetch runs. It is created in
        /// StartLoadingData and disposed when the scrape completes or fails.
        /// </summary>
        private System.Threading.Timer mUpdateTimer;
        private ShortNamesList mShortNamesList;

        /// <summary>
        /// Both the first delay and the period of the timer, in milliseconds.
        /// </summary>
        private const int UPDATE_STATE_INTERVAL = 300;       

        /// <summary>
        /// Only the scraper is wired here. Initialize attaches the view and starts the first fetch,
        /// so it must be called before the scraper can raise events.
        /// </summary>
        public MainController()
        {
            mDataScrapper = new WebDataScrapper();
            mDataScrapper.ErrorOccured += mDataScrapper_ErrorOccured;
            mDataScrapper.ScrapeCompleted += mDataScrapper_ScrapeCompleted;
            mDataScrapper.StateChanged += mDataScrapper_StateChanged;
            mDataScrapper.WebSiteProblems += mDataScrapper_WebSiteProblems;
        }

        private void mDataScrapper_WebSiteProblems(object sender, ErrorEventArgs e)
        {
            mMainView.ShowError(e.Error);
        }

        /// <summary>
        /// Shows the scraper's percentage with a visible bar only while it is fetching; any other
        /// state shows the message with the bar hidden.
        /// </summary>
        private void mDataScrapper_StateChanged(object sender, EventArgs e)
        {
            try
            {
                ScrapperState state = mDataScrapper.State;

                string msg = state.Message;
                if (state.State == ScrapperStateType.FetchingData)
                {
                    mMainView.SetStatusMessage(msg, false, state.PercentCompleted, true);
                }
                else
                {
                    mMainView.SetStatusMessage(msg, false, 0, false);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));

                mMainView.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Order matters here: the lookup table is built from the short-name list, and the
        /// calculator from the lookup table, so each is loaded before the next is made. If any step
        /// before StartLoadingData throws, the error is logged and shown with a request to restart,
        /// and no fetch starts.
        /// </summary>
        public void Initialize(IMainView mainView)
        {
            try
            {
                mLogger.Debug("Initialize");

                mMainView = mainView;
                mMainView.TrackChanged += mMainView_TrackChanged;
                mMainView.RaceChanged += mMainView_RaceChanged;
                mMainView.DateChanged += mMainView_DateChanged;
                mMainView.ReloadeDataNeed += mMainView_ReloadeDataNeed;
                mMainView.ExportAllRacesNeeded += mMainView_ExportAllRacesNeeded;

                mShortNamesList = new ShortNamesList();
                mShortNamesList.Load(SHORT_NAMES_FILENAME);

                mLookupTable = new VLookupTable(mShortNamesList);
                mLookupTable.Load(VLOOKUP_TABLE_FILENAME);

                mRatingCalculator = new RatingCalculator(mLookupTable);

                StartLoadingData();
            }
            catch (Exception e)
            {
                mLogger.Error("Initialize {0} {1}", e.Message, e.StackTrace);

                string msg = string.Format("{0}. Please, fix an error and restart a program",
                    e.Message);
                mMainView.ShowError(msg);
            }
        }

        /// <summary>
        /// e.Filename is treated as a folder. Ratings go under Today and Tomorrow subfolders, with
        /// one folder per track and one CSV per race.
        /// </summary>
        private void mMainView_ExportAllRacesNeeded(object sender, FileNameEventArgs e)
        {
            string todayPath = Path.Combine(e.Filename, "Today");
            string tomorrowPath = Path.Combine(e.Filename, "Tomorrow");

            ExportTracks(todayPath, (int)Date.Today);
            ExportTracks(tomorrowPath, (int)Date.Tomorrow);
        }

        /// <summary>
        /// The day index selects from mTracks, mRaces and mRatings alike, so track i here is track
        /// i in all three. Each track name becomes a folder under the day folder.
        /// </summary>
        private void ExportTracks(string path, int dayIndex)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string[] tracks = mTracks[dayIndex];
            for (int i = 0; i < tracks.Length; i++)
            {
                string trackPath = Path.Combine(path, tracks[i]);
                if (!Directory.Exists(trackPath))
                {
                    Directory.CreateDirectory(trackPath);
                }

                ExportRaces(trackPath, dayIndex, i);
            }
        }

        /// <summary>
        /// Races and ratings are matched by index: race i's name becomes the file name for
        /// mRatings[day][track][i].
        /// </summary>
        private void ExportRaces(string trackPath, int dayIndex, int trackIndex)
        {
            string[] races = mRaces[dayIndex][trackIndex];
            // Characters that Windows file names cannot hold become spaces. For example, "R1:
            // Maiden" becomes "R1  Maiden" and then "R1  Maiden.csv" after Trim.
            char[] invalids = { ':', '\\', '?', '/', '*', '<', '>', '"', '|' };
            for (int i = 0; i < races.Length; i++)
            {
                ParticipantRating[] participants = mRatings[dayIndex][trackIndex][i];
                string raceName = races[i];
                foreach (char ch in invalids)
                {
                    raceName = raceName.Replace(ch, ' ');
                }

                raceName = raceName.Trim() + ".csv";
                string fileName = Path.Combine(trackPath, raceName);
                ExportRatings(fileName, participants);
            }
        }

        /// <summary>
        /// Overwrites any existing file. Numbers are written with a dot whatever the culture, and
        /// a text field holding a comma is quoted, so that every line keeps its columns.
        /// </summary>
        private void ExportRatings(string fileName, ParticipantRating[] ratings)
        {
            using (StreamWriter sw = File.CreateText(fileName))
            {
                sw.WriteLine("Tab No,Form Line,Horse Name,Type,Jockey,4th Last Start Rating,3rd Last Start Rating,2nd Last Start Rating,Last Start Rating,Average Rating,Distance,Track");
                for (int i = 0; i < ratings.Length; i++)
                {
                    ParticipantRating participant = ratings[i];
                    // The header's fourth-last to last columns read LastStartRatings indexes 3
                    // down to 0, so index 0 is the most recent start. N1 prints one decimal place;
                    // for example, 72.46 becomes 72.5.
                    string line = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5:N1},{6:N1},{7:N1},{8:N1},{9:N1},{10},{11}",
                        participant.TabNo,
                        CsvField(participant.FormLine, ','),
                        CsvField(participant.HorseName, ','),
                        CsvField(participant.Type, ','),
                        CsvField(participant.HorseJockey, ','),
                        participant.LastStartRatings[3],
                        participant.LastStartRatings[2],
                        participant.LastStartRatings[1],
                        participant.LastStartRatings[0],
                        participant.AverageRating,
                        participant.Distance,
                        CsvField(participant.Track, ','));
                    sw.WriteLine(line);
                }
                sw.Close();
            }
        }

        /// <summary>
        /// Quotes a field that holds the delimiter, with its quotes doubled, so that it stays one
        /// field. Export Race in FormMain uses it too.
        /// </summary>
        internal static string CsvField(string value, char delimiter)
        {
            // A null value is returned as null, which string.Format writes as an empty field. For
            // example, with ',' the value Smith, J becomes "Smith, J" in quotes.
            if (value != null && value.IndexOf(delimiter) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        /// <summary>
        /// Reload reuses StartLoadingData. The previous arrays stay in use until the new scrape
        /// completes and replaces them.
        /// </summary>
        private void mMainView_ReloadeDataNeed(object sender, EventArgs e)
        {
            try
            {
                StartLoadingData();
            }
            catch (Exception ex)
            {
                mLogger.Error("Initialize {0} {1}", ex.Message, ex.StackTrace);

                mMainView.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Each call disposes the previous timer before it makes a new one. The timer callback runs
        /// on a thread-pool thread, so the view must marshal SetStatusMessage itself.
        /// </summary>
        private void StartLoadingData()
        {
            if (mUpdateTimer != null)
            {
                mUpdateTimer.Dispose();
            }
            // The first poll comes one interval after start, then repeats at that interval until
            // the timer is disposed.
            mUpdateTimer = new System.Threading.Timer(stateObj =>
            {
                ScrapperState state = mDataScrapper.State;
                mMainView.SetStatusMessage(state.Message, false, state.PercentCompleted, true);
            }, null, UPDATE_STATE_INTERVAL, UPDATE_STATE_INTERVAL);
            // The timer is created before the fetch starts, so the completion and error handlers
            // that dispose mUpdateTimer find it set.
            mDataScrapper.FetchWebData();            
        }

        private void mMainView_DateChanged(object sender, EventArgs e)
        {
            try
            {
                DateUpdated();                
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));

                mMainView.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Refills tracks and races for the filter's day, selects the first track and its first
        /// race, keeps the AllRaces choice, and shows that selection's ratings. An index stays -1
        /// when the day has no tracks, or when the first track has no races. For example, a day
        /// with 3 tracks whose first has 8 races gives track 0 and race 0. An empty day gives -1
        /// and -1, so UpdateRatings shows nothing.
        /// </summary>
        private void DateUpdated()
        {
            UpdateTracks();

            RatingsFilter filter = mMainView.Filter;
            int trackIndex = -1;
            int raceIndex = -1;
            int dateIndex = (int)filter.Date;
            if (mTracks[dateIndex].Length > 0)
            {
                trackIndex = 0;
                if (mRaces[dateIndex][trackIndex].Length > 0)
                {
                    raceIndex = 0;
                }
            }

            RatingsFilter updatedFilter = new RatingsFilter(filter.Date, trackIndex, raceIndex, filter.AllRaces);
            mMainView.UpdateFilter(updatedFilter);

            UpdateRatings();
        }

        private void mMainView_TrackChanged(object sender, EventArgs e)
        {
            try
            {
                RatingsFilter filter = mMainView.Filter;
                int dateIndex = (int)filter.Date;
                // A negative index means no track is selected. In that case, or when the track has
                // no races, both the race list and the grid are cleared.
                if (filter.TrackIndex >= 0 && mRaces[dateIndex][filter.TrackIndex].Length > 0)
                {
                    mMainView.SetRaces(new List<string>(mRaces[dateIndex][filter.TrackIndex]));

                    // Choosing a track always resets the selection to that track's first race.
                    RatingsFilter updatedFilter = new RatingsFilter(filter.Date, filter.TrackIndex, 0, filter.AllRaces);

                    mMainView.UpdateFilter(updatedFilter);

                    UpdateRatings();
                }
                else
                {
                    mMainView.SetRaces(new List<string>());
                    mMainView.SetRatings(new List<ParticipantRating>());
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));

                mMainView.ShowError(ex.Message);
            }
        }

        private void mMainView_RaceChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateRatings();                
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));

                mMainView.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Runs when a scrape completes. CheckShortNames runs first, so names the user adds are in
        /// mShortNamesList before any rating is calculated. The handler then rebuilds all three
        /// arrays and selects the first track and race.
        /// </summary>
        private void mDataScrapper_ScrapeCompleted(object sender, EventArgs e)
        {
            try
            {
                // Stopping the poll first keeps it from replacing the status messages set below.
                mUpdateTimer.Dispose();

                mMainView.SetStatusMessage("Calculating ratings...", false, 100, true);

                CheckShortNames();

                // The outer size of 2 matches the two Date values, which index every per-day
                // array.
                mRatings = new ParticipantRating[2][][][];
                mRatings[(int)Date.Today] = CalculateRatings(mDataScrapper.TodayMeetings);
                mRatings[(int)Date.Tomorrow] = CalculateRatings(mDataScrapper.TomorrowMeetings);

                mTracks = new string[2][];
                mTracks[(int)Date.Today] = GetTracks(mDataScrapper.TodayMeetings);
                mTracks[(int)Date.Tomorrow] = GetTracks(mDataScrapper.TomorrowMeetings);

                mRaces = new string[2][][];
                mRaces[(int)Date.Today] = GetRaces(mDataScrapper.TodayMeetings);
                mRaces[(int)Date.Tomorrow] = GetRaces(mDataScrapper.TomorrowMeetings);

                mMainView.SetStatusMessage("Ready");
                mMainView.SetFilterEnables(true);

                DateUpdated();
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));

                mMainView.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Gathers each distinct non-empty venue short name from the last starts of every runner on
        /// both days, sorts them, and asks the view only about those the short-name list lacks. For
        /// example, venues FLM, RAND, FLM and "" give FLM and RAND; if only RAND is unknown, the
        /// view gets (RAND, ""). Nothing is saved when no name is missing.
        /// </summary>
        private void CheckShortNames()
        {
            List<string> shortNames = new List<string>();

            List<Meeting> meetings = new List<Meeting>();
            meetings.AddRange(mDataScrapper.TodayMeetings);
            meetings.AddRange(mDataScrapper.TomorrowMeetings);

            for (int i = 0; i < meetings.Count; i++)
            {
                List<Race> races = meetings[i].Races;
                for (int j = 0; j < races.Count; j++)
                {
                    List<Participant> participants = races[j].Participants;
                    for (int k = 0; k < participants.Count; k++)
                    {
                        List<LastStartInfo> lastStarts = participants[k].LastStarts;
                        for (int l = 0; l < lastStarts.Count; l++)
                        {
                            string shortName = lastStarts[l].Venue;

                            if (!shortNames.Contains(shortName) && !string.IsNullOrEmpty(shortName))
                            {
                                shortNames.Add(shortName);
                            }
                        }
                    }
                }
            }

            shortNames.Sort();

            List<Tuple<string, string>> missingNames = new List<Tuple<string,string>>();
            for (int i = 0; i < shortNames.Count; i++)
            {
                string shortName = shortNames[i];
                if (!mShortNamesList.Contains(shortName))
                {
                    missingNames.Add(new Tuple<string, string>(shortName, string.Empty));
                }
            }

            if (missingNames.Count > 0)
            {
                List<Tuple<string, string>> newNames = mMainView.SetMissingNames(missingNames);
                for (int i = 0; i < newNames.Count; i++)
                {
                    Tuple<string, string> tuple = newNames[i];
                    mShortNamesList.Add(tuple.Item1, tuple.Item2);
                }

                // Saving after the adds keeps the names for later runs, so they are not asked for
                // again.
                mShortNamesList.Save(SHORT_NAMES_FILENAME);
            }
        }

        /// <summary>
        /// Shows the race list of the day's first track, not the selected one; DateUpdated then
        /// selects track 0 to match. The Length test counts tracks, so "no races" here means the
        /// day has no tracks.
        /// </summary>
        private void UpdateTracks()
        {
            RatingsFilter filter = mMainView.Filter;
            int dateIndex = (int)filter.Date;
            mMainView.SetTracks(new List<string>(mTracks[dateIndex]));
            if (mRaces[dateIndex].Length > 0)
            {
                mMainView.SetRaces(new List<string>(mRaces[dateIndex][0]));
            }
            else // no races
            {
                mMainView.SetRaces(new List<string>());
                mMainView.SetRatings(new List<ParticipantRating>());
            }            
        }

        /// <summary>
        /// Checks both indexes against the arrays before reading; if any check fails, the grid
        /// keeps its previous rows. With AllRaces set, the runners of every race at the track are
        /// joined in race order, and RaceIndex only has to pass the check.
        /// </summary>
        private void UpdateRatings()
        {
            List<ParticipantRating> ratings = new List<ParticipantRating>();

            RatingsFilter filter = mMainView.Filter;
            int dateIndex = (int)filter.Date;
            int trackIndex = filter.TrackIndex;
            if (trackIndex >= 0 &&
                filter.RaceIndex >= 0 &&
                mRatings[dateIndex].Length > trackIndex &&
                mRaces[dateIndex][trackIndex].Length > filter.RaceIndex)
            {
                if (filter.AllRaces)
                {
                    ParticipantRating[][] raceRatings = mRatings[dateIndex][trackIndex];
                    for (int i = 0; i < raceRatings.Length; i++)
                    {
                        ratings.AddRange(raceRatings[i]);
                    }
                }
                else
                {
                    ratings = new List<ParticipantRating>(mRatings[dateIndex][trackIndex][filter.RaceIndex]);
                }
                
                mMainView.SetRatings(ratings);
            }
        }
        
        /// <summary>
        /// Keeps meeting order, so [track][race] lines up with GetTracks and CalculateRatings.
        /// </summary>
        private string[][] GetRaces(List<Meeting> meetings)
        {
            string[][] allRaces = new string[meetings.Count][];
            for (int i = 0; i < meetings.Count; i++)
            {                
                Meeting meeting = meetings[i];
                List<Race> races = meeting.Races;
                allRaces[i] = new string[races.Count];
                for (int j = 0; j < races.Count; j++)
                {                    
                    allRaces[i][j] = races[j].Name;
                }                
            }
            return allRaces;
        }

        private string[] GetTracks(List<Meeting> meetings)
        {
            string[] tracks = new string[meetings.Count];
            for (int i = 0; i < meetings.Count; i++)
            {
                tracks[i] = meetings[i].Name;
            }
            return tracks;
        }

        /// <summary>
        /// Rates each runner together with its race and meeting, and records its track and race
        /// positions on the rating. The result nests as [track][race][runner].
        /// </summary>
        private ParticipantRating[][][] CalculateRatings(List<Meeting> meetings)
        {
            ParticipantRating[][][] allRatings = new ParticipantRating[meetings.Count][][];
            for (int i = 0; i < meetings.Count; i++)
            {
                Meeting meeting = meetings[i];
                List<Race> races = meeting.Races;
                allRatings[i] = new ParticipantRating[races.Count][];
                for (int j = 0; j < races.Count; j++)
                {
                    Race race = races[j];
                    List<Participant> participants = race.Participants;                    
                    allRatings[i][j] = new ParticipantRating[participants.Count];
                    for (int k = 0; k < participants.Count; k++)
                    {
                        Participant participant = participants[k];                        
                        ParticipantRating rating = mRatingCalculator.Calculate(participant, race, meeting);
                        rating.TrackIndex = i;
                        rating.RaceIndex = j;
                        allRatings[i][j][k] = rating;
                    }
                }
            }
            return allRatings;
        }

        /// <summary>
        /// Stops polling, then marks the status bar as an error with the progress bar hidden before
        /// showing the scraper's message.
        /// </summary>
        private void mDataScrapper_ErrorOccured(object sender, ErrorEventArgs e)
        {
            mUpdateTimer.Dispose();
            mMainView.SetStatusMessage("Error occurred while loading data ", true, 0, false);
            mMainView.ShowError(e.Error);
        }

        /// <summary>
        /// Has an empty body, so calling it releases nothing.
        /// </summary>
        public void Deinitialize()
        {
            
        }
    }
}
