using System;
using NLog;
using ElviTec.Core;

namespace ElviTec
{
    /// <summary>
    /// Event arguments that carry a file name
    /// </summary>
    public class FileNameEventArgs : EventArgs
    {
        /// <summary>
        /// Name of the file
        /// </summary>
        public string Filename { get; private set; }
        /// <summary>
        /// Initializes a new instance of the FileNameEventArgs class
        /// </summary>
        /// <param name="filename">Name of the file</param>
        public FileNameEventArgs(string filename)
        {
            // Stores the name as given, with no check, so consumers of the event should be ready
            // for a null or empty file name.
            Filename = filename;
        }
    }
}
