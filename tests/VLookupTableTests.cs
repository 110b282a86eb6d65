/*
 * The helper writes a CSV of venue columns and distance(state)time cells, then loads it through a
 * names list that knows only RAND and ROSE. Lookups then go by venue abbreviation, track state and
 * distance. The first test instead checks the Data files copied to the build output.
 */
using System;
using System.Data;
using System.IO;
using ElviTec.Core;
using Xunit;

namespace ElviTec.Tests
{
    public class VLookupTableTests : IDisposable
    {
        private string mFile = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(mFile);
        }

        /// <summary>
        /// Header names must match the long names in this list for a column to be found by
        /// abbreviation.
        /// </summary>
        private VLookupTable Load(string content)
        {
            File.WriteAllText(mFile, content);
            var names = new ShortNamesList();
            names.Add("RAND", "Randwick");
            names.Add("ROSE", "Rosehill");
            var table = new VLookupTable(names);
            table.Load(mFile);
            return table;
        }

        [Fact]
        public void ShippedDataFiles_GiveAParTimeForAVenueAbbreviation()
        {
            // The Data folder copied next to the test binaries.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            var names = new ShortNamesList();
            names.Load(Path.Combine(folder, "shortnames.txt"));
            var table = new VLookupTable(names);
            table.Load(Path.Combine(folder, "vlookup_table.csv"));

            Assert.Equal(69.7, table.GetRaceParTime("RAND", "Good", 1200).Value, 6);
            Assert.Equal(57.6, table.GetRaceParTime("RAND", "Good", 1000).Value, 6);
        }

        [Fact]
        public void Load_ReadsBothTimeFormsUnderASemicolonHeader()
        {
            // A time is read either as plain seconds (57.05) or as minutes.seconds.hundredths, so
            // 1.10.10 is 70.1 s and 0.57.5 is 57.5 s.
            VLookupTable table = Load("Randwick;Rosehill\n1000(Good)57.05;1000(Good)0.57.5\n1200(Soft)1.10.10;1200(Soft)1.10.06\n");

            Assert.Equal(57.05, table.GetRaceParTime("RAND", "Good", 1000).Value, 6);
            Assert.Equal(57.5, table.GetRaceParTime("ROSE", "Good", 1000).Value, 6);
            Assert.Equal(70.1, table.GetRaceParTime("RAND", "Soft", 1200).Value, 6);
            Assert.Equal(70.06, table.GetRaceParTime("ROSE", "Soft", 1200).Value, 6);
        }

        [Fact]
        public void Load_StopsAtACellItCannotParseOrARepeatedDistance()
        {
            var unparsable = Assert.Throws<DataException>(() => Load("Randwick\n1200 Good 1.10\n"));
            // The message quotes the cell in lower case.
            Assert.Equal("Can't parse value around '1200 good 1.10'", unparsable.Message);

            var repeated = Assert.Throws<ArgumentException>(() => Load("Randwick\n1200(Good)1.10.10\n1200(good)1.10.20\n"));
            // The state is stored in lower case, so "Good" and "good" at 1200 m collide.
            Assert.Equal("Data value for [randwick, good, 1200] already exists.", repeated.Message);
        }

        [Fact]
        public void GetRaceParTime_TakesAListedDistanceOrUpTo20MetresPastOne()
        {
            VLookupTable table = Load("Randwick\n1200(Good)1.09.70\n1000(Good)57.60\n");

            Assert.Equal(69.7, table.GetRaceParTime("RAND", "Good", 1200).Value, 6);
            // A distance up to 20 m past a listed one gets a longer par: 1003 m gives 57.7 and
            // 1220 m gives 70.7. Anything 21 m past (1221), between listed distances (1100) or
            // below the shortest (999) gets null.
            Assert.Equal(57.7, table.GetRaceParTime("RAND", "Good", 1003).Value, 6);
            Assert.Equal(70.7, table.GetRaceParTime("RAND", "Good", 1220).Value, 6);
            Assert.Null(table.GetRaceParTime("RAND", "Good", 1221));
            Assert.Null(table.GetRaceParTime("RAND", "Good", 1100));
            Assert.Null(table.GetRaceParTime("RAND", "Good", 999));
        }

        [Fact]
        public void GetRaceParTime_NeedsAKnownAbbreviationAndStateAndDropsABracketedSuffix()
        {
            VLookupTable table = Load("Randwick\n1200(Good)1.09.70\n");

            // The abbreviation and the state match whatever their case, and " (nz)" is dropped.
            Assert.Equal(69.7, table.GetRaceParTime("rand (nz)", "GOOD", 1200).Value, 6);
            // A full venue name is not looked up, only an abbreviation.
            Assert.Null(table.GetRaceParTime("Randwick", "Good", 1200));
            Assert.Null(table.GetRaceParTime("KEMB", "Good", 1200));
            // No Firm row exists for Randwick.
            Assert.Null(table.GetRaceParTime("RAND", "Firm", 1200));
        }
    }
}
