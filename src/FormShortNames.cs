/*
 * A dialog where the user pairs each short name with a long name, and which then returns the
 * edited pairs. A caller passes pairs to SetNames, which fills the grid in upper case. Save reads
 * the grid back into the list in lower case, drops rows with an empty cell, and closes with OK
 * only if no short or long name repeats. GetNames hands back that list, so it is meant to be read
 * after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;

namespace ElviTec
{
    public partial class FormShortNames : Form
    {
        private Logger mLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Item1 is the short name and Item2 the long name, in both directions between list and
        /// grid.
        /// </summary>
        private List<Tuple<string, string>> mNames;

        public FormShortNames()
        {
            mNames = new List<Tuple<string, string>>();

            InitializeComponent();
        }

        public void SetNames(List<Tuple<string, string>> names)
        {
            // Keeps the caller's list object itself until a Save replaces it with a new list.
            mNames = names;
            NamesToTable();
        }

        public List<Tuple<string, string>> GetNames()
        {
            return mNames;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                NamesToList();

                // The check runs on the list that NamesToList just rebuilt, so an error leaves the
                // dialog open for more editing.
                if (!CheckUniqeness())
                {
                    MessageBox.Show("Names in the list are not unique", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));

                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void NamesToList()
        {
            mNames = new List<Tuple<string, string>>();
            for (int i = 0; i < dgvNames.RowCount; i++)
            {
                // Convert.ToString turns a null cell into an empty string, so a blank cell fails
                // the empty test below rather than throwing.
                string lname = Convert.ToString(dgvNames[1, i].Value).ToLower().Trim();
                string sname = Convert.ToString(dgvNames[0, i].Value).ToLower().Trim();
                // A row with either cell blank is dropped; for example ("ABC", "") is skipped.
                if (!string.IsNullOrEmpty(lname) && !string.IsNullOrEmpty(sname))
                {
                    mNames.Add(new Tuple<string, string>(sname, lname));
                }
            }
        }

        private void NamesToTable()
        {
            dgvNames.Rows.Clear();
            for (int i = 0; i < mNames.Count; i++)
            {
                string lname = mNames[i].Item2.ToUpper();
                string sname = mNames[i].Item1.ToUpper();
                dgvNames.Rows.Add(new object[] { sname, lname });
            }
        }

        /// <summary>
        /// Compares each pair once with ordinal equality. Because NamesToList lower-cased both
        /// names, "ABC" and "abc" count as equal. Any shared short or long name fails the check;
        /// for example (abc, alpha) and (abd, alpha) share "alpha".
        /// </summary>
        private bool CheckUniqeness()
        {
            for (int i = 0; i < mNames.Count; i++)
            {
                for (int j = i + 1; j < mNames.Count; j++)
                {
                    string shortName1 = mNames[i].Item1;
                    string longName1 = mNames[i].Item2;
                    if ((shortName1 == mNames[j].Item1) || (longName1 == mNames[j].Item2))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
