/*
 * Keeps a map from short names to long names, both stored lowercased, so lookups ignore case; it
 * can be loaded from and saved to a text file of "long,short" lines. Load replaces the whole map
 * and Add inserts one pair. Contains should be checked before GetLongName for a name that may be
 * absent.
 */
using System;
using System.Collections.Generic;
using System.IO;

using NLog;

namespace ElviTec.Core
{
    public class ShortNamesList
    {
        private Dictionary<string, string> mNames;
        private Logger mLogger = NLog.LogManager.GetCurrentClassLogger();

        public ShortNamesList()
        {
            mNames = new Dictionary<string, string>();
        }

        public void Load(string filename)
        {
            // Advanced only after a line is stored, so an error message names the line being read
            // when it failed.
            int lineNumber = 1;
            try
            {
                // The old map is dropped before reading. A missing file leaves it empty without
                // error, and a failed load keeps the entries read before the failing line.
                mNames = new Dictionary<string, string>();
                if (File.Exists(filename))
                {
                    using (StreamReader sr = File.OpenText(filename))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            // Commas and semicolons both separate fields, and empty fields are
                            // removed, so "Alpha;;A" gives long "alpha" and short "a". A line with
                            // fewer than two fields throws here and is reported with its line
                            // number.
                            string[] longNameShortName = line.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string longName = longNameShortName[0].ToLower();
                            string shortName = longNameShortName[1].ToLower();
                            if (mNames.ContainsKey(shortName))
                            {
                                string errorMsg = string.Format("Dublicate name in file of short name list ({0} - {1})", longName, shortName);
                                throw new ArgumentException(errorMsg);
                            }
                            mNames.Add(shortName, longName);

                            lineNumber++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(ex.Message);
                string msg = string.Format("Can't load short names list from file. Perhaps it contains errors (the problem with line {0}). Details: {1}", lineNumber, ex.Message);
                throw new Exception(msg);
            }
        }

        public void Save(string filename)
        {

            try
            {
                using (StreamWriter sw = File.CreateText(filename))
                {
                    foreach (var pair in mNames)
                    {
                        // The long name is written first, the order Load reads back.
                        sw.WriteLine("{0},{1}", pair.Value, pair.Key);
                    }
                }
            }
            catch (Exception)
            {
                string msg = "Can't save short names list to file";
                throw new Exception(msg);
            }
        }

        public bool Contains(string shortName)
        {
            return mNames.ContainsKey(shortName.ToLower());
        }

        public string GetLongName(string shortName)
        {
            // The dictionary throws KeyNotFoundException when the name is absent.
            return mNames[shortName.ToLower()];
        }

        public void Add(string shortName, string longName)
        {
            string shortN = shortName.ToLower();
            string longN = longName.ToLower();
            if (mNames.ContainsKey(shortN))
            {
                throw new ArgumentException("A name already exists in short name list.");
            }
            mNames.Add(shortN, longN);
        }


    }
}
