/*
 * Main window of a pattern-driven text generator. The upper box holds a pattern that is
 * re-highlighted on every edit from Permutator's span indices, and its variable and combination
 * counts show in the status strip. Generate hands the pattern text to a BackgroundWorker, whose
 * DoWork calls Generate on a worker thread, while BeginGeneration locks the UI and starts the
 * timer. RunWorkerCompleted then routes to EndGeneration or CancelGeneration to unlock it and fill
 * in the statistics. The asyncWorkIsCompleted flag links a running job to FormClosing, which
 * defers closing until the worker stops, and the File menu loads and saves text through OpenFile
 * and SaveFile, which turn I/O exceptions into message boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TextGenerator
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 message numbers sent through SendMessage by StopRedrawing and StartRedrawing; the
        /// two rich-edit messages are offsets from WM_USER.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;
        private const int WM_USER = 0x400;
        private const int EM_GETEVENTMASK = (WM_USER + 59);
        private const int EM_SETEVENTMASK = (WM_USER + 69);
        private const string LABEL_NOT_GENERATED_TEXT = "Not generated.";
        private const string LABEL_VARIABLES_TEXT = "Variables";
        private const string LABEL_COMBINATIONS_TEXT = "Combinations";
        private const string ERROR_ASYNC_TEXT = "An error occured while generating";
        private const string ERROR_ASYNC_TITLE = "Error while generating";
        private const string ERROR_TOO_MANY_COMBINATIONS_TITLE = "Invalid pattern";
        private const string ERROR_INVALID_REFERENCES_TITLE = "Invalid pattern";
        private const string ERROR_OUT_OF_MEMORY_TEXT = "The current pattern exhausts the memory resources. There is not enough memory to complete the operation.";
        private const string ERROR_OUT_OF_MEMORY_TITLE = "Out of memory";

        /// <summary>
        /// Readonly rather than const because string.Format runs at construction; it embeds
        /// int.MaxValue with N0 grouping, e.g. 2,147,483,647 in an English culture, as the ceiling
        /// named when an OverflowException is caught.
        /// </summary>
        private readonly string ERROR_TOO_MANY_COMBINATIONS_TEXT = string.Format("The current pattern has too many possible combinations. A maximum of {0:N0} combinations is allowed. Please revise the pattern.", int.MaxValue);
        private readonly string ERROR_INVALID_REFERENCES_TEXT = "The current pattern has an invalid reference, or a conditional reference with members that does not match the referenced variable. Please revise the pattern.";
        /// <summary>
        /// True when no generation is running; generateToolStripMenuItem_Click clears it just
        /// before RunWorkerAsync, RunWorkerCompleted sets it back, and FormClosing reads it.
        /// </summary>
        private bool asyncWorkIsCompleted = true;
        /// <summary>
        /// Set when a close was refused during a run, so RunWorkerCompleted calls Close again once
        /// the worker has stopped.
        /// </summary>
        private bool formClosePending;
        /// <summary>
        /// Event mask read by StopRedrawing and written back by StartRedrawing; it only has meaning
        /// between that pair of calls.
        /// </summary>
        private IntPtr eventMask = IntPtr.Zero;

        /// <summary>
        /// One Permutator shared across runs; Generate reinitializes it with each new pattern, and
        /// EndGeneration reads its AppendNewLine to count lines.
        /// </summary>
        private readonly Permutator permutator = new Permutator(true);
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Fonts and colours applied by rtbPattern_TextChanged: tokens bold green, references
        /// regular pink, everything else regular black. The reference font equals the regular one,
        /// so only colour sets references apart.
        /// </summary>
        private Font fntRegular = new Font("Courier New", 8f, FontStyle.Regular);
        private Font fntToken = new Font("Courier New", 8f, FontStyle.Bold);
        private Font fntReference = new Font("Courier New", 8f, FontStyle.Regular);
        private Color clrRegular = Color.Black;
        private Color clrToken = Color.ForestGreen;
        private Color clrReference = Color.DeepPink;
        #region Constructor
        public MainForm()
        {
            InitializeComponent();

        }
        #endregion

        #region DLL Imports
        /// <summary>
        /// Raw user32 SendMessage, used to send the redraw and event-mask messages straight to the
        /// pattern box's window handle.
        /// </summary>
        [DllImport("user32", CharSet=CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        #endregion

        #region Events
        /// <summary>
        /// Runs once when the form loads. Assigning the sample text near the end fires
        /// rtbPattern_TextChanged, so the sample is highlighted and counted and Generate is enabled
        /// before the user types anything.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Misc settings
            this.DoubleBuffered = true;
            // Docked to the bottom, the container's bottom edge is fixed; setting Height to its
            // Bottom minus the menu strip's Bottom moves its top edge up to the menu's lower edge.
            // Form1_Resize repeats this.
            splitContainer1.Dock = DockStyle.Bottom;
            splitContainer1.Height = splitContainer1.Bottom - menuStrip1.Bottom;
            // The elapsed-time label only appears when the timer reports that it can measure time.
            tsslGeneratedIn.Visible = timer.CanMeasureTime;

            // Fifteen tab stops every 20 pixels: i = 0 gives 20 and i = 14 gives 300. Both boxes
            // share them, so tab-aligned columns line up alike in pattern and results.
            int[] tabStops = new int[15];
            for (int i = 0; i < tabStops.Length; i++)
            {
                tabStops[i] = (i + 1) * 20;
            }

            // Initial pattern shown at start-up. It mixes bare and quoted members, escaped quotes
            // and backslash-number items, giving the highlighter and the counters non-trivial
            // input from the first paint.
            string sampleText =
                "Content type:\t[[Music|Speech]]" + Environment.NewLine +
                "Channels:\t\t[[Mono|Stereo|\"2.1-channels\"|\"Surround\"|\"Ext Surround\"]]" + Environment.NewLine +
                "Format:\t\t\t[[\"Mpeg-1 Layer 3\"|\"Advanced \\\"Audio\\\" Codec\"]]" + Environment.NewLine +
                "File name:\t\t[[\\0]]_[[\\1|1|2|3|6|8]]_channels.[[\\2|\"mp3\"|aac]]" + Environment.NewLine;

            // PatternRichTextBox settings
            rtbPattern.AcceptsTab = true;
            rtbPattern.Multiline = true;
            rtbPattern.WordWrap = false;
            rtbPattern.AutoWordSelection = true;
            rtbPattern.DetectUrls = false;
            rtbPattern.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            rtbPattern.Font = fntRegular;
            rtbPattern.SelectionTabs = tabStops;
            rtbPattern.ShowSelectionMargin = true;
            rtbPattern.Text = sampleText;

            // ResultsRichTextBox settings
            rtbResults.Multiline = true;
            rtbResults.WordWrap = false;
            rtbResults.AutoWordSelection = true;
            rtbResults.DetectUrls = false;
            rtbResults.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            rtbResults.Font = fntRegular;
            rtbResults.SelectionTabs = tabStops;
            rtbResults.ShowSelectionMargin = true;

            // OpenFileDialog settings
            openFileDialog1.DefaultExt = "txt";
            openFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            // Both dialogs open in the application folder; RestoreDirectory puts the process's
            // current directory back after each dialog closes.
            openFileDialog1.InitialDirectory = Application.StartupPath;
            openFileDialog1.RestoreDirectory = true;

            // SaveFileDialog settings
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.FileName = "generated.txt";
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.RestoreDirectory = true;

            // ProgressBar settings
            toolStripProgressBar1.Visible = false;
            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Maximum = 100;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Alignment = ToolStripItemAlignment.Right;

            // StatusStrip settings
            statusStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsslStatistics.Visible = false;

            // Reset results
            ResetResults();
        }

        /// <summary>
        /// Recomputes the split container's height after every resize, because bottom docking alone
        /// keeps the old height; layout is suspended so the change is applied in one pass.
        /// </summary>
        void Form1_Resize(object sender, EventArgs e)
        {
            splitContainer1.SuspendLayout();
            splitContainer1.Height = splitContainer1.Bottom - menuStrip1.Bottom;
            splitContainer1.ResumeLayout();
        }

        /// <summary>
        /// While a run is in progress the close is refused: cancellation is requested and
        /// formClosePending is set. RunWorkerCompleted calls Close again after the worker stops,
        /// and this handler then lets it through.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (asyncWorkIsCompleted)
            {
                return;
            }
            else
            {
                backgroundWorker1.CancelAsync();
                e.Cancel = true;
                formClosePending = true;
            }
        }

        /// <summary>
        /// Loads a pattern file into the pattern box. OpenFile returns an empty string on failure
        /// or for an empty file, and then the current pattern stays; results are cleared in every
        /// case except when the dialog is dismissed.
        /// </summary>
        private void openPatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialog1.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }
            else
            {
                string data = OpenFile(openFileDialog1.FileName);
                if (!string.IsNullOrEmpty(data))
                {
                    rtbPattern.Text = data;
                }
            }
            ResetResults();
        }

        private void savePatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SaveFile throws on empty data, so blank or whitespace-only text is refused here
            // before any dialog appears.
            if (string.IsNullOrEmpty(rtbPattern.Text.Trim()))
            {
                return;
            }

            // The dialog is shared with saving results, so file name and title are set again on
            // every call.
            saveFileDialog1.FileName = "pattern.txt";
            saveFileDialog1.Title = "Save pattern";
            DialogResult result = saveFileDialog1.ShowDialog();

            if (result != DialogResult.OK)
            {
                return;
            }

            // SaveFile returns false only when the user chose Retry after an error; the handler
            // then calls itself to show the dialog again, repeating until a save works or the user
            // cancels.
            bool saveComplete = SaveFile(saveFileDialog1.FileName, rtbPattern.Text);
            if (!saveComplete)
            {
                savePatternToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Same flow as saving the pattern, using the results text and its own default name; Retry
        /// again recurses into this handler.
        /// </summary>
        private void saveResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(rtbResults.Text.Trim()))
            {
                return;
            }

            saveFileDialog1.FileName = "generated.txt";
            saveFileDialog1.Title = "Save results";
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }

            bool saveComplete = SaveFile(saveFileDialog1.FileName, rtbResults.Text);
            if (!saveComplete)
            {
                saveResultsToolStripMenuItem_Click(null, null);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing for open forms, so a running generation is
            // cancelled first and the exit is deferred as in Form1_FormClosing.
            Application.Exit();
        }

        /// <summary>
        /// Starts a run: refuses blank patterns, locks the UI through BeginGeneration, then passes
        /// the pattern text as the worker argument, which backgroundWorker1_DoWork reads back from
        /// e.Argument.
        /// </summary>
        private void generateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pattern = rtbPattern.Text;

            if (string.IsNullOrEmpty(pattern.Trim()))
            {
                return;
            }

            BeginGeneration();

            // Cleared before RunWorkerAsync so that a close request arriving as soon as the run
            // starts is already deferred.
            asyncWorkIsCompleted = false;
            backgroundWorker1.RunWorkerAsync(pattern);
        }

        private void cancelOngoingGenerationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only requests cancellation; the run still ends through
            // backgroundWorker1_RunWorkerCompleted, which resets the UI.
            backgroundWorker1.CancelAsync();
        }

        private void copyResultsToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(rtbResults.Text))
            {
                return;
            }

            // Copies the whole results text, not the selection, as plain text.
            Clipboard.SetText(rtbResults.Text, TextDataFormat.Text);
        }

        private void clearResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetResults();
        }

        private void instructionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form dialog = new InstructionsDialog();
            dialog.ShowDialog();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form dialog = new AboutBox();
            dialog.ShowDialog();
        }
        #endregion


        #region Methods
        /// <summary>
        /// Clears the output and its statistics and turns off the two result commands; called at
        /// load, after opening a pattern and from Clear results. The progress bar and the pattern
        /// counters are left as they are.
        /// </summary>
        private void ResetResults()
        {
            rtbResults.Text = string.Empty;
            tsslGeneratedIn.Text = LABEL_NOT_GENERATED_TEXT;
            tsslStatistics.Visible = false;

            clearresultsToolStripMenuItem.Enabled = false;
            copyResultsToClipboardToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Puts the form into its running state before RunWorkerAsync: empties the results,
        /// disables both boxes and Generate so the pattern cannot change mid-run, enables Cancel,
        /// and starts the timer that EndGeneration reads.
        /// </summary>
        private void BeginGeneration()
        {
            // Progress
            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Maximum = 100;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;

            // Controls
            rtbResults.Text = string.Empty;
            rtbPattern.Enabled = false;
            rtbResults.Enabled = false;

            // Toolstrip items
            generateToolStripMenuItem.Enabled = false;
            cancelOngoingGenerationToolStripMenuItem.Enabled = true;
            clearresultsToolStripMenuItem.Enabled = false;
            copyResultsToClipboardToolStripMenuItem.Enabled = false;

            // Timer
            timer.Start();
        }

        /// <summary>
        /// Undoes BeginGeneration after a cancelled or refused run. The results box was emptied
        /// when the run began and no result is written, so Clear and Copy stay disabled and the
        /// statistics stay hidden.
        /// </summary>
        private void CancelGeneration()
        {
            timer.Stop();

            // Status strip
            tsslGeneratedIn.Text = "Generation cancelled.";
            tsslStatistics.Visible = false;

            // Controls
            rtbPattern.Enabled = true;
            rtbResults.Enabled = true;

            // Toolstrip items
            generateToolStripMenuItem.Enabled = true;
            cancelOngoingGenerationToolStripMenuItem.Enabled = false;
            clearresultsToolStripMenuItem.Enabled = false;
            copyResultsToClipboardToolStripMenuItem.Enabled = false;

            // Progress
            toolStripProgressBar1.Visible = false;

            // Worker
            backgroundWorker1.Dispose();

            // Misc
            rtbPattern.Focus();
        }

        /// <summary>
        /// Undoes BeginGeneration after a finished run or an error. The caller has already written
        /// rtbResults, and the status strip is filled from that text.
        /// </summary>
        private void EndGeneration()
        {
            timer.Stop();

            // Status strip
            tsslGeneratedIn.Text = string.Format("Generated in {0:F4} seconds.", timer.Duration);

            // With AppendNewLine on, the final line break leaves one more entry in Lines than
            // there are generated lines, and the -1 drops it: "a\nb\n" gives three entries and two
            // counted lines.
            int lines = this.permutator.AppendNewLine ? rtbResults.Lines.Length - 1 : rtbResults.Lines.Length;
            tsslStatistics.Text = string.Format("Lines: {0:N0}, Characters: {1:N0}", lines, rtbResults.TextLength);
            tsslStatistics.Visible = true;

            // Controls
            rtbPattern.Enabled = true;
            rtbResults.Enabled = true;

            // Toolstrip items
            generateToolStripMenuItem.Enabled = true;
            cancelOngoingGenerationToolStripMenuItem.Enabled = false;
            clearresultsToolStripMenuItem.Enabled = true;
            copyResultsToClipboardToolStripMenuItem.Enabled = true;

            // Progress
            toolStripProgressBar1.Visible = false;

            // Worker
            backgroundWorker1.Dispose();

            // Misc
            rtbPattern.Focus();
        }

        /// <summary>
        /// Reads a whole file as text. An empty path throws ArgumentNullException before the try,
        /// so it reaches the caller; any failure inside the try shows a message box and returns an
        /// empty string, which callers treat like an empty file.
        /// </summary>
        private static string OpenFile(string filepath)
        {
            if (string.IsNullOrEmpty(filepath))
            {
                throw new ArgumentNullException();
            }

            bool successful = true; // assume successful
            string errComment = string.Empty;
            string data = string.Empty;
            // C# requires each derived exception to be caught before its base:
            // FileNotFoundException, DirectoryNotFoundException and PathTooLongException derive
            // from IOException, and ArgumentNullException from ArgumentException, so this order
            // must be kept.
            try
            {
                // Create a StreamReader for easy reading. It is closed even when reading throws.
                using (StreamReader streamReader = new StreamReader(filepath))
                {
                    // Read the stream into a string
                    data = streamReader.ReadToEnd();

                    streamReader.Close();
                }
            }
            catch (UnauthorizedAccessException)
            {
                successful = false;
                errComment = "Access is denied.";
            }
            catch (ArgumentNullException)
            {
                successful = false;
                errComment = string.Format("The path: {0}{1}{0} is invalid.", Environment.NewLine, filepath);
            }
            catch (ArgumentException)
            {
                successful = false;
                errComment = string.Format("The path: {0}{1}{0} is invalid.", Environment.NewLine, filepath);
            }
            catch (FileNotFoundException)
            {
                successful = false;
                errComment = string.Format("The file: {0}{1}{0} cannot be found.", Environment.NewLine, filepath);
            }
            catch (DirectoryNotFoundException)
            {
                successful = false;
                errComment = string.Format("The path: {0}{1}{0} is invalid. The directory is not found. Make sure it is not on an unmapped drive.", Environment.NewLine, filepath);
            }
            catch (PathTooLongException)
            {
                successful = false;
                errComment = string.Format("The path: {0}{1}{0} is invalid. The path is too long. In Windows, paths must be less than 248 characters and file names must be less than 260 characters.", Environment.NewLine, filepath);
            }
            catch (IOException)
            {
                successful = false;
                errComment = "I/O exception. Possibly incorrect syntax on file/directory name.";
            }
            catch (System.Security.SecurityException)
            {
                successful = false;
                errComment = "Security exception. The user does not have the required permissions.";
            }
            catch (OutOfMemoryException)
            {
                successful = false;
                errComment = "Insufficient memory to open the specified file.";
            }
            catch (Exception)
            {
                // Last resort: any other exception still yields the generic message and an empty
                // result.
                successful = false;
                errComment = "Unknown error.";
            }

            if (!successful)
            {
                string exceptionMessage = string.Format("Unable to open file: {0}{1}", Environment.NewLine, errComment);
                MessageBox.Show(exceptionMessage, "Error when opening", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return data;
        }

        /// <summary>
        /// Writes text to a file, replacing any existing content. Returns true on success and also
        /// when the user answers Cancel to the error box; false means Retry was chosen and the
        /// caller should ask for a path again. An empty path or empty data throws before anything
        /// is written.
        /// </summary>
        private static bool SaveFile(string filepath, string data)
        {
            if (string.IsNullOrEmpty(filepath))
            {
                throw new ArgumentNullException();
            }

            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentNullException();
            }

            bool successful = true; // assume successful
            string errComment = string.Empty;
            // EncoderFallbackException derives from ArgumentException, and
            // DirectoryNotFoundException and PathTooLongException from IOException, so each is
            // caught ahead of its base.
            try
            {
                // Create a StreamWriter for easy writing. It is closed even when writing throws.
                using (StreamWriter streamWriter = new StreamWriter(filepath, false)) // overwrite if file exists
                {
                    streamWriter.Write(data);
                    streamWriter.Flush();

                    streamWriter.Close();
                }
            }
            catch (UnauthorizedAccessException)
            {
                successful = false;
                errComment = "Access is denied.";
            }
            catch (System.Text.EncoderFallbackException)
            {
                successful = false;
                errComment = "Encoding exception.";
            }
            catch (ArgumentException)
            {
                successful = false;
                errComment = string.Format("The path: {0}{1}{0} is invalid.", Environment.NewLine, filepath);
            }
            catch (DirectoryNotFoundException)
            {
                successful = false;
                errComment = string.Format("The path: {0}{1}{0} is invalid. The directory is not found. Make sure it is not on an unmapped drive.", Environment.NewLine, filepath);
            }
            catch (PathTooLongException)
            {
                successful = false;
                errComment = string.Format("The path: {0}{1}{0} is invalid. The path is too long. In Windows, paths must be less than 248 characters and file names must be less than 260 characters.", Environment.NewLine, filepath);
            }
            catch (IOException)
            {
                successful = false;
                errComment = "I/O exception. Possibly incorrect syntax on file/directory name.";
            }
            catch (System.Security.SecurityException)
            {
                successful = false;
                errComment = "Security exception. The user does not have the required permissions.";
            }
            catch (Exception)
            {
                successful = false;
                errComment = "Unknown error.";
            }

            if (!successful)
            {
                string exceptionMessage = string.Format("Unable to save file: {0}{1}", Environment.NewLine, errComment);

                DialogResult result = MessageBox.Show(exceptionMessage, "Error when saving", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                // Maps the answer onto the return value: Cancel becomes true so callers stop,
                // Retry becomes false so they reopen the dialog.
                successful = result == DialogResult.Cancel;
            }

            return successful;
        }

        /// <summary>
        /// Re-highlights the entire pattern after every edit. Painting is frozen throughout;
        /// formatting is reset, each span from Permutator.GetIndices is recoloured, the counts are
        /// refreshed, and the user's selection is put back before painting resumes.
        /// </summary>
        private void rtbPattern_TextChanged(object sender, EventArgs e)
        {
            StopRedrawing();

            // Save current caret position and selection length
            int currentSelectionStart = rtbPattern.SelectionStart;
            int currentSelectionLength = rtbPattern.SelectionLength;

            // Reset formatting to default
            rtbPattern.SelectionStart = 0;
            rtbPattern.SelectionLength = rtbPattern.TextLength;
            rtbPattern.SelectionFont = fntRegular;
            rtbPattern.SelectionColor = clrRegular;

            // Highlight syntax
            int variables = 0;
            int permutations = 0;

            // Each row of indices is one span: column 0 is the start, column 1 the length and
            // column 2 the kind, where 0 is drawn as a token, 1 as a reference and any other value
            // as plain text. A null result leaves the text plain and both counts at zero.
            int[,] indices = Permutator.GetIndices(rtbPattern.Text);
            if (indices != null)
            {
                for (int i = 0; i < indices.GetLength(0); i++)
                {
                    rtbPattern.SelectionStart = indices[i, 0];
                    rtbPattern.SelectionLength = indices[i, 1];

                    if (indices[i, 2] == 0)
                    { // normal parsable pattern
                        rtbPattern.SelectionColor = clrToken;
                        rtbPattern.SelectionFont = fntToken;
                    }
                    else if (indices[i, 2] == 1)
                    { // reference
                        rtbPattern.SelectionColor = clrReference;
                        rtbPattern.SelectionFont = fntReference;
                    }
                    else
                    {
                        rtbPattern.SelectionColor = clrRegular;
                        rtbPattern.SelectionFont = fntRegular;
                    }
                }

                variables = Permutator.CountVariables(rtbPattern.Text);

                // can cause overflow
                try
                {
                    // On OverflowException a warning is shown and permutations stays 0, which also
                    // leaves Generate disabled below; the warning reappears on every further edit
                    // while the count still overflows.
                    permutations = Permutator.CountPermutations(rtbPattern.Text);
                }
                catch (OverflowException)
                {
                    MessageBox.Show(ERROR_TOO_MANY_COMBINATIONS_TEXT, ERROR_TOO_MANY_COMBINATIONS_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            tsslVariables.Text = string.Format("{0}: {1:N0}", LABEL_VARIABLES_TEXT, variables);
            tsslPermutations.Text = string.Format("{0}: {1:N0}", LABEL_COMBINATIONS_TEXT, permutations);

            // Restore caret position, selection length, and selection font
            rtbPattern.SelectionStart = currentSelectionStart;
            rtbPattern.SelectionLength = currentSelectionLength;
            // Selection colour and font are set back to regular so that text typed next at the
            // caret takes the plain style, not a token or reference style.
            rtbPattern.SelectionColor = clrRegular;
            rtbPattern.SelectionFont = fntRegular;

            // Generate is available only when the pattern yields at least one combination; zero
            // results from no spans, a count of zero, or an overflow.
            generateToolStripMenuItem.Enabled = permutations > 0;

            StartRedrawing();
        }
        
        /// <summary>
        /// Takes over the box's Ctrl shortcuts: paste and cut rebuild Text so only plain text
        /// enters the box, copy puts plain text on the clipboard, and Ctrl+Z is swallowed. Keys
        /// pressed without Control return at once.
        /// </summary>
        private void rtbPattern_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                return;
            }

            RichTextBox textbox = (RichTextBox)sender;


            switch (e.KeyCode)
            {
                // Paste by rebuilding Text: with "abcdef" and the caret at 2, selLength is 4, the
                // characters after the caret; pasting "XY" gives "abXYcdef", and the caret goes to
                // 8 - 4 = 6, just after the pasted text. A clipboard without text contributes
                // null, which string.Format writes as nothing. Setting Text fires TextChanged,
                // which re-highlights.
                case Keys.V: // paste
                    textbox.SuspendLayout();

                    // Delete selection, if exists.
                    textbox.SelectedText = string.Empty;

                    // Insert clipboard into text
                    int selStart = textbox.SelectionStart;
                    int selLength = textbox.Text.Length - selStart;
                    textbox.Text = string.Format("{0}{1}{2}",
                        textbox.Text.Substring(0, selStart),
                        Clipboard.GetData(DataFormats.Text),
                        textbox.Text.Substring(selStart));
                    
                    // Move caret behind pasted text
                    textbox.SelectionStart = textbox.TextLength - selLength;
                    textbox.ResumeLayout();

                    e.Handled = true;
                    break;

                case Keys.X: // cut      
                    if (string.IsNullOrEmpty(textbox.SelectedText))
                    {
                        // With nothing selected there is nothing to cut, and the control's own
                        // handling applies.
                        return;
                    }
                    // copy as plain text
                    Clipboard.SetText(textbox.SelectedText, TextDataFormat.Text);

                    // remove the selected string from the original text 
                    int start = textbox.SelectionStart;
                    // SelectedText gives the length in Text's characters. Mono's SelectionLength
                    // counts each line break in the selection twice.
                    int end = textbox.SelectionStart + textbox.SelectedText.Length;
                    // With "hello world" and "world" selected, start is 6 and end is 11, so the
                    // text becomes "hello " and the caret returns to 6.
                    textbox.Text = string.Format("{0}{1}",
                        textbox.Text.Substring(0, textbox.SelectionStart),
                        textbox.Text.Substring(end, textbox.TextLength - end));

                    // restore caret to where the selection started
                    textbox.SelectionStart = start;

                    e.Handled = true;
                    break;

                case Keys.C: // copy
                    if (string.IsNullOrEmpty(textbox.SelectedText))
                    {
                        return;
                    }
                    Clipboard.SetText(textbox.SelectedText, TextDataFormat.Text);

                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;

                // Marked handled and suppressed, so Ctrl+Z has no effect in this box.
                case Keys.Z: // undo, redo
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;

                // These two fall through to the control's default handling unchanged.
                case Keys.W: // delete word to the right
                case Keys.Y: // change case
                    break;
            }
        }

        /// <summary>
        /// Sends WM_SETREDRAW with 0 so the box stops painting while its formatting changes, then
        /// reads the current event mask into eventMask. It must be paired with StartRedrawing.
        /// </summary>
        private void StopRedrawing()
        {
            SendMessage(rtbPattern.Handle, WM_SETREDRAW, 0, IntPtr.Zero);
            eventMask = SendMessage(rtbPattern.Handle, EM_GETEVENTMASK, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Writes back the saved event mask, turns painting on again and forces a repaint so all
        /// formatting done in between appears at once.
        /// </summary>
        private void StartRedrawing()
        {
            SendMessage(rtbPattern.Handle, EM_SETEVENTMASK, 0, eventMask);
            SendMessage(rtbPattern.Handle, WM_SETREDRAW, 1, IntPtr.Zero);
            rtbPattern.Refresh();
        }

        /// <summary>
        /// Read-only results box: Ctrl+C copies the selection as plain text and Ctrl+Z is
        /// swallowed; every other key takes the control's default handling.
        /// </summary>
        private void rtbResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                return;
            }

            RichTextBox textbox = (RichTextBox)sender;

            switch (e.KeyCode)
            {
                case Keys.C: // copy
                    if (string.IsNullOrEmpty(textbox.SelectedText))
                    {
                        return;
                    }
                    Clipboard.SetText(textbox.SelectedText, TextDataFormat.Text);

                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Z: // undo, redo
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        /// <summary>
        /// Runs on the worker thread. ArgumentException or OverflowException from Initialize, and
        /// OutOfMemoryException from generation, show a message, set e.Cancel so RunWorkerCompleted
        /// takes the cancelled path, and return an empty string. Any other exception propagates and
        /// arrives there as e.Error.
        /// </summary>
        private string Generate(string pattern, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Initialize
            try
            {
                permutator.Initialize(worker, e, pattern);
            }
            catch (ArgumentException)
            {
                MessageBox.Show(ERROR_INVALID_REFERENCES_TEXT, ERROR_INVALID_REFERENCES_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (e != null)
                {
                    e.Cancel = true;
                }
                return string.Empty;
            }
            catch (OverflowException)
            {
                MessageBox.Show(ERROR_TOO_MANY_COMBINATIONS_TEXT, ERROR_TOO_MANY_COMBINATIONS_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (e != null)
                {
                    e.Cancel = true;
                }
                return string.Empty;
            }

            // Generate
            try
            {
                permutator.Generate();
            }
            catch (OutOfMemoryException)
            {
                MessageBox.Show(ERROR_OUT_OF_MEMORY_TEXT, ERROR_OUT_OF_MEMORY_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (e != null)
                {
                    e.Cancel = true;
                }
                return string.Empty;
            }

            List<string> permutations = permutator.Permutations;

            // Entries are joined with no separator, so any line breaks must already be part of the
            // entries themselves.
            string data = string.Concat(permutations.ToArray());

            return data;
        }
        #endregion

        #region BackgroundWorker
        /// <summary>
        /// Worker-thread entry; the returned text reaches RunWorkerCompleted through e.Result.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = Generate((string)e.Argument, worker, e);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; reported percentages must stay within the bar's 0 to 100
            // range, because assigning Value outside its range throws.
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. An error shows its message and ends with empty
        /// results, a cancellation by the user or by Generate goes to CancelGeneration, and
        /// otherwise the text is shown and the statistics filled. Only then is the run marked
        /// complete and a deferred close carried out.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                string errorMessage = string.Format("{0}:{1}{2}", ERROR_ASYNC_TEXT, Environment.NewLine, e.Error.Message);
                MessageBox.Show(errorMessage, ERROR_ASYNC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                rtbResults.Text = string.Empty;
                EndGeneration();
            }
            else if (e.Cancelled)
            {
                CancelGeneration();
            }
            else
            {
                // Results must be written before EndGeneration, which counts lines and characters
                // from this box.
                rtbResults.Text = e.Result as string;
                EndGeneration();
            }
            asyncWorkIsCompleted = true;

            if (formClosePending)
            {
                // This Close now passes FormClosing, because asyncWorkIsCompleted was set just
                // above.
                Close();
            }
        }
        #endregion
    }
}
