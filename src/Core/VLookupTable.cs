using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NLog;

namespace ElviTec.Core
{
    /// <summary>
    /// Contains a table look up table for track time.
    /// The VLookup table consists of:
    /// Track Name,Track State,Distance,Time
    /// The track name and track state are the keys.
    /// </summary>
    class VLookupTable
    {
        Logger mLogger = LogManager.GetCurrentClassLogger();
        // Dictionary that contains the following
        // Track - Dictionary of track states
        //           List of distances and times
        Dictionary<string, Dictionary<string, List<Tuple<int, double>>>> mTable;

        // The track name list
        ShortNamesList mShortNamesList;
        
        /// <summary>
        /// Constructor that creates the vlookup table
        /// </summary>
        public VLookupTable(ShortNamesList shortNamesList)
        {
            // The correction for a race that is d metres (1 to 20) past the nearest shorter listed
            // distance is at index d-1. For example, 3 metres over adds 0.1 seconds.
            mCorrectionTimeTable = new double[] { 0.0, 0.0, 0.1, 0.2, 0.2, 0.3, 0.3, 0.4, 0.45, 0.5, 0.5, 0.6, 0.6, 0.6, 0.7, 0.7, 0.7, 0.9, 0.9, 1.0 };
            mShortNamesList = shortNamesList;
            
            // Keys are track name, then track state, both lower-cased. Each key pair maps to a
            // list of distances and times.
            mTable = new Dictionary<string, Dictionary<string, List<Tuple<int, double>>>>();
        }
        /// <summary>
        /// Loads a csv vlooksup table
        /// </summary>
        /// <param name="filename"></param>
        public void Load(string filename)
        {
            char separator = ',';
            using (StreamReader sr = File.OpenText(filename))
            {
                // Read the columns
                string line1 = sr.ReadLine();
                // Whichever separator splits the header into more fields is used. On a tie, comma
                // stays the separator.
                int line1SemicolonSplit = line1.Split(';').Length;
                if (line1SemicolonSplit > line1.Split(',').Length)
                {
                    separator = ';';
                }
                
                // The header row holds one track name per column. The data cell in column i is
                // filed under the track named by header i.
                string[] trackNames = SplitAndTrim(line1, separator);

                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // Each cell reads "distance(state)time". An empty cell is skipped, so columns
                    // may be ragged.
                    string[] cols = SplitAndTrim(line, separator);
                    for (int i = 0; i < cols.Length; i++)  // Loop for all
                    {
                        // if we have data in this field (set of columns)
                        if (!string.IsNullOrEmpty(cols[i]))
                        {
                            // Split into the three elements in the () 60(0), or 0
                            string[] timesplit = cols[i].Split(new char[] { '(', ')' });
                            // A cell without exactly one "(...)" group stops the whole load with a
                            // DataException. Values added before it stay in the table.
                            if (timesplit.Length != 3)
                            {
                                string msg = string.Format("Can't parse value around '{0}'", cols[i]);
                                mLogger.Error(msg);
                                throw new DataException(msg);
                            }
                            int distance = int.Parse(timesplit[0]);
                            string trackState = timesplit[1].Trim().ToLower();
                            // Time may be "m.ss.frac" or "m.ss". A two-part value whose first
                            // number is over 30 is read as "ss.frac" instead.
                            string[] timevalue = timesplit[2].Split('.');
                            int minutes = int.Parse(timevalue[0]);
                            int seconds = int.Parse(timevalue[1]);
                            int fraction = 0;
                            int fractionDigits = 0;
                            if (timevalue.Length == 3)
                            {
                                if (!string.IsNullOrEmpty(timevalue[2].Trim()))
                                {
                                    fraction = int.Parse(timevalue[2]);
                                    fractionDigits = timevalue[2].Trim().Length;
                                }
                            }
                            else
                            {
                                if (minutes > 30)    // It is a stat based on seconds.
                                {
                                    // For example, "58.34" becomes 0 minutes, 58 seconds and 34 as
                                    // the fraction, giving 58.34 seconds.
                                    fraction = seconds;
                                    fractionDigits = timevalue[1].Trim().Length;
                                    seconds = minutes;
                                    minutes = 0;
                                }
                            }
                            // Shifts the fraction digits below one second by their count. For
                            // example, 5 gives 0.5, 45 gives 0.45 and 06 gives 0.06, so "1.02.5"
                            // gives 62.5 seconds.
                            double fractionSeconds = fraction / Math.Pow(10, fractionDigits);
                            double time = (minutes * 60) + seconds + fractionSeconds;
                            string track = trackNames[i];
                            AddValue(track, trackState, distance, time);
                        }
                    }
                }
            }
            // Order our track state distance lists
            foreach (var ts in mTable)
            {
                foreach (var td in ts.Value)
                {
                    // Sorting by distance is required because GetRaceParTime scans upward and
                    // stops at the first distance that reaches the target.
                    td.Value.Sort(delegate(Tuple<int, double> pair1, Tuple<int, double> pair2) { return pair1.Item1.CompareTo(pair2.Item1); });
                }
            }

        }
        /// <summary>
        /// Add a single value, if it doesn't exists 
        /// </summary>
        private void AddValue(string trackName, string trackState, int distance, double time)
        {
            // Try and find the track dictionary
            Dictionary<string, List<Tuple<int, double>>> trackStateDictionary;
            // Tracks and states are created on first use, so any new name in the file adds a new
            // key.
            if (!mTable.TryGetValue(trackName, out trackStateDictionary))
            {
                // we dont have that track- name add it
                trackStateDictionary = new Dictionary<string, List<Tuple<int, double>>>();
                mTable.Add(trackName, trackStateDictionary);
            }
            // Check for the track state
            List<Tuple<int, double>> distanceList;
            if (!trackStateDictionary.TryGetValue(trackState, out distanceList))
            {
                // We don't have that track state - add it
                distanceList = new List<Tuple<int, double>>();
                trackStateDictionary.Add(trackState, distanceList);
            }
            // Add the distance and time to the distance list - only if it is unique.
            if (distanceList.FirstOrDefault(pair1 => distance == pair1.Item1) != null)
            {
                // A repeated track, state and distance aborts the load rather than keeping either
                // value.
                string msg = string.Format("Data value for [{0}, {1}, {2}] already exists.", trackName, trackState, distance);
                mLogger.Error(msg);
                throw new ArgumentException(msg);
            }
            distanceList.Add(new Tuple<int, double>(distance, time));
        }
        /// <summary>
        /// Split a string into components and trim
        /// </summary>
        private static string[] SplitAndTrim(string line, char separator)
        {
            string[] splits = line.Split(separator);
            for (int i = 0; i < splits.Length; i++)
            {
                // Lower-casing here makes all keys case-insensitive against the lower-cased
                // lookups.
                splits[i] = splits[i].Trim().ToLower();
            }
            return splits;
        }
        /// <summary>
        /// The array that holds any correction values
        /// </summary>
        double[] mCorrectionTimeTable;

