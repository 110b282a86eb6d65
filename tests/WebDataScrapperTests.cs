/*
 * Each test points the default proxy at a form site, runs WebDataScrapper.FetchWebData and blocks
 * until it reports success or an error. The tests check the meetings it parsed. They share the
 * collection's FormSite with MainControllerTests, so the proxy is set again on every fetch.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ElviTec.Core;
using ElviTec.Core.Data;
using Xunit;

namespace ElviTec.Tests
{
    [Collection(FormSite.COLLECTION)]
    public class WebDataScrapperTests
    {
        private FormSite mSite;

        public WebDataScrapperTests(FormSite site)
        {
            mSite = site;
        }

        /// <summary>
        /// The proxy stays pointed at this port after the fetch.
        /// </summary>
        private static WebDataScrapper Fetch(int port)
        {
            FormSite.UseProxy(port);
            var scrapper = new WebDataScrapper();
            // Set by either event, so one wait covers success and failure alike.
            var completed = new ManualResetEvent(false);
            string error = null;
            scrapper.ScrapeCompleted += (sender, e) => completed.Set();
            // The error is stored before waking the test, so the assert below sees it.
            scrapper.ErrorOccured += (sender, e) => { error = e.Error; completed.Set(); };
            scrapper.FetchWebData();
            Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.Null(error);
            return scrapper;
        }

        [Fact]
        public void RacePage_KeepsTabNumbersPastScratchingsAndReadsUpToFourStartsAfterTheLastWin()
        {
            // On a machine whose culture writes decimals with a comma, as the site's numbers don't.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            // DefaultThreadCurrentCulture reaches threads that haven't set a culture of their own.
            // It is reset to null in finally so later tests get the usual culture.
            Meeting randwick;
            try
            {
                randwick = Fetch(mSite.Port).TodayMeetings[0];
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
            Race race = randwick.Races[0];

            Assert.Equal("Good 4", randwick.Track);
            Assert.Equal(1000, race.Distance);
            // Tab 2 is missing, and the others keep their own numbers rather than being
            // renumbered.
            Assert.Equal(new[] { 1, 3, 4, 5, 6, 7 }, race.Participants.Select(p => p.TabNumber));
            Participant runner = race.Participants[0];
            Assert.Equal(new[] { "x1292", "Swift Harbour", "B. Quigley", "Mare" }, new[] { runner.FormLine, runner.Horse, runner.Jokey, runner.Type });
            // Five starts on the page, below a Last Win row.
            Assert.Equal(4, runner.LastStarts.Count);
            LastStartInfo start = runner.LastStarts[0];
            // Venue, distance, margin, weight, barrier, time in seconds, and track state.
            Assert.Equal(new object[] { "RAND", 1600.0, 1.4, 53.0, 4.0, 95.33, "Good" },
                new object[] { start.Venue, start.Distance, start.Margin, start.Weight, start.Barrier, start.TimeSeconds, start.Track });
            // A winner's margin ("1/12", "1.6L") counts as none.
            Assert.Equal(0, randwick.Races[1].Participants.Single(p => p.Horse == "Red Meadow").LastStarts[2].Margin);
        }

        [Fact]
        public void DayWithoutMeetings_StopsAtTheNotAvailableRow()
        {
            string data = Path.GetTempFileName();
            File.WriteAllText(data, "{\"today\": [], \"tomorrow\": []}");
            try
            {
                // A second site on its own port serves data with no meetings. Dispose kills it
                // when the block ends.
                using (var site = new FormSite(data))
                {
                    // Fetch repoints the process-wide proxy at this site. Later tests set it back
                    // themselves.
                    WebDataScrapper scrapper = Fetch(site.Port);

                    Assert.Empty(scrapper.TodayMeetings);
                    Assert.Empty(scrapper.TomorrowMeetings);
                }
            }
            finally
            {
                File.Delete(data);
            }
        }
    }
}
