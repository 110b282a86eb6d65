/*
 * Defines the view that the controller drives. Its events report date, track, race, reload and
 * export requests, and its setters push tracks, races, ratings, status and filter state back to
 * the screen.
 */
using System;
using System.Collections.Generic;

namespace ElviTec
{
    /// <summary>
    /// The controller casts these values to array indexes, so their order matters.
    /// </summary>
    public enum Date
    {
        Today,
        Tomorrow,
    }

    interface IMainView
    {
        event EventHandler DateChanged;
        event EventHandler TrackChanged;
        event EventHandler RaceChanged;
        event EventHandler ReloadeDataNeed;
        event EventHandler<FileNameEventArgs> ExportAllRacesNeeded;
        RatingsFilter Filter { get; }

        void SetTracks(List<string> tracks);
        void SetRaces(List<string> races);
        void SetRatings(List<ParticipantRating> ratings);
        void SetStatusMessage(string message, bool isError = false, double percentComplete = 0, bool isProgressBarVisible = false);
        void ShowError(string message);
        void UpdateFilter(RatingsFilter filter);
        void SetFilterEnables(bool isEnable);
        /// <summary>
        /// Returns the pairs the user supplied for the given short names; the controller adds each
        /// returned pair as short name and long name.
        /// </summary>
        List<Tuple<string, string>> SetMissingNames(List<Tuple<string, string>> names);
    }
}