        /// <summary>
        /// Gets the race par time
        /// </summary>
        /// <param name="track">Name of the track</param>
        /// <param name="trackState">State of the track</param>
        /// <param name="distance">Distance of the race</param>
        /// <returns>The predicted time in seconds, or null if not found</returns>
        public double? GetRaceParTime(string track, string trackState, int distance)
        {
            // If the track name is a short name, convert it to the long name
            // eg W - White City, M - Moonee Valley, R - Flemington, etc
            string[] splits = track.ToLower().Split(new char[]{'(', ')'});
            // Any bracketed suffix after the track name is dropped before the name is matched.
            string trimmedTrackName = splits[0].Trim();
            string longTrackName = string.Empty;
            // Only short names are translated. Any other name leaves longTrackName empty, and the
            // lookup then reports the track as missing.
            if (mShortNamesList.Contains(trimmedTrackName))
            {
                longTrackName = mShortNamesList.GetLongName(trimmedTrackName);
            }
            trackState = trackState.ToLower();
            double time = 0.0;
            bool foundValue = false;
            // find the track
            Dictionary<string, List<Tuple<int, double>>> trackStateList;
            if (mTable.TryGetValue(longTrackName, out trackStateList))
            {
                // find the track state
                List<Tuple<int, double>> distanceList;
                if (trackStateList.TryGetValue(trackState, out distanceList))
                {
                    // find the distance
                    bool durationFound = false;

                    int lastEntryDistance = 0;
                    double lastEntryValue = 0.0;
                    // loop for each
                    for (int i = 0; i < distanceList.Count; i++)
                    {
                        Tuple<int, double> entry = distanceList[i];
                        // Exact Match
                        if (entry.Item1 == distance)
                        {
                            durationFound = true;
                            time = entry.Item2;
                            break;
                        }
                        // Passed it - we are chokas
                        if (entry.Item1 >= distance)
                        {
                            // Past this point, lastEntry holds the largest listed distance below
                            // the request.
                            break;
                        }
                        lastEntryDistance = entry.Item1;
                        lastEntryValue = entry.Item2;
                    }
                    // if we haven't found it and we have a last 
                    if (durationFound == false && lastEntryDistance > 0)
                    {
                        int difference = distance - lastEntryDistance;
                        // The difference is at least 1 here, because only strictly shorter entries
                        // are kept, so the index stays within 0..19.
                        if (difference <= 20 ) // restrict to 20m above 
                        {
                            time = lastEntryValue + mCorrectionTimeTable[difference-1];
                            durationFound = true;
                        }
                    }

                    // Check if we didn't find it
                    if (!durationFound)
                    {
                        string msg = string.Format("Can't find distance [{0}] in vlookup table (for [{1}] track and [{2}] state).", distance, longTrackName, trackState);
                        // Every miss is only logged. The caller sees null and no exception.
                        mLogger.Error(msg);
                    }
                    else
                    {
                        foundValue = true;
                    }
                }
                else
                {
                    string msg = string.Format("Can't find track state [{0}] in vlookup table (for [{1}] track).", trackState, longTrackName);
                    mLogger.Error(msg);
                }
            }
            else
            {
                string msg = string.Format("Can't find track [{0}] in vlookup table.", track);
                mLogger.Error(msg);
            }
            // Right - return either null or the time
            if (foundValue)
            {
                return time; 
            }
            return null;
        }
    }
}
