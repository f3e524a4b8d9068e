/*
 * Drives a live MainForm through its private fields and methods by reflection, pumping the Windows
 * message loop by hand so clicks, text edits and background generation finish inside a test. Each
 * test gets a new form, shown in the constructor and disposed afterwards. Generation is awaited by
 * polling the form's completion flag, and modal boxes are closed by a WinForms timer running
 * inside their own message loop. The assembly attribute runs tests one at a time, since the
 * clipboard and Application.OpenForms are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextGenerator.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Six ten-member variables give 10^6 = 1,000,000 combinations, which the cancel and close
        /// tests rely on to still be running when they act.
        /// </summary>
        private static readonly string MillionCombinations = string.Concat(Enumerable.Repeat("[[a|b|c|d|e|f|g|h|i|j]]", 6));
        /// <summary>
        /// xUnit makes a new instance per test, so no form state carries over between tests.
        /// </summary>
        private readonly MainForm form = new MainForm();

        public MainFormTests()
        {
            form.Show();
            // Lets the messages queued by Show run before a test reads labels or menu states.
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Get<T>(string name)
        {
            // A wrong field name makes GetField return null, so the test fails with a
            // NullReferenceException rather than a clear message.
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private object Call(string name, params object[] arguments)
        {
            // The form is passed as the target even for static methods, where it is ignored;
            // exceptions thrown inside arrive wrapped in TargetInvocationException.
            return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).Invoke(form, arguments);
        }

        private string Label(string name)
        {
            return Get<ToolStripStatusLabel>(name).Text;
        }

        private void Click(string menuItem)
        {
            Get<ToolStripMenuItem>(menuItem).PerformClick();
        }

        private void WaitForWorker()
        {
            // On timeout the loop just ends, and the test's own asserts report the failure.
            DateTime limit = DateTime.Now.AddSeconds(60);
            while (!Get<bool>("asyncWorkIsCompleted") && DateTime.Now < limit)
            {
                // Anything the worker posts back to the form runs only through this pumping; a
                // plain wait would never see the flag change.
                Application.DoEvents();
            }
            // One more pass runs messages queued at the moment of completion, such as label
            // updates, before the test checks them.
            Application.DoEvents();
        }

        private string Generate(string pattern)
        {
            // Setting Text updates the counts at once, so Generate is enabled by the time it is
            // clicked.
            Get<RichTextBox>("rtbPattern").Text = pattern;
            Click("generateToolStripMenuItem");
            WaitForWorker();
            return Get<RichTextBox>("rtbResults").Text;
        }

        /// <summary>
        /// Runs show, which opens a modal window, and hands each window other than the main form
        /// to close. A window still open on the next tick is closed here, and fails the test.
        /// </summary>
        private static List<Form> WhileModal(Action show, Action<Form> close)
        {
            List<Form> seen = new List<Form>();
            List<Form> stuck = new List<Form>();
            // A WinForms timer is needed because its Tick runs on this thread inside the modal
            // window's message loop, the only loop running while show blocks.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // A window is handed to close on the first tick that sees it; if it is still visible
            // 300 ms later, it is counted as stuck.
            timer.Interval = 300;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Hidden forms are skipped, so a window already on its way out is not closed
                    // twice.
                    if (open is MainForm || !open.Visible)
                    {
                        continue;
                    }
                    if (seen.Contains(open))
                    {
                        stuck.Add(open);
                        open.Close();
                    }
                    else
                    {
                        seen.Add(open);
                        close(open);
                    }
                    // Handles one window per tick, so the loop never goes on over a collection the
                    // close may have changed.
                    return;
                }
            };
            timer.Start();
            // Returns once the modal window closes; if show opens nothing, it returns at once and
            // seen stays empty.
            show();
            timer.Stop();
            timer.Dispose();
            // Checked only after the timer is stopped and disposed, so a failing test leaves no
            // timer to act on later tests.
            Assert.Empty(stuck);
            return seen;
        }

        /// <summary>
        /// Clicking btnOK goes through the dialog's own handler instead of closing it from outside.
        /// </summary>
        private static void ClickOK(Form dialog)
        {
            ((Button)dialog.Controls["btnOK"]).PerformClick();
        }

        [Fact]
        public void StartShowsTheSamplePatternAndItsCounts()
        {
            Assert.StartsWith("Content type:\t[[Music|Speech]]", Get<RichTextBox>("rtbPattern").Text);
            Assert.Equal("Variables: 3", Label("tsslVariables"));
            Assert.Equal("Combinations: 20", Label("tsslPermutations"));
            Assert.Equal("Not generated.", Label("tsslGeneratedIn"));
        }

        [Fact]
        public void EditingThePatternUpdatesTheCountsAndGenerate()
        {
            RichTextBox pattern = Get<RichTextBox>("rtbPattern");
            // Variables of 2 and 3 members give 2 × 3 = 6, and the reference [[\0]] adds no
            // combinations.
            pattern.Text = "[[a|b]] [[c|d|e]] [[\\0]]";
            Assert.Equal("Variables: 2", Label("tsslVariables"));
            Assert.Equal("Combinations: 6", Label("tsslPermutations"));
            Assert.True(Get<ToolStripMenuItem>("generateToolStripMenuItem").Enabled);

            pattern.Text = string.Empty;
            Assert.Equal("Combinations: 0", Label("tsslPermutations"));
            Assert.False(Get<ToolStripMenuItem>("generateToolStripMenuItem").Enabled);

            // Ten ten-member variables make 10^10, beyond int.MaxValue; the count overflows, one
            // Invalid pattern box is shown, and the count falls back to 0 with Generate disabled.
            List<Form> warnings = WhileModal(() => pattern.Text = string.Concat(Enumerable.Repeat("[[a|b|c|d|e|f|g|h|i|j]]", 10)), box => box.Close());
            Assert.Equal("Invalid pattern", Assert.Single(warnings).Text);
            Assert.Equal("Combinations: 0", Label("tsslPermutations"));
            Assert.False(Get<ToolStripMenuItem>("generateToolStripMenuItem").Enabled);
        }

        [Fact]
        public void GenerateWritesEveryCombinationWithItsReferences()
        {
            // [[\0]] repeats the chosen member and [[\0|x|"y z"]] maps a to x and b to y z; each
            // result ends in a line break, which the character count includes.
            string results = Generate("[[a|b]]-[[\\0]]-[[\\0|x|\"y z\"]]");

            string nl = Environment.NewLine;
            Assert.Equal("a-a-x" + nl + "b-b-y z" + nl, results);
            Assert.Equal(string.Format("Lines: 2, Characters: {0}", results.Length), Label("tsslStatistics"));
            Assert.StartsWith("Generated in ", Label("tsslGeneratedIn"));
            Assert.True(Get<ToolStripMenuItem>("clearresultsToolStripMenuItem").Enabled);
            Assert.True(Get<ToolStripMenuItem>("copyResultsToClipboardToolStripMenuItem").Enabled);
        }

        [Fact]
        public void GenerateWithAnInvalidReferenceIsCancelled()
        {
            // [[\1]] names a variable that does not exist, as only variable 0 does; the error box
            // appears during the run, and afterwards nothing is written.
            List<Form> errors = WhileModal(() => Generate("[[a|b]] [[\\1]]"), box => box.Close());

            Assert.Equal("Invalid pattern", Assert.Single(errors).Text);
            Assert.Equal("Generation cancelled.", Label("tsslGeneratedIn"));
            Assert.Equal(string.Empty, Get<RichTextBox>("rtbResults").Text);
        }

        [Fact]
        public void CancelStopsARunningGeneration()
        {
            Get<RichTextBox>("rtbPattern").Text = MillionCombinations;
            Click("generateToolStripMenuItem");
            // Clicked right away, well before the million combinations can be written, so the run
            // has to end by cancellation.
            Click("cancelOngoingGenerationToolStripMenuItem");
            WaitForWorker();

            Assert.Equal("Generation cancelled.", Label("tsslGeneratedIn"));
            Assert.Equal(string.Empty, Get<RichTextBox>("rtbResults").Text);
            Assert.True(Get<ToolStripMenuItem>("generateToolStripMenuItem").Enabled);
        }

        [Fact]
        public void ClosingDuringAGenerationCancelsItThenCloses()
        {
            Get<RichTextBox>("rtbPattern").Text = MillionCombinations;
            Click("generateToolStripMenuItem");
            // The close is held back while the worker runs: the form stays undisposed until the
            // run ends, then disposes itself during WaitForWorker's pumping.
            form.Close();
            Assert.False(form.IsDisposed);

            WaitForWorker();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ClearEmptiesTheResults()
        {
            Generate("[[a|b]]");
            // Clearing also resets the status text and disables the Clear item until new results
            // exist.
            Click("clearresultsToolStripMenuItem");

            Assert.Equal(string.Empty, Get<RichTextBox>("rtbResults").Text);
            Assert.Equal("Not generated.", Label("tsslGeneratedIn"));
            Assert.False(Get<ToolStripMenuItem>("clearresultsToolStripMenuItem").Enabled);
        }

        [Fact]
        public void CopyPutsTheResultsOnTheClipboard()
        {
            string results = Generate("[[a|b]]");
            // Other text is put on the clipboard first, so the assert cannot pass on text left
            // over from an earlier test.
            Clipboard.SetText("before");
            Click("copyResultsToClipboardToolStripMenuItem");

            Assert.Equal(results, Clipboard.GetText());
        }

        [Fact]
        public void SavedFilesOpenWithTheSameText()
        {
            // GetTempFileName creates an empty file, which SaveFile overwrites; the finally
            // removes it even when an assert fails.
            string path = Path.GetTempFileName();
            try
            {
                // The tab shows that text comes back exactly as written, with nothing converted or
                // trimmed.
                Assert.True((bool)Call("SaveFile", path, "[[a|b]]\tc"));
                Assert.Equal("[[a|b]]\tc", File.ReadAllText(path));
                Assert.Equal("[[a|b]]\tc", Call("OpenFile", path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpeningAMissingFileShowsAnErrorAndGivesNoText()
        {
            object data = null;
            // A new GUID names a file that does not exist; OpenFile shows an error box and returns
            // an empty string instead of throwing.
            List<Form> errors = WhileModal(() => data = Call("OpenFile", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())), box => box.Close());

            Assert.Equal("Error when opening", Assert.Single(errors).Text);
            Assert.Equal(string.Empty, data);
        }

        [Fact]
        public void CtrlVPastesAndCtrlXCutsPlainText()
        {
            RichTextBox pattern = Get<RichTextBox>("rtbPattern");
            pattern.Text = "[[a|]]";
            // The caret sits between | and ]], so pasting b gives [[a|b]] with the caret right
            // after it, at 5.
            pattern.SelectionStart = 4;
            Clipboard.SetText("b");
            KeyEventArgs key = new KeyEventArgs(Keys.Control | Keys.V);
            Call("rtbPattern_KeyDown", pattern, key);

            // Handled means the handler inserted the clipboard text itself, so the control's own
            // paste does not run as well.
            Assert.True(key.Handled);
            Assert.Equal("[[a|b]]", pattern.Text);
            Assert.Equal(5, pattern.SelectionStart);
            Assert.Equal("Combinations: 2", Label("tsslPermutations"));

            // Ctrl+X with nothing selected leaves the text as it is.
            Call("rtbPattern_KeyDown", pattern, new KeyEventArgs(Keys.Control | Keys.X));
            Assert.Equal("[[a|b]]", pattern.Text);

            // Ctrl+X over a line break cuts just the selection.
            pattern.Text = "[[a|b]]\nx\ny";
            // Selects the 7 characters of [[a|b]], the \n and x, leaving \ny behind.
            pattern.Select(0, 9);
            Call("rtbPattern_KeyDown", pattern, new KeyEventArgs(Keys.Control | Keys.X));
            Assert.Equal("\ny", pattern.Text);
            Assert.Equal("[[a|b]]\nx", Clipboard.GetText());
        }

        [Fact]
        public void InstructionsAndAboutOpenAndCloseWithOK()
        {
            // Each menu item opens exactly one modal dialog, which its own OK button closes; the
            // product name and version come from the assembly attributes of the build under test.
            Form instructions = Assert.Single(WhileModal(() => Click("instructionsToolStripMenuItem"), ClickOK));
            Form about = Assert.Single(WhileModal(() => Click("aboutToolStripMenuItem"), ClickOK));

            Assert.IsType<InstructionsDialog>(instructions);
            Assert.Contains("[[\\N|x|y]]", instructions.Controls["txtInstructions"].Text);
            Assert.IsType<AboutBox>(about);
            Assert.Equal("Text Generator Tool", about.Controls["lblProductName"].Text);
            Assert.Equal("Version 1.0.0.0", about.Controls["lblVersion"].Text);
        }
    }
}
