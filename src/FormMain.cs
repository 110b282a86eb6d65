/*
 * Acts as the main window view: it raises events when the user changes the date, track or race
 * selection, asks to reload, or asks to export all races, and it exposes the current selection
 * through Filter. Each user change first rebuilds Filter from the combo boxes and then raises its
 * event, so subscribers read the new selection from Filter. Most setter methods can be called from
 * any thread: they do nothing until the window handle exists and are otherwise marshalled to the
 * UI thread. UpdateFilter(filter) pushes a filter back into the controls without raising the
 * change events. SetRatings fills the grid and remembers the list, and the CSV export writes out
 * the grid exactly as shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace ElviTec
{
    public partial class FormMain : Form, IMainView
    {
        #region IMainView events

        /// <summary>
        /// Each of these is raised on the UI thread by the handlers below, after Filter has been
        /// rebuilt, except ReloadeDataNeed, which is raised through the delegate's BeginInvoke.
        /// </summary>
        public event EventHandler DateChanged;
        public event EventHandler TrackChanged;
        public event EventHandler RaceChanged;
        public event EventHandler ReloadeDataNeed;
        public event EventHandler<FileNameEventArgs> ExportAllRacesNeeded;

        #endregion
        
        /// <summary>
        /// Filter is replaced as a whole and never changed in place. Track and race indexes of -1
        /// match ComboBox.SelectedIndex when nothing is selected.
        /// </summary>
        public RatingsFilter Filter { get; private set; }

        public FormMain()
        {
            // The list starts empty so that mRatings is never null before the first SetRatings
            // call.
            mRatings = new System.Collections.Generic.List<ParticipantRating>();
            Filter = new RatingsFilter(Date.Today, -1, -1, false);

            InitializeComponent();
            // InitializeComponent has already attached cbDate_SelectedIndexChanged, so this line
            // rebuilds Filter as ((Date)0, -1, -1, false). DateChanged cannot have subscribers yet
            // while the constructor runs, so no event goes out.
            cbDate.SelectedIndex = 0;
        }

        /// <summary>
        /// method is used to fill all tracks that coming from all races
        /// </summary>
        /// <param name="tracks">is a list of track names</param>
        public void SetTracks(System.Collections.Generic.List<String> tracks)
        {
            // Calls made before the handle exists are dropped, not queued, because BeginInvoke
            // needs a handle.
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // BeginInvoke returns at once, and the same list object is read later on the
                    // UI thread.
                    BeginInvoke(new Action<System.Collections.Generic.List<String>>(SetTracks), tracks);
                } 
                else
                {
                    try
                    {
                        cbTracks.Items.Clear();
                        for (int i = 0; i < tracks.Count; i++)
                        {
                            cbTracks.Items.Add(tracks[i]);
                        }
                        // An empty track list leaves the combo box empty and disabled.
                        cbTracks.Enabled = tracks.Count > 0;
                    } 
                    catch (Exception ex)
                    {
                        mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                        ShowError(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// method is used to fill all race names that corresponds with the selected track
        /// </summary>
        /// <param name="races">is a list of race names</param>
        public void SetRaces(System.Collections.Generic.List<String> races)
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<System.Collections.Generic.List<String>>(SetRaces), races);
                } 
                else 
                {
                    try
                    {
                        cbRaces.Items.Clear();
                        for (int i = 0; i < races.Count; i++)
                        {
                            cbRaces.Items.Add(races[i]);
                        }
                        cbRaces.Enabled = races.Count > 0;
						// The All Races checkbox follows the race combo box, so it is usable only
						// when there are races to choose from.
						chbAllRaces.Enabled = cbRaces.Enabled;
                    }
                    catch (Exception ex)
                    {
                        mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                        ShowError(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// method is used to set calculated participant ratings
        /// </summary>
        /// <param name="ratings">list of rating calculation result</param>
        public void SetRatings(System.Collections.Generic.List<ParticipantRating> ratings)
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<System.Collections.Generic.List<ParticipantRating>>(SetRatings), ratings);
                    // The return ends the worker-thread call here, so the grid is filled only by
                    // the UI-thread call that BeginInvoke queued.
                    return;
                }
                
                try
                {
                    // Setting RowCount to 0 removes the previous rows before the new list is
                    // added. The list reference is kept, not copied.
                    dgvResults.RowCount = 0;
                    mRatings = ratings;
                    for (int i = 0; i < mRatings.Count; i++)
                    {
                        ParticipantRating pr = mRatings[i];

                        // The values must follow the designer's column order. LastStartRatings[3]
                        // goes to the 4th-last column and [0] to Last Start, so each entry needs
                        // at least four ratings, or the IndexOutOfRange error is caught below.
                        // Rounding to one decimal turns 7.46 into 7.5, which also matches the N1
                        // display format.
                        dgvResults.Rows.Add(pr.TabNo, pr.FormLine, pr.HorseName, pr.Type, pr.HorseJockey, Math.Round(pr.LastStartRatings[3], 1), Math.Round(pr.LastStartRatings[2], 1), Math.Round(pr.LastStartRatings[1], 1), Math.Round(pr.LastStartRatings[0], 1), Math.Round(pr.AverageRating, 1), Math.Round(pr.Distance, 1), pr.Track, pr.Graph);
                        // Red marks a row whose calculation failed or whose average is effectively
                        // zero (|x| <= Double.Epsilon, in practice exactly 0). Setting the
                        // selection color to the same value keeps it red while the row is
                        // selected.
                        Color fore = pr.CalculationFailed || Math.Abs(pr.AverageRating) <= Double.Epsilon ? Color.Red : Color.Black;
                        DataGridViewRow row = dgvResults.Rows[i];
                        row.DefaultCellStyle.ForeColor = fore;
                        row.DefaultCellStyle.SelectionForeColor = fore;
                        // The row height follows the trend image plus 4 pixels, so Graph must be a
                        // non-null image.
                        row.Height = pr.Graph.Height + 4;
                    }
                    // Per-race export is enabled only when the grid has rows.
                    tsmiExportCSV.Enabled = mRatings.Count > 0;
                    // Rows.Add appends rows in list order, so an active user sort is applied again
                    // here. SortedColumn is set whenever SortOrder is not None.
                    if (dgvResults.SortOrder != SortOrder.None)
                    {
                        ListSortDirection direction = ListSortDirection.Ascending;
                        if (dgvResults.SortOrder == SortOrder.Descending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        dgvResults.Sort(dgvResults.SortedColumn, direction);
                    }
                }
                catch (Exception ex)
                {
                    mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                    ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// method is used to enables or disables controls for fiter elements
        /// </summary>
        /// <param name="isEnable">true if user need to enable filter elements</param>
        public void SetFilterEnables(Boolean isEnable)
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<Boolean>(SetFilterEnables), isEnable);
                } 
                else 
                {
                    // The whole filter row and Export All Races are enabled or disabled together.
                    tlpFilter.Enabled = isEnable;
                    tsmiExportAllRaces.Enabled = isEnable;
                }
            }
        }
        
        /// <summary>
        /// method is used to set a list of specific information
        /// </summary>
        /// <param name="message">to show in the status bar</param>
        /// <param name="isError">if true, there is an error</param>
        /// <param name="percentCompleted">a percent value of the progress</param>
        /// <param name="isProgressBarVisible">if true, the progress bar is visible</param>
        public void SetStatusMessage(String message, Boolean isError, Double percentCompleted, Boolean isProgressBarVisible)
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<String, Boolean, Double, Boolean>(SetStatusMessage), message, isError, percentCompleted, isProgressBarVisible);
                }
                else
                {
                    try
                    {
                        tsssStatusMessage.Text = message;
                        // Value is written only while the bar is shown. The cast truncates, so
                        // 57.9 becomes 57. A value outside the bar's 0 to 100 default range
                        // throws, and the error is caught below.
                        if (isProgressBarVisible && !isError)
                        {
                            tspbProcessProgress.Value = (int)percentCompleted;
                        }
                        // An error hides the progress bar and shows the Reload label, whose click
                        // raises ReloadeDataNeed.
                        tspbProcessProgress.Visible = isProgressBarVisible && !isError;
                        tsslReload.Visible = isError;
                    }
                    catch (Exception ex)
                    {
                        mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                        ShowError(ex.Message);
                    }
                }
            }
        }
        
        /// <summary>
        /// Method is used to show an error
        /// </summary>
        /// <param name="message">error message</param>
        public void ShowError(String message)
        {
            // Unlike the other setters, this method does not check IsHandleCreated. Without a
            // handle InvokeRequired is false, so the box opens on the calling thread. Otherwise
            // BeginInvoke lets a worker thread continue without waiting for the user.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<String>(ShowError), message);
                return;
            }
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Method is used to update filter controls
        /// </summary>
        /// <param name="filter">current filter</param>
        public void UpdateFilter(RatingsFilter filter)
        {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // Invoke is synchronous, so when this call returns on the caller's thread, the
                    // controls and Filter already hold the new filter.
                    Invoke(new Action<RatingsFilter>(UpdateFilter), filter);
                    return;
                }
                try
                {
                    Filter = filter;

                    // The handlers are detached so that the selections set below do not rebuild
                    // Filter or raise DateChanged, TrackChanged or RaceChanged back to
                    // subscribers.
                    cbDate.SelectedIndexChanged -= cbDate_SelectedIndexChanged;
                    cbTracks.SelectedIndexChanged -= cbTracks_SelectedIndexChanged;
                    cbRaces.SelectedIndexChanged -= cbRaces_SelectedIndexChanged;
                    chbAllRaces.CheckedChanged -= cbRaces_SelectedIndexChanged;

                    // The cast maps the Date value to a cbDate item index, the reverse of the cast
                    // in UpdateFilter(). An index outside the items throws, and the finally block
                    // still reattaches the handlers.
                    cbDate.SelectedIndex = (int)Filter.Date;
                    cbTracks.SelectedIndex = Filter.TrackIndex;
                    cbRaces.SelectedIndex = Filter.RaceIndex;
                    chbAllRaces.Checked = Filter.AllRaces;
                    // The race combo box stays disabled when All Races is checked or when there
                    // are no races.
                    cbRaces.Enabled = !Filter.AllRaces && cbRaces.Items.Count > 0;
                }
                catch (Exception ex)
                {
                    mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                    ShowError(ex.Message);
                }
                finally
                {
                    cbDate.SelectedIndexChanged += cbDate_SelectedIndexChanged;
                    cbTracks.SelectedIndexChanged += cbTracks_SelectedIndexChanged;
                    cbRaces.SelectedIndexChanged += cbRaces_SelectedIndexChanged;
                    // Handlers are reattached only after every control holds the new filter, or
                    // after a failed selection, so later user choices still raise events. The
                    // checkbox shares the race handler.
                    chbAllRaces.CheckedChanged += cbRaces_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Method is used to ask the user for the missing names
        /// </summary>
        /// <param name="names">pairs of names to complete</param>
        /// <returns>completed names, or an empty list if the user cancelled</returns>
        public System.Collections.Generic.List<Tuple<String, String>> SetMissingNames(System.Collections.Generic.List<Tuple<String, String>> names)
        {
            // The empty list is what callers get when there is no handle, when the user cancels,
            // or when an exception occurs.
            System.Collections.Generic.List<Tuple<String, String>> result = new System.Collections.Generic.List<Tuple<String, String>>();
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // Invoke blocks the worker thread until the dialog closes and returns the list
                    // from the UI-thread call.
                    result = (System.Collections.Generic.List<Tuple<String, String>>)Invoke(new Func<System.Collections.Generic.List<Tuple<String, String>>, System.Collections.Generic.List<Tuple<String, String>>>(SetMissingNames), names);
                }
                else
                {
                    try
                    {
                        using (FormShortNames fsn = new FormShortNames())
                        {
                            fsn.Owner = this;
                            fsn.SetNames(names);
                            if (fsn.ShowDialog() == DialogResult.OK)
                            {
                                // Returning inside the using block reads the names before the
                                // dialog is disposed.
                                return fsn.GetNames();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                        ShowError(ex.Message);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds Filter from the current control state. Each change handler calls it before
        /// raising its event, so a cbDate index of 1 yields (Date)1 together with the current track
        /// and race indexes.
        /// </summary>
        private void UpdateFilter()
        {
            Date date = (Date)cbDate.SelectedIndex;
            Filter = new RatingsFilter(date, cbTracks.SelectedIndex, cbRaces.SelectedIndex, chbAllRaces.Checked);
        }

        /// <summary>
        /// mRatings holds the list last shown in the grid. It is replaced, not copied, by each
        /// SetRatings call.
        /// </summary>
        System.Collections.Generic.List<ParticipantRating> mRatings;
        NLog.Logger mLogger = NLog.LogManager.GetCurrentClassLogger();

        private void tsmiExportCSV_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.DefaultExt = ".csv";
                    sfd.Filter = "csv file with commas|*.csv|csv file with semicolons|*.csv";
                    sfd.FilterIndex = 0;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        Char delimeter = ',';
                        // FilterIndex is 1-based: choosing the second filter entry selects ';',
                        // and any other choice keeps ','.
                        if (sfd.FilterIndex == 2)
                        {
                            delimeter = ';';
                        }
                        // File.CreateText overwrites an existing file at that path.
                        using (StreamWriter wfile = File.CreateText(sfd.FileName))
                        {
                            StringBuilder sb = new StringBuilder();
                            // The trend image column is skipped in both the header and the rows,
                            // so each line has one field fewer than the grid has columns.
                            for (int i = 0; i < dgvResults.ColumnCount; i++)
                            {
                                if (i != ColumnGraph.Index)
                                {
                                    sb.Append(dgvResults.Columns[i].HeaderText);
                                    sb.Append(delimeter);
                                }
                            }
                            // TrimEnd removes the delimiter appended after the last field.
                            String colHeader = sb.ToString().TrimEnd(delimeter);
                            wfile.WriteLine(colHeader);

                            for (int i = 0; i < dgvResults.RowCount; i++)
                            {
                                sb.Clear();
                                for (int j = 0; j < dgvResults.ColumnCount; j++)
                                {
                                    if (j != ColumnGraph.Index)
                                    {
                                        // Cell values are written as stored, so ratings appear as
                                        // the values already rounded in SetRatings. A value holding
                                        // the delimiter is quoted, with its quotes doubled, so that
                                        // it stays one field.
                                        sb.Append(MainController.CsvField(
                                            Convert.ToString(dgvResults[j, i].Value), delimeter));
                                        sb.Append(delimeter);
                                    }
                                }
                                String line = sb.ToString().TrimEnd(delimeter);
                                wfile.WriteLine(line);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // Close on the main form ends the window, and disposal runs through Dispose in the
            // designer part.
            Close();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            // The About box is modal, so the main form is blocked until it closes.
            AboutBox1 ab = new AboutBox1();
            ab.ShowDialog();
        }

        private void cbTracks_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Filter is rebuilt before TrackChanged fires, so subscribers see the new track
                // index.
                UpdateFilter();
                if (TrackChanged != null)
                {
                    TrackChanged.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }
        
        private void cbRaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler also serves the All Races CheckedChanged event. Checking the box
                // disables the race combo box and unchecking it re-enables it, and either change
                // raises RaceChanged with the rebuilt Filter.
                cbRaces.Enabled = !chbAllRaces.Checked;
                UpdateFilter();
                if (RaceChanged != null)
                {
                    RaceChanged.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }
        
        private void cbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The rebuilt Filter keeps the current track and race indexes together with the
                // new date.
                UpdateFilter();
                if (DateChanged != null)
                {
                    DateChanged.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        private void tsslReload_Click(object sender, EventArgs e)
        {
            try
            {
                if (ReloadeDataNeed != null)
                {
                    // The delegate's BeginInvoke runs subscribers asynchronously, so the click
                    // returns without waiting for the reload.
                    ReloadeDataNeed.BeginInvoke(this, EventArgs.Empty, null, null);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(String.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }
        
        private void tsmiExportAllRaces_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog folder = new FolderBrowserDialog();
                folder.Description = "Export All Races";
                folder.ShowNewFolderButton = true;
                // The dialog is modal to this form. The chosen folder is passed in
                // FileNameEventArgs, and the event is raised synchronously on the UI thread.
                if (folder.ShowDialog(this) == DialogResult.OK)
                {
                    if (ExportAllRacesNeeded != null)
                    {
                        ExportAllRacesNeeded.Invoke(this, new FileNameEventArgs(folder.SelectedPath));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
                mLogger.Error(ex.Message);
            }
        }
    }
}
