/*
 * Shows a fixed help text on the pattern syntax in a read-only, vertically scrolling text box,
 * closed by its single OK button, which the designer part also makes both the accept and the
 * cancel button.
 */
using System;
using System.Windows.Forms;

namespace TextGenerator
{
    public partial class InstructionsDialog : Form
    {
        /// <summary>
        /// The pattern syntax as Permutator reads it.
        /// </summary>
        private const string INSTRUCTIONS_TEXT =
            "Write a pattern in the upper box. Each symbol in double square brackets is replaced, and every combination of the variables' members gives one result." + "\r\n\r\n" +
            "Variable: [[a|b|\"quoted text\"]]" + "\r\n" +
            "Members are separated by |. A member is a word (letters, digits, _) or text in double quotes. Inside quotes, write \\\" for a quotation mark." + "\r\n\r\n" +
            "Reference: [[\\N]]" + "\r\n" +
            "Repeats the member chosen for variable N. Variables are counted from 0 in order of appearance, so [[\\0]] is the first." + "\r\n\r\n" +
            "Mapped reference: [[\\N|x|y]]" + "\r\n" +
            "Writes its own member at the position of the member chosen for variable N. It needs exactly one member per member of variable N." + "\r\n\r\n" +
            "Example: [[Music|Speech]]_[[\\0|m|s]] gives Music_m and Speech_s." + "\r\n\r\n" +
            "Generator > Generate (F5) writes one result per combination, each on its own line.";

        public InstructionsDialog()
        {
            InitializeComponent();
            // Set only after InitializeComponent, because txtInstructions does not exist until the
            // designer code has created it.
            txtInstructions.Text = INSTRUCTIONS_TEXT;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Enter and Esc land here too, since btnOK is both AcceptButton and CancelButton.
            Close();
        }
    }
}
