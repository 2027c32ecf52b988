/*
 * Edits the canvas's grid size, margin and four colors. The constructor copies the current values
 * into the controls, each color button keeps its chosen color in BackColor, and only
 * okButton_Click writes them back, so Cancel leaves the canvas untouched.
 */
using System;
using System.Windows.Forms;
using CuisenaireRods.Source;

namespace CuisenaireRods
{
    partial class OptionsForm : Form
    {
        Canvas canvas;

        public OptionsForm(Canvas canvas)
        {
            InitializeComponent();

            this.canvas = canvas;
            // NumericUpDown.Value throws if the value lies outside Minimum and Maximum: 10 to 200
            // for the grid and 0 to 200 for the margin.
            gridSizeUpDown.Value = canvas.GridSize;
            marginUpDown.Value = canvas.GridMargin;
            backgroundButton.BackColor = canvas.CanvasBackgound;
            gridColorButton.BackColor = canvas.GridColor;
            separatorColorButton.BackColor = canvas.GridSeparatorColor;
            marginColorButton.BackColor = canvas.MarginColor;
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // The dialog opens on the button's current color; cancelling it keeps that color.
            colorDialog.Color = button.BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
                button.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// okButton's DialogResult is OK, so the dialog closes after these writes and MainForm
        /// redraws.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            canvas.GridSize = (int)gridSizeUpDown.Value;
            canvas.GridMargin = (int)marginUpDown.Value;
            canvas.CanvasBackgound = backgroundButton.BackColor;
            canvas.GridColor = gridColorButton.BackColor;
            canvas.GridSeparatorColor = separatorColorButton.BackColor;
            canvas.MarginColor = marginColorButton.BackColor;
        }
    }
}
