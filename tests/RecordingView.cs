/*
 * Every setter takes the lock on this object, because the controller calls them from load threads
 * while WaitFor reads the same fields under that lock. The Choose methods store the new filter and
 * then raise the matching event on the test thread, so the controller's handler has finished by
 * the time they return. An event can only be raised after Initialize has subscribed to it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace ElviTec.Tests
{
    /// <summary>
    /// Stands where FormMain stands for MainController: records what it is handed and raises the
    /// view's events with the filter a user's choice would give.
    /// </summary>
    class RecordingView : IMainView
    {
        public event EventHandler DateChanged;
        public event EventHandler TrackChanged;
        public event EventHandler RaceChanged;
        public event EventHandler ReloadeDataNeed;
        public event EventHandler<FileNameEventArgs> ExportAllRacesNeeded;

        public RatingsFilter Filter { get; private set; }

        /// <summary>
        /// Items in order: message, error flag, percent complete, progress-bar visibility.
        /// </summary>
        public List<Tuple<string, bool, double, bool>> Statuses = new List<Tuple<string, bool, double, bool>>();
        public List<string> Errors = new List<string>();
        /// <summary>
        /// Null until the controller first hands over a list. The list is stored as handed, not
        /// copied.
        /// </summary>
        public List<string> Tracks;
        public List<string> Races;
        public List<ParticipantRating> Ratings;
        public bool FilterEnabled;
        /// <summary>
        /// Null until the controller asks for missing names.
        /// </summary>
        public List<Tuple<string, string>> AskedNames;
        /// <summary>
        /// The user's answer in the Missing Short Names dialog; Cancel by default.
        /// </summary>
        public Func<List<Tuple<string, string>>, List<Tuple<string, string>>> Answer = names => new List<Tuple<string, string>>();

        public RecordingView()
        {
            // Starts on today with both indices at -1, the same values ChooseDate passes.
            Filter = new RatingsFilter(Date.Today, -1, -1, false);
        }

        public void SetTracks(List<string> tracks) { lock (this) Tracks = tracks; }
        public void SetRaces(List<string> races) { lock (this) Races = races; }
        public void SetRatings(List<ParticipantRating> ratings) { lock (this) Ratings = ratings; }
        public void ShowError(string message) { lock (this) Errors.Add(message); }
        public void UpdateFilter(RatingsFilter filter) { lock (this) Filter = filter; }
        public void SetFilterEnables(bool isEnable) { lock (this) FilterEnabled = isEnable; }

        public void SetStatusMessage(string message, bool isError = false, double percentComplete = 0, bool isProgressBarVisible = false)
        {
            lock (this) Statuses.Add(Tuple.Create(message, isError, percentComplete, isProgressBarVisible));
        }

        public List<Tuple<string, string>> SetMissingNames(List<Tuple<string, string>> names)
        {
            // The names are copied under the lock, while Answer runs outside it on the
            // controller's thread.
            lock (this) AskedNames = new List<Tuple<string, string>>(names);
            return Answer(names);
        }

        public void ChooseDate(Date date) { Choose(DateChanged, new RatingsFilter(date, -1, -1, false)); }
        /// <summary>
        /// The date is taken from Filter as the controller last updated it, not from the previous
        /// choice.
        /// </summary>
        public void ChooseTrack(int track) { Choose(TrackChanged, new RatingsFilter(Filter.Date, track, -1, false)); }
        public void ChooseRace(int race) { Choose(RaceChanged, new RatingsFilter(Filter.Date, Filter.TrackIndex, race, false)); }
        public void Reload() { ReloadeDataNeed(this, EventArgs.Empty); }
        public void ExportAllRaces(string folder) { ExportAllRacesNeeded(this, new FileNameEventArgs(folder)); }

        private void Choose(EventHandler handler, RatingsFilter filter)
        {
            // Set without the lock, because the choices run on the test thread before the handler.
            Filter = filter;
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Waits until the scrape threads have handed over what the condition looks for.
        /// </summary>
        public void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms, checking the condition under the lock, and gives up with
            // TimeoutException after 60 s.
            var watch = Stopwatch.StartNew();
            while (true)
            {
                lock (this)
                {
                    if (condition())
                    {
                        return;
                    }
                }
                if (watch.Elapsed > TimeSpan.FromSeconds(60))
                {
                    throw new TimeoutException("The view was not handed what the test waits for.");
                }
                Thread.Sleep(50);
            }
        }
    }
}
