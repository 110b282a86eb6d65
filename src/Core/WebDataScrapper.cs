/*
 * Scrapes race-form data from a website into meetings, races and participants for today and
 * tomorrow. FetchWebData starts one background thread that, for each day, reads the meetings page,
 * then each meeting's race list, and queues every race. FetchRaces hands the queue to RaceScrapper
 * workers, each parsing one race page per thread and taking its next race from its completion
 * handler. Meanwhile the calling thread polls until all workers are done or one fails. Progress
 * goes into State, and the outcome is reported through ScrapeCompleted, WebSiteProblems or
 * ErrorOccured, all raised on background threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

using ElviTec.Core.Data;

using HtmlAgilityPack;
using NLog;

namespace ElviTec.Core
{
    public class WebDataScrapper
    {
        /// <summary>
        /// Number of RaceScrapper workers fetching race pages at the same time; fewer are made when
        /// a day has fewer races.
        /// </summary>
        private const int WEB_STREAMS = 5;
        /// <summary>
        /// Upper bound on the last starts kept for each participant by FetchLastStarts.
        /// </summary>
        public  const int MAX_LAST_STARTS = 4;
        private const string BASE_URL = "http://www.skyracing.com.au/";
        /// <summary>
        /// Page paths are relative; every WebClient here sets BASE_URL as its BaseAddress so they
        /// resolve against it.
        /// </summary>
        private const string HOME_PAGE_TODAY = "tab/form/index.php";
        private const string HOME_PAGE_TOMORROW = "tab/form/index.php?plusday=1";

        public event EventHandler<ErrorEventArgs> ErrorOccured;
        public event EventHandler<ErrorEventArgs> WebSiteProblems;
        public event EventHandler              ScrapeCompleted;
        public event EventHandler              StateChanged;

        /// <summary>
        /// Shared by the threads of a fetch: the fetch thread sets state and message, and race
        /// workers write percent and message while holding the queue lock.
        /// </summary>
        public ScrapperState State { get; private set; }

        /// <summary>
        /// Replaced as a whole when a day's fetch finishes. FetchRaces has already waited for every
        /// race by then, so the list assigned is complete.
        /// </summary>
        public List<Meeting> TodayMeetings { get; private set; }
        public List<Meeting> TomorrowMeetings { get; private set; }

        private Logger mLogger = LogManager.GetCurrentClassLogger();

        public WebDataScrapper()
        {
            State = new ScrapperState();
            TodayMeetings = new List<Meeting>();
            TomorrowMeetings = new List<Meeting>();
        }

        /// <summary>
        /// Starts to fetch web data
        /// </summary>
        public void FetchWebData()
        {
            // Returns at once; a background thread does not keep the process alive, so a fetch in
            // progress ends with the application.
            var thread = new Thread(FetchDataAsync);
            thread.IsBackground = true;
            thread.Start();
        }

        // --- Private implementation ---

        private void FetchDataAsync()
        {
            try
            {
                mLogger.Debug("Start fetch data");

                mLogger.Debug("Fetch today meeting list");
                // Today's phase spans 0 to 50 percent and tomorrow's 50 to 100, because FetchRaces
                // adds up to 50 on top of the percent in place when it starts.
                OnStateChanged(ScrapperStateType.FetchingData, "Fetching today meetings data...", 0);
                bool problemWithWebSiteToday;
                TodayMeetings = FetchDayMeetings(HOME_PAGE_TODAY, out problemWithWebSiteToday);

                mLogger.Debug("Fetch tomorrow meeting list");
                OnStateChanged(ScrapperStateType.FetchingData, "Fetching tomorrow meetings data...", 50);
                bool problemWithWebSiteTomorrow;
                // An exception during today's fetch skips this line, so TomorrowMeetings keeps its
                // previous content.
                TomorrowMeetings = FetchDayMeetings(HOME_PAGE_TOMORROW, out problemWithWebSiteTomorrow);

                OnStateChanged(ScrapperStateType.Idle, "Fetching data completed", 100);
                mLogger.Debug("Fetching data completed");
                // Raised before WebSiteProblems, so listeners already have the data when told part
                // of it is missing.
                OnScrapeCompleted();

                if (problemWithWebSiteToday || problemWithWebSiteTomorrow)
                {
                    OnWebSiteProblems("Unable to load some data from website. Try again later");
                }
            }
            catch (Exception ex)
            {
                mLogger.ErrorException("Fetching data failed", ex);
                // On failure State is left at FetchingData and ScrapeCompleted is not raised.
                OnErrorOccured(ex.Message);
            }
        }

        /// <summary>
        /// Returns one Meeting per row of the day page, in page order, with its Races filled by
        /// FetchRaces before returning. problemWithWebSite is true when any meeting page lacked a
        /// race selector; such a meeting is still returned, with no races.
        /// </summary>
        private List<Meeting> FetchDayMeetings(string url, out bool problemWithWebSite)
        {
            WebClient webClient = new WebClient();
            webClient.BaseAddress = BASE_URL;

            List<Meeting> meetings = new List<Meeting>();

            List<string> meetingsNames, meetingsLinks, tracksStates;
            // The three lists are parallel: index i of each describes the same meeting.
            FetchMeetingsInfo(webClient, url, out meetingsNames, out meetingsLinks, out tracksStates);

            Queue<RaceInfo> racesQueue = new Queue<RaceInfo>();
            problemWithWebSite = false;
            for (int i = 0; i < meetingsNames.Count; i++)
            {
                List<string> raceNames, raceLinks;
                bool websiteFetched = FetchRacesInfo(webClient, meetingsLinks[i], out raceNames, out raceLinks);
                if (!websiteFetched)
                {
                    problemWithWebSite = true;
                }

                var meeting = new Meeting();
                meeting.Name  = meetingsNames[i];
                meeting.Track = tracksStates[i];
                meetings.Add(meeting);
                for (int raceIndex = 0; raceIndex < raceNames.Count; raceIndex++)
                {
                    RaceInfo raceInfo = new RaceInfo();
                    raceInfo.Meeting = meeting;
                    raceInfo.Link = raceLinks[raceIndex];
                    raceInfo.Name = raceNames[raceIndex];
                    raceInfo.Index = raceIndex;
                    racesQueue.Enqueue(raceInfo);
                    // Workers finish in any order, so each race gets a null slot at its Index, and
                    // the completion handler writes into that slot. For a meeting with three
                    // races, Races becomes [null, null, null], and if the second race finishes
                    // first, Races[1] is set first.
                    meeting.Races.Add(null); // Reserve a place for race
                }
            }

            FetchRaces(racesQueue);

            return meetings;
        }

        /// <summary>
        /// Blocks until every queued race is stored in its meeting, then returns, or until a worker
        /// fails, then throws with that worker's message.
        /// </summary>
        private void FetchRaces(Queue<RaceInfo> racesQueue)
        {
            OnStateChanged(ScrapperStateType.FetchingData, "Fetching races data...");
            // Races add up to 50 points on top of this value; with base 50 and 8 races, 2 loaded
            // gives 50 + 2/8*50 = 62.5.
            double basePercent = State.PercentCompleted; // Starting percent

            // Create race scrappers
            List<RaceScrapper> scrappers      = new List<RaceScrapper>();
            List<RaceScrapper> finishedScrappers = new List<RaceScrapper>();
            bool isErrorOccured = false;
            string error = null;
            // The queue doubles as the lock object. Every Dequeue, and every update to the shared
            // counters and lists, happens while holding it.
            object syncObj = racesQueue;

            int racesCount  = racesQueue.Count;
            int racesLoaded = 0;

            for (int i = 0; i < WEB_STREAMS; i++)
            {
                // Nothing is dequeued in this loop, so it creates min(WEB_STREAMS, race count)
                // workers: 3 races give 3 workers. With no races, the wait loop ends on its first
                // check because both worker lists are empty.
                if (racesQueue.Count > 0)
                {
                    var scrapper = new RaceScrapper();
                    scrapper.ErrorOccured += (sender, e) =>
                    {
                        lock (syncObj)
                        {
                            // Only the first error message is kept; later ones are dropped.
                            if (!isErrorOccured)
                            {
                                error = e.Error;
                                isErrorOccured = true;
                            }
                        }
                    };
                    scrapper.ScrapeCompleted += (sender, e) =>
                    {
                        lock (syncObj)
                        {
                            // After an error, a finishing worker takes no further race and is
                            // never added to finishedScrappers; the wait loop exits through the
                            // error instead.
                            if (isErrorOccured) return;

                            racesLoaded++;
                            State.PercentCompleted = basePercent + (double)racesLoaded / racesCount * 50;
                            State.Message = string.Format("Fetching races data [{0}]...", e.Race.Name);

                            var targetScrapper = (RaceScrapper)sender;
                            var meeting = targetScrapper.RaceInfo.Meeting;
                            meeting.Races[targetScrapper.RaceInfo.Index] = e.Race;
                            // The worker pulls its next race here, under the lock, so two workers
                            // never take the same race. When the queue is empty the worker is
                            // marked finished and its thread ends.
                            if (racesQueue.Count > 0)
                            {
                                var raceInfo = racesQueue.Dequeue();
                                targetScrapper.FetchRaceAsync(raceInfo);
                            }
                            else
                            {
                                finishedScrappers.Add(targetScrapper);
                            }
                        }
                    };
                    scrappers.Add(scrapper);
                }
            }

            // The first batch is dequeued under the lock too, because a scrapper started here may
            // finish and dequeue its next race before this loop ends.
            lock (syncObj)
            {
                for (int i = 0; i < scrappers.Count; i++)
                {
                    if (racesQueue.Count > 0)
                    {
                        // Each worker created above gets exactly one race here, since there are no
                        // more workers than races.
                        scrappers[i].FetchRaceAsync(racesQueue.Dequeue());
                    }
                }
            }

            while (true)
            {
                // Polls instead of waiting on a signal, so completion or failure is noticed up to
                // 300 ms late.
                Thread.Sleep(300);

                bool takeLock = false;
                try
                {
                    // Monitor.Enter with the ref flag, plus the finally block, releases the lock
                    // even when the exception below is thrown.
                    Monitor.Enter(syncObj, ref takeLock);

                    if (isErrorOccured)
                    {
                        throw new Exception(error);
                    }

                    // Equal counts mean each worker found the queue empty after its last race, so
                    // every race is stored.
                    if (scrappers.Count == finishedScrappers.Count)
                    {
                        return;
                    }
                }
                finally
                {
                    if (takeLock) Monitor.Exit(syncObj);
                }
            }
        }

        /// <summary>
        /// Reads a day page into three parallel lists of meeting names, links and track states.
        /// Node and cell indices here count text nodes as well as elements, because they index
        /// ChildNodes directly.
        /// </summary>
        private void FetchMeetingsInfo(WebClient webClient, string page, out List<string> meetingsNames, out List<string> meetingsLinks, out List<string> tracksStates)
        {
            mLogger.Debug("Fetch meetings info");
            meetingsNames = new List<string>();
            meetingsLinks = new List<string>();
            tracksStates = new List<string>();

            using (Stream stream = webClient.OpenRead(page))
            {
                HtmlDocument doc = new HtmlDocument();
                doc.OptionFixNestedTags = true;
                doc.Load(stream);

                HtmlNode wrapper         = doc.DocumentNode.SelectSingleNode("//*[@id=\"wrapper\"]");
                HtmlNode meetingListNode = null;
                var nodes = wrapper.ChildNodes;
                for (int i = 0; i < nodes.Count; i++)
                {
                    var node = nodes[i];
                    // The meeting list is the node two children after the heading that mentions
                    // "Race Meetings". Without such a heading meetingListNode stays null, and the
                    // next access throws, failing the whole fetch.
                    if (node.Id == "heading" && node.InnerText.Contains("Race Meetings"))
                    {
                        meetingListNode = nodes[i + 2];
                        break;
                    }
                }
                var meetingNodes = meetingListNode.ChildNodes;
                // The first three child nodes are skipped, and only nodes that have children are
                // read as meeting rows.
                for (int i = 3; i < meetingNodes.Count; i++)
                {
                    var cells = meetingNodes[i].ChildNodes;
                    if (cells.Count > 0)
                    {
                        string meetingNameText = cells[1].InnerText.Trim();
                        // A row with this text ends the list, so a day without meetings yields
                        // three empty lists.
                        if (meetingNameText.Contains("not currently available"))
                        {
                            break;
                        }

                        // The link is the text between the first two single quotes of the first
                        // attribute on the first node of cell 5. For example, an attribute
                        // "f('a.php')" gives "a.php", which is stored as "tab/form/a.php".
                        string linkText = cells[5].ChildNodes[0].Attributes[0].Value;
                        string[] linkWords = linkText.Split('\'');
                        string link = linkWords[1];
                        meetingsNames.Add(meetingNameText);
                        meetingsLinks.Add("tab/form/" + link);
                        string trackState = cells[9].InnerText.Trim();
                        tracksStates.Add(trackState);
                    }
                }

                stream.Close();
            }
        }

        /// <summary>
        /// Returns false, with empty lists, when the page lacks the race selector. Otherwise it
        /// lists each option's value as the race link and its text as the race name, in page order.
        /// </summary>
        private bool FetchRacesInfo(WebClient webClient, string meetingLink, out List<string> raceNames, out List<string> raceLinks)
        {
            bool isWebSitePrepared = true;
            mLogger.Debug("Fetch races info from {0}", meetingLink);
            raceNames  = new List<string>();
            raceLinks  = new List<string>();

            using (Stream stream = webClient.OpenRead(meetingLink))
            {
                HtmlDocument doc          = new HtmlDocument();
                doc.OptionFixNestedTags   = false;
                doc.Load(stream);

                HtmlNode raceSelectListNode = doc.DocumentNode.SelectSingleNode("//*[@id=\"selector\"]/div[2]");
                if (raceSelectListNode != null)
                {
                    var racesNodes = raceSelectListNode.ChildNodes[1].ChildNodes;
                    for (int i = 0; i < racesNodes.Count; i++)
                    {
                        if (racesNodes[i].Name == "option")
                        {
                            string raceLink = racesNodes[i].Attributes["value"].Value;
                            // The race name is the option's own text, which the parser keeps
                            // inside the option element.
                            string raceName = racesNodes[i].InnerText.Trim();
                            raceNames.Add(raceName);
                            raceLinks.Add(raceLink);
                        }
                    }
                }
                else
                {
                    // Website prepared incorrectly
                    isWebSitePrepared = false;
                }

                stream.Close();
            }

            return isWebSitePrepared;
        }

        /// <summary>
        /// Fetches and parses one race page per call on its own thread, trying up to three times,
        /// and reports either the Race or the last error message through its events. The same
        /// instance is reused for its next race, started from inside its completion handler.
        /// </summary>
        private class RaceScrapper
        {
            private const int MAX_TRY_COUNT = 3;

            public event EventHandler<ErrorEventArgs> ErrorOccured;
            public event EventHandler<RaceEventArgs>  ScrapeCompleted;

            public RaceInfo RaceInfo { get; private set; }

            /// <summary>
            /// Shared by all instances so each gets its own logger name, RaceScrapper[0],
            /// RaceScrapper[1] and so on. Only constructors touch it, and they run on the fetch
            /// thread.
            /// </summary>
            private static int mScrapperIndex = 0;
            private Logger mLogger;

            public RaceScrapper()
            {
                string loggerName = string.Format("RaceScrapper[{0}]", mScrapperIndex);
                mLogger = LogManager.GetLogger(loggerName);
                mScrapperIndex++;
            }

            public void FetchRaceAsync(RaceInfo raceInfo)
            {
                // Set before the thread starts so the completion handler can read it through the
                // sender.
                RaceInfo = raceInfo;
                var thread = new Thread(ExecuteFetch);
                thread.IsBackground = true;
                thread.Start(raceInfo);
            }

            private void ExecuteFetch(object raceInfoObj)
            {
                Race race = null;
                Exception fetchException = null;
                for (int tryCount = 0; tryCount < MAX_TRY_COUNT; tryCount++)
                {
                    // A fresh Race for each try, so participants from a failed attempt are not
                    // carried into the next.
                    race = new Race();
                    fetchException = null;
                    try
                    {
                        WebClient webClient     = new WebClient();
                        webClient.BaseAddress   = BASE_URL;

                        RaceInfo raceInfo = (RaceInfo)raceInfoObj;
                        race.Name = raceInfo.Name;

                        using (Stream stream = webClient.OpenRead(raceInfo.Link))
                        {
                            HtmlDocument doc          = new HtmlDocument();
                            doc.OptionFixNestedTags   = true;
                            doc.Load(stream);

                            HtmlNode pageDocumentNode = doc.DocumentNode;

                            HtmlNode reportTableNode = pageDocumentNode.SelectSingleNode("//*[@id=\"report\"]");
                            // A page without the report table is not an error: the race is
                            // reported with no participants and no distance.
                            if (reportTableNode != null)
                            {
                                HtmlNode raceDistanceNode = pageDocumentNode.SelectSingleNode("//*[@id=\"topleft\"]/table[2]/tr/td[1]");
                                string raceDistanceText   = raceDistanceNode.InnerText;
                                string[] raceDistanceWords = raceDistanceText.Split(new []{ ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                // The distance is the second space-separated word of the cell,
                                // parsed with the invariant culture; "Distance 1200" gives 1200.
                                double raceDistance = double.Parse(raceDistanceWords[1], CultureInfo.InvariantCulture);
                                race.Distance = raceDistance;

                                var rows = reportTableNode.ChildNodes;
                                // Counts every runner row reached here, scratched ones included,
                                // so each runner keeps its place: if the second row is scratched,
                                // the third runner still gets TabNumber 3.
                                int tabNumber = 0;
                                // Nodes before index 4 are skipped; this index counts text nodes
                                // too.
                                for (int i = 4; i < rows.Count; i++)
                                {
                                    var node = rows[i];
                                    if (node.NodeType == HtmlNodeType.Element)
                                    {
                                        mLogger.Debug("Fetch participant {0}", tabNumber + 1);

                                        if (!node.Attributes["class"].Value.Contains("scratched"))
                                        {
                                            var participant = new Participant();
                                            // FetchRowCells returns element cells only, so these
                                            // cell indices skip text nodes.
                                            var cells = FetchRowCells(node);

                                            participant.TabNumber = tabNumber + 1;
                                            participant.FormLine = cells[1];
                                            participant.Horse = cells[2];
                                            participant.Jokey = cells[6];

                                            // Each runner row is followed by a detail row. This
                                            // moves i past text nodes to that element, so the
                                            // outer loop resumes after the detail row.
                                            i++;
                                            for (; i < rows.Count; i++)
                                            {
                                                if (rows[i].NodeType == HtmlNodeType.Element)
                                                {
                                                    break;
                                                }
                                            }

                                            // The runner type is optional and is left unset when
                                            // this cell is missing.
                                            HtmlNode typeNode = rows[i].SelectSingleNode("td/table[1]/tr[5]/td[2]");
                                            if (typeNode != null)
                                            {
                                                participant.Type = typeNode.InnerText;
                                            }

                                            HtmlNode lastStartsNode = rows[i].SelectSingleNode("td/table[2]");

                                            participant.LastStarts = FetchLastStarts(lastStartsNode);

                                            race.Participants.Add(participant);
                                        }
                                        else
                                        {
                                            mLogger.Debug("It was scratched. Skipping.");
                                        }
                                        tabNumber++;
                                    }
                                }
                            }

                            stream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        fetchException = ex;
                        mLogger.Error(ex.Message);
                    }

                    // A successful try ends the loop; after three failures only the last
                    // exception's message is reported.
                    if (fetchException == null)
                    {
                        break;
                    }
                }

                if (fetchException != null)
                {
                    OnErrorOccured(fetchException.Message);
                }
                else
                {
                    OnScrapeCompleted(race);
                }
            }

            /// <summary>
            /// Parses up to MAX_LAST_STARTS rows of a runner's last-starts table, skipping the
            /// first element row and any "last win" row. A value that does not parse throws, which
            /// fails the current try in ExecuteFetch.
            /// </summary>
            private List<LastStartInfo> FetchLastStarts(HtmlNode lastStartsNode)
            {
                mLogger.Debug("Fetch last starts data");
                List<LastStartInfo> lastStarts = new List<LastStartInfo>();

                var lines = lastStartsNode.ChildNodes;
                bool isFirstLineSkipped = false;
                for (int i = 0; i < lines.Count; i++)
                {
                    if (lines[i].NodeType == HtmlNodeType.Element)
                    {
                        if (isFirstLineSkipped)
                        {
                            mLogger.Debug("Fetch last start {0} data", lastStarts.Count);

                            var cells = FetchRowCells(lines[i]);
                            string position = cells[0];
                            if (position.ToLower().Contains("last win"))
                            {
                                // Skip last win
                                mLogger.Debug("It is last win. Skipping.");
                                // A "last win" row does not count toward MAX_LAST_STARTS.
                                continue;
                            }

                            // The position is the number before the slash: "3/10" gives 3.
                            string[] positionWords = position.Split('/');
                            int pos         = int.Parse(positionWords[0]);

                            LastStartInfo startInfo = new LastStartInfo();
                            // Trailing "l" marks are cut after lowercasing, so "1.5L" gives 1.5. A
                            // winner's margin must still parse, but is then set to 0.
                            string marginText = cells[1].ToLower().TrimEnd('l');
                            startInfo.Margin  = double.Parse(marginText, CultureInfo.InvariantCulture);
                            if (pos == 1)
                            {
                                startInfo.Margin = 0;
                            }
                            startInfo.Venue = cells[2];
                            startInfo.Distance = double.Parse(cells[4], CultureInfo.InvariantCulture);
                            startInfo.Weight = double.Parse(cells[6], CultureInfo.InvariantCulture);
                            // The barrier is the last piece left after splitting on parentheses:
                            // "(4)" gives 4.
                            string[] barrierWords = cells[7].Split(new[]{'(', ')'}, StringSplitOptions.RemoveEmptyEntries);
                            startInfo.Barrier = double.Parse(barrierWords[barrierWords.Length - 1], CultureInfo.InvariantCulture);
                            // Times are minutes and seconds: "1:10.25" gives 1*60 + 10.25 = 70.25
                            // seconds.
                            string[] timeWords = cells[11].Split(':');
                            int mins           = int.Parse(timeWords[0]);
                            double seconds     = double.Parse(timeWords[1], CultureInfo.InvariantCulture);
                            startInfo.TimeSeconds = mins*60 + seconds;
                            startInfo.Track    = cells[13];

                            lastStarts.Add(startInfo);
                            if (lastStarts.Count == MAX_LAST_STARTS)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Skip first line (doesn't contain last starts data)
                            isFirstLineSkipped = true;
                        }
                    }
                }

                return lastStarts;
            }

            /// <summary>
            /// Returns the trimmed inner text of a row's element children, so cell indices ignore
            /// whitespace text nodes.
            /// </summary>
            private List<string> FetchRowCells(HtmlNode node)
            {
                List<string> cells = new List<string>();
                var nodes = node.ChildNodes;
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].NodeType == HtmlNodeType.Element)
                    {
                        cells.Add(nodes[i].InnerText.Trim());
                    }
                }

                return cells;
            }

            private void OnScrapeCompleted(Race race)
            {
                if (ScrapeCompleted != null)
                {
                    ScrapeCompleted(this, new RaceEventArgs(race));
                }
            }

            private void OnErrorOccured(string error)
            {
                if (ErrorOccured != null)
                {
                    ErrorOccured(this, new ErrorEventArgs(error));
                }
            }
        }

        /// <summary>
        /// Ties a queued race to its meeting and to the slot at Index in that meeting's Races.
        /// </summary>
        private class RaceInfo
        {
            public Meeting Meeting { get; set; }
            public string Name { get; set; }
            public string Link { get; set; }
            public int Index { get; set; }
        }

        private void OnErrorOccured(string error)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this, new ErrorEventArgs(error));
            }
        }

        private void OnWebSiteProblems(string error)
        {
            if (WebSiteProblems != null)
            {
                WebSiteProblems(this, new ErrorEventArgs(error));
            }
        }

        private void OnScrapeCompleted()
        {
            if (ScrapeCompleted != null)
            {
                ScrapeCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null message clears State.Message. PercentCompleted changes only when a percent is
        /// passed, which lets FetchRaces keep the current percent as its base.
        /// </summary>
        private void OnStateChanged(ScrapperStateType state, string message = null, double? percent = null)
        {
            State.State = state;
            State.Message = message;
            if (percent != null)
            {
                State.PercentCompleted = percent.Value;
            }

            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises StateChanged after setting a new percent only, leaving State.State and
        /// State.Message as they are.
        /// </summary>
        private void OnStateChanged(double? percent = null)
        {
            if (percent != null)
            {
                State.PercentCompleted = percent.Value;
            }

            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }
    }
}
