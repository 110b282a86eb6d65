/*
 * Each test runs in its own temporary working folder holding copies of the built Data files, so a
 * test that writes shortnames.txt or overwrites a data file leaves the others untouched. All tests
 * share the one FormSite process of the collection and run one after another, because the web
 * proxy and the working folder belong to the whole process. A load finishes on other threads after
 * Initialize returns, so every check waits on RecordingView.WaitFor, using the first message
 * handed to ShowError as the sign that the load is over.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ElviTec.Tests
{
    /// <summary>
    /// The program's jobs through MainController, joined as Program joins it, with the real
    /// scraper, calculator and data files, fetching from the stand-in site.
    /// </summary>
    [Collection(FormSite.COLLECTION)]
    public class MainControllerTests : IDisposable
    {
        /// <summary>
        /// The warning the sample data always produces. It lets a test tell this warning apart from
        /// the message of a real load failure.
        /// </summary>
        private const string PARTIAL_DATA = "Unable to load some data from website. Try again later";

        private FormSite mSite;
        private string mOldFolder;
        private string mFolder;

        public MainControllerTests(FormSite site)
        {
            mSite = site;
            // The default proxy is process-wide, and FailedLoad points it at a dead port, so each
            // test sets it again before it starts.
            FormSite.UseProxy(site.Port);

            // The controller reads and writes Data/ in the working folder, as in the output folder.
            mOldFolder = Directory.GetCurrentDirectory();
            // A fresh GUID keeps the folders of separate tests and runs apart.
            mFolder = Path.Combine(Path.GetTempPath(), "elvitec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(mFolder, "Data"));
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
            {
                File.Copy(file, Path.Combine(mFolder, "Data", Path.GetFileName(file)));
            }
            // Every relative Data/ path, in the controller and in these tests, now resolves inside
            // the copy.
            Directory.SetCurrentDirectory(mFolder);
        }

        public void Dispose()
        {
            // The working folder is restored before the copy is deleted, so the process is never
            // left inside a removed folder.
            Directory.SetCurrentDirectory(mOldFolder);
            Directory.Delete(mFolder, true);
        }

        /// <summary>
        /// Starts the controller and waits for the last thing a load hands the view: the sample
        /// data always ends with the partial-data warning, a failed load with its error.
        /// </summary>
        private RecordingView Load(RecordingView view = null)
        {
            // Passing a view lets a test set Answer before the load asks for missing names.
            view = view ?? new RecordingView();
            // No reference to the controller is kept. The test reaches it only through the events
            // the view raises.
            new MainController().Initialize(view);
            // The Errors list is read under the view's lock while the load threads add to it.
            view.WaitFor(() => view.Errors.Count > 0);
            return view;
        }

        private static ParticipantRating Runner(RecordingView view, string horse)
        {
            // Single throws if the horse is absent from, or repeated in, the race now shown.
            return view.Ratings.Single(r => r.HorseName == horse);
        }

        [Fact]
        public void Load_FetchesBothDaysWithProgressAndEndsReady()
        {
            RecordingView view = Load();

            // Item4 is progress-bar visibility and Item3 is the percentage, so only progress steps
            // are kept: today at 0, tomorrow at 50 and the calculation at 100.
            var fetching = view.Statuses.Where(s => s.Item4).ToList();
            Assert.Contains(fetching, s => s.Item1 == "Fetching today meetings data..." && s.Item3 == 0);
            Assert.Contains(fetching, s => s.Item1 == "Fetching tomorrow meetings data..." && s.Item3 == 50);
            Assert.Contains(fetching, s => s.Item1 == "Calculating ratings..." && s.Item3 == 100);
            Assert.Equal("Ready", view.Statuses.Last().Item1);
            Assert.True(view.FilterEnabled);
            // These are today's meetings in site order. The first of them, Randwick, gives the
            // race list below.
            Assert.Equal(new[] { "Randwick", "Flemington", "Eagle Farm" }, view.Tracks);
            Assert.Equal(new[] { "R1: Maiden Plate", "R2: Class 1 Handicap", "R3: Benchmark 64 Handicap" }, view.Races);
            Assert.Equal(6, view.Ratings.Count);
        }

        [Fact]
        public void MissingVenueNames_AreAskedAndOnlyAnsweredOnesSaved()
        {
            // After a cancelled load the file is expected to hold its original lines in lower
            // case. Answered names are appended in that same lower-case form.
            string[] original = File.ReadAllLines("Data/shortnames.txt").Select(l => l.ToLower()).ToArray();

            RecordingView cancelled = Load();
            // Item1 is the venue abbreviation: HAWK and KEMB appear in the sample data but not in
            // the names file, and they are asked for in that order.
            Assert.Equal(new[] { "HAWK", "KEMB" }, cancelled.AskedNames.Select(n => n.Item1));
            // The default Answer returns an empty list, as Cancel does, so nothing is added.
            Assert.Equal(original, File.ReadAllLines("Data/shortnames.txt"));

            var answered = new RecordingView();
            // The answer maps HAWK to Rosehill and every other asked name to Randwick.
            answered.Answer = names => names.Select(n => Tuple.Create(n.Item1, n.Item1 == "HAWK" ? "Rosehill" : "Randwick")).ToList();
            Load(answered);
            // Each answer is appended as "long,short", in the order the answer lists them.
            Assert.Equal(original.Concat(new[] { "rosehill,hawk", "randwick,kemb" }), File.ReadAllLines("Data/shortnames.txt"));
        }

        [Fact]
        public void Ratings_RateEachStartAgainstParAndMarkWhereNoneCould()
        {
            RecordingView view = Load();
            // Race index 1 of the first track is "R2: Class 1 Handicap".
            view.ChooseRace(1);

            // Caulfield 1600 good and Rosehill 1300 and 1500 good; the third start is on a firm
            // track, which the table lacks.
            ParticipantRating amber = Runner(view, "Amber Harbour");
            // Index 0 is the last start. The unrated third start counts as 0.0, and the average
            // over the three rated starts is (111.02 + 89.34 + 88.66) / 3 = 96.34.
            Assert.Equal(new[] { 111.02, 89.34, 0.0, 88.66 }, amber.LastStartRatings.Select(r => Math.Round(r, 2)));
            Assert.Equal(96.34, Math.Round(amber.AverageRating, 2));
            // One start without a par time is enough to mark the runner, even though the others
            // are still rated and averaged.
            Assert.True(amber.CalculationFailed);
            Assert.Equal(7, amber.TabNo);
            Assert.Equal("Good 4", amber.Track);
            Assert.Equal(1300, amber.Distance);
            Assert.Equal(80, amber.Graph.Width);

            ParticipantRating firstStarter = Runner(view, "Golden Flame");
            Assert.False(firstStarter.CalculationFailed);
            // With no starts there is nothing to rate, and the average stays 0 without the runner
            // being marked.
            Assert.Equal(0, firstStarter.AverageRating);
            Assert.False(Runner(view, "Misty Song").CalculationFailed);
        }

        [Fact]
        public void Browse_DateTrackAndRaceChooseWhatIsShown()
        {
            RecordingView view = Load();

            // ChooseDate clears both indices to -1. The controller then hands back a filter on the
            // first race, which is checked next.
            view.ChooseDate(Date.Tomorrow);
            Assert.Equal(new[] { "Rosehill", "Caulfield" }, view.Tracks);
            Assert.Equal(0, view.Filter.RaceIndex);
            Assert.Equal("Coral Spirit", view.Ratings[0].HorseName);

            // ChooseTrack keeps the date from the filter the controller last handed over, here
            // Tomorrow.
            view.ChooseTrack(1);
            Assert.Equal("Bold Arrow", view.Ratings[0].HorseName);
            view.ChooseRace(2);
            Assert.Equal("Lucky Ruler", view.Ratings[0].HorseName);
            Assert.Equal(1300, view.Ratings[0].Distance);

            view.ChooseDate(Date.Today);
            // Today's third track, Eagle Farm, has no races, so both lists come back empty rather
            // than null.
            view.ChooseTrack(2);
            Assert.Empty(view.Races);
            Assert.Empty(view.Ratings);
        }

        [Fact]
        public void ExportAllRaces_WritesAFileARaceUnderDayAndTrack()
        {
            RecordingView view = Load();
            // Inside mFolder, so Dispose removes the export as well.
            string folder = Path.Combine(mFolder, "export");

            // On a machine whose culture writes decimals with a comma, which the file's columns
            // can't hold.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture writes 88,7, which would add a column; the row checked below expects
            // 88.7.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                view.ExportAllRaces(folder);
            }
            finally
            {
                // Restored in finally, so a failing export doesn't leave German culture on the
                // test thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(new[] { "Eagle Farm", "Flemington", "Randwick" }, Directory.GetDirectories(Path.Combine(folder, "Today")).Select(Path.GetFileName).OrderBy(n => n));
            // A track with no races still gets its folder, just with no files in it.
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "Today", "Eagle Farm")));
            Assert.Equal(4, Directory.GetFiles(Path.Combine(folder, "Today", "Flemington")).Length);
            Assert.Equal(3, Directory.GetFiles(Path.Combine(folder, "Tomorrow", "Caulfield")).Length);
            // The file name is the race label "R2: Class 1 Handicap" with its colon turned into a
            // space.
            string[] lines = File.ReadAllLines(Path.Combine(folder, "Today", "Randwick", "R2  Class 1 Handicap.csv"));
            Assert.Equal("Tab No,Form Line,Horse Name,Type,Jockey,4th Last Start Rating,3rd Last Start Rating,2nd Last Start Rating,Last Start Rating,Average Rating,Distance,Track", lines[0]);
            // A header and seven runner rows.
            Assert.Equal(8, lines.Length);
            // Ratings are written to one decimal, oldest start first, which is the reverse of
            // LastStartRatings. So the unrated start shows as 0.0 in the second column.
            Assert.Equal("7,4x764,Amber Harbour,Filly,E. Sadler,88.7,0.0,89.3,111.0,96.3,1300,Good 4", lines[6]);
        }

        [Fact]
        public void FailedLoad_ShowsTheErrorAndReloadFetchesAgain()
        {
            // Nothing listens on a fresh free port, so every fetch through the proxy fails.
            FormSite.UseProxy(FormSite.FreePort());
            RecordingView view = Load();

            // Item2 marks the status as an error, and Item4 false hides the progress bar.
            var failed = view.Statuses.Last();
            Assert.Equal("Error occurred while loading data ", failed.Item1);
            Assert.True(failed.Item2);
            Assert.False(failed.Item4);
            Assert.False(view.FilterEnabled);
            // The wait in Load ended on the failure's own message, not on the sample data's
            // warning.
            Assert.NotEqual(PARTIAL_DATA, view.Errors[0]);

            // The proxy must point back at the site before reloading, or the reload fails the same
            // way.
            FormSite.UseProxy(mSite.Port);
            view.Reload();
            // The second message, the partial-data warning, marks the end of the reload.
            view.WaitFor(() => view.Errors.Count > 1);
            Assert.Equal("Ready", view.Statuses.Last().Item1);
            Assert.Equal(3, view.Tracks.Count);
        }

        [Fact]
        public void PartialSiteData_WarnsAndShowsTheRest()
        {
            RecordingView view = Load();

            // The warning is the only message, and the rest of the data still loads.
            Assert.Equal(new[] { PARTIAL_DATA }, view.Errors);
            // Track 1 is Flemington, with the four races that the export also writes for it.
            view.ChooseTrack(1);
            Assert.Equal(4, view.Races.Count);
            Assert.Equal("Iron Meadow", view.Ratings[0].HorseName);
        }

        [Theory]
        [InlineData("vlookup_table.csv", "Randwick\r\n1200(Good)1.09.70\r\n1300 Good 1.16.20\r\n", "Can't parse value around '1300 good 1.16.20'")]
        [InlineData("shortnames.txt", "Randwick,RAND\r\nRosehill\r\n", "the problem with line 2")]
        public void FaultyDataFile_IsReportedAtStartWithWhatToFix(string file, string content, string problem)
        {
            // This overwrites only the copy in this test's working folder.
            File.WriteAllText(Path.Combine("Data", file), content);

            RecordingView view = Load();

            // The message quotes the bad cell in lower case, or names the bad line counted from 1.
            Assert.Contains(problem, view.Errors[0]);
            Assert.EndsWith(". Please, fix an error and restart a program", view.Errors[0]);
            // No status at all: a faulty data file stops the controller before any fetch starts.
            Assert.Empty(view.Statuses);
        }
    }
}
