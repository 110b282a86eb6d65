/*
 * Each test loads, fills or saves a ShortNamesList against its own temporary file. The tests show
 * that lookups ignore case and that long names come back in lower case.
 */
using System;
using System.IO;
using ElviTec.Core;
using Xunit;

namespace ElviTec.Tests
{
    public class ShortNamesListTests : IDisposable
    {
        /// <summary>
        /// A new temporary file for each test, deleted in Dispose.
        /// </summary>
        private string mFile = Path.GetTempFileName();
        private ShortNamesList mList = new ShortNamesList();

        public void Dispose()
        {
            File.Delete(mFile);
        }

        [Fact]
        public void Load_ReadsLongAndShortNamesWithEitherSeparator()
        {
            File.WriteAllText(mFile, "Randwick,RAND\nRosehill;ROSE\n");

            mList.Load(mFile);

            Assert.Equal("randwick", mList.GetLongName("rand"));
            // The abbreviation matches whatever its case, and either separator works.
            Assert.Equal("rosehill", mList.GetLongName("Rose"));
        }

        [Fact]
        public void Load_ReportsARepeatedShortNameWithItsLineNumber()
        {
            File.WriteAllText(mFile, "Randwick,RAND\nRosehill,ROSE\nRandwick Kensington,rand\n");

            var error = Assert.Throws<Exception>(() => mList.Load(mFile));

            // Line numbers count from 1. The duplicate check ignores case, so "rand" collides with
            // "RAND".
            Assert.Equal("Can't load short names list from file. Perhaps it contains errors (the problem with line 3). "
                + "Details: Dublicate name in file of short name list (randwick kensington - rand)", error.Message);
        }

        [Fact]
        public void Load_OfAMissingFileLeavesTheListEmpty()
        {
            mList.Add("RAND", "Randwick");

            // A missing file throws nothing, but it clears what Add put in.
            mList.Load(mFile + ".missing");

            Assert.False(mList.Contains("RAND"));
        }

        [Fact]
        public void Save_WritesWhatLoadReadsBack()
        {
            mList.Add("HAWK", "Rosehill");
            mList.Add("KEMB", "Randwick");

            // What Save writes can be read back by Load.
            mList.Save(mFile);
            var loaded = new ShortNamesList();
            loaded.Load(mFile);

            Assert.Equal("rosehill", loaded.GetLongName("hawk"));
            Assert.Equal("randwick", loaded.GetLongName("KEMB"));
        }
    }
}
