/*
 * Connects the menus and the picture box to a single Canvas. Pointer events on the picture box go
 * to the canvas and are followed by Invalidate, so the next Paint redraws through canvas.Draw.
 * Tool and label menu items carry their Tool or RodIdentification value in Tag and share one
 * handler each, which casts that Tag and calls UpdateChecks to keep the checkmarks current.
 * Settings are loaded when the form loads and saved when it closes.
 */
using System;
using System.Windows.Forms;
using CuisenaireRods.Source;

namespace CuisenaireRods
{
    partial class MainForm : Form
    {
        /// <summary>
        /// The single canvas this form drives; the options dialog is given this same instance.
        /// </summary>
        Canvas canvas;

        public MainForm()
        {
            InitializeComponent();

            canvas = new Canvas(pictureBox, 30, 20, 5);
            // Marks the canvas's starting tool and label mode before any settings are loaded.
            UpdateChecks();
        }

        /// <summary>
        /// Each item is checked only when its Tag value equals the current tool or label mode, so
        /// this must run after every change to either.
        /// </summary>
        private void UpdateChecks()
        {
            manipulateToolStripMenuItem.Checked = canvas.SelectedTool == Tool.Manipulate;
            eraseToolStripMenuItem.Checked = canvas.SelectedTool == Tool.Erase;
            rotateToolStripMenuItem.Checked = canvas.SelectedTool == Tool.Rotate;

            noneToolStripMenuItem.Checked = Canvas.ShowIdentification == RodIdentification.None;
            lengthToolStripMenuItem.Checked = Canvas.ShowIdentification == RodIdentification.Lenght;
            letterToolStripMenuItem.Checked = Canvas.ShowIdentification == RodIdentification.Letter;
            bothToolStripMenuItem.Checked = Canvas.ShowIdentification == RodIdentification.Both;
        }

        #region Form
        private void MainForm_Load(object sender, EventArgs e)
        {
            canvas.LoadSettings();
            // Runs again in case the loaded settings changed the tool or the label mode.
            UpdateChecks();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            canvas.SaveSettings();
        }
        #endregion

        #region Picture Box
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            canvas.Draw(e.Graphics);
        }

        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            canvas.MouseClick(e);
            // Every pointer handler invalidates after forwarding, so whatever the canvas changed
            // shows on the next Paint.
            pictureBox.Invalidate();
        }

        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            canvas.MouseDoubleClick(e);
            pictureBox.Invalidate();
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            canvas.MouseDown(e);
            pictureBox.Invalidate();
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            canvas.MouseUp(e);
            pictureBox.Invalidate();
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            canvas.MouseMove(e);
            pictureBox.Invalidate();
        }
        #endregion

        #region Menu
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            canvas.New();
            pictureBox.Invalidate();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            canvas.LoadFromFile();
            pictureBox.Invalidate();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            canvas.SaveToFile();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only works for items whose designer Tag is a Tool; any other Tag makes this cast
            // throw.
            canvas.SelectedTool = (Tool)((ToolStripMenuItem)sender).Tag;
            UpdateChecks();
        }

        private void groupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached through Ctrl+G.
            canvas.PadlockPressed();
            pictureBox.Invalidate();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm options = new OptionsForm(canvas);
            // The dialog writes into the canvas only when OK is pressed, so a redraw is needed
            // only then.
            if (options.ShowDialog(this) == DialogResult.OK)
                pictureBox.Invalidate();
        }

        private void labelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowIdentification is static, so the choice holds for every Canvas, not just this
            // one.
            Canvas.ShowIdentification = (RodIdentification)((ToolStripMenuItem)sender).Tag;
            UpdateChecks();
            pictureBox.Invalidate();
        }
        #endregion
    }
}
