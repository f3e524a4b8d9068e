using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextGenerator.Tests
{
    public class MainFormTests
    {
        private static T Get<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void StartShowsTheSamplePatternAndItsCounts()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();

                Assert.StartsWith("Content type:\t[[Music|Speech]]", Get<RichTextBox>(form, "rtbPattern").Text);
                Assert.Equal("Variables: 3", Get<ToolStripStatusLabel>(form, "tsslVariables").Text);
                Assert.Equal("Combinations: 20", Get<ToolStripStatusLabel>(form, "tsslPermutations").Text);
                Assert.Equal("Not generated.", Get<ToolStripStatusLabel>(form, "tsslGeneratedIn").Text);
            }
        }
    }
}
