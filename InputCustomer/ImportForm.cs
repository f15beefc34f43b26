/*
 * Collects an EPOS connection string, a source type, a source path and a password, then checks
 * both ends before starting an import through the static ImportData class. Order matters:
 * ConnString is set and tested first, then CheckSource stores Password and ResourcePath, and only
 * then is Result reset and BeginImportData called with the selected index. The import reports back
 * through FinSyncEvent, whose handler moves to the UI thread, shows the outcome and re-enables the
 * button.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace InputCustomer
{
    public partial class ImportForm : Form
    {
        /// <summary>
        /// Index is the import type passed to BeginImportData.
        /// </summary>
        private static readonly string[] TypeName = new[] { "Captiva", "ParTech", "Eat Choice", "DP", "Pelterex (old)", "Pelterex (new)", "Fast Eat", "Zenith" };

        public ImportForm()
        {
            InitializeComponent();
            // Items are added in TypeName order, so the selected index doubles as the import type.
            cbType.Items.AddRange(TypeName);
            // Starting at 0 means the list never has index -1, so TypeName[cbType.SelectedIndex]
            // below is always in range.
            cbType.SelectedIndex = 0;
            ImportData.FinSyncEvent += ImportDataFinSync;
        }

        private void BtnImportClick(object sender, EventArgs e)
        {
            try
            {
                ImportData.ConnString = txtConnString.Text.Trim();
                if (!ImportData.CheckConnection())
                {
                    lbMessage.Text = "Cannot connect to the EPOS database, see error.log";
                    return;
                }
                if (!CheckSource(cbType.SelectedIndex, txtSource.Text.Trim()))
                {
                    lbMessage.Text = "Cannot read the " + TypeName[cbType.SelectedIndex] + " data, see error.log";
                    return;
                }
                // One import runs at a time.
                ImportData.Result = false;
                // The button stays disabled until ImportDataFinSync turns it back on.
                btnImport.Enabled = false;
                lbMessage.Text = "Importing...";
                ImportData.BeginImportData(cbType.SelectedIndex);
            }
            catch (Exception ex)
            {
                lbMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Checks the source as its type is read and leaves it in ResourcePath.
        /// </summary>
        private bool CheckSource(int type, string path)
        {
            // Stored before the switch, so every source type sees the password whether or not it
            // uses it.
            ImportData.Password = txtPassword.Text;
            switch (type)
            {
                case 0:
                    ImportData.ResourcePath = path;
                    // For type 0 only the folder's existence is checked.
                    return Directory.Exists(path);
                case 1:
                case 2:
                    // The Paradox loaders drop the last character of the folder.
                    ImportData.ResourcePath = path + "\\";
                    // For example, C:\data becomes C:\data\ before the connection is tried.
                    return ImportData.TestConn(type);
                case 3:
                    ImportData.ResourcePath = path;
                    return File.Exists(path);
                case 4:
                case 6:
                    ImportData.ResourcePath = path;
                    return ImportData.CheckAccess(path);
                case 5:
                    // Types 5 and 7 leave ResourcePath as it was and pass the text straight to the
                    // check.
                    return ImportData.CheckDatabase(path);
                case 7:
                    return ImportData.CheckMySqlDatabase(path);
            }
            // An index outside 0 to 7 counts as an unreadable source.
            return false;
        }

        /// <summary>
        /// Raised on the worker thread of the import; shows Result on the UI thread.
        /// </summary>
        private void ImportDataFinSync()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues this same method on the UI thread and returns at once, so the
                // worker does not wait. The second pass finds InvokeRequired false.
                BeginInvoke(new ImportData.FinSync(ImportDataFinSync));
                return;
            }
            // Result was set to false before the import started, so this shows failure unless it
            // became true before the event.
            lbMessage.Text = ImportData.Result ? "Import finished" : "Import failed";
            btnImport.Enabled = true;
        }
    }
}
