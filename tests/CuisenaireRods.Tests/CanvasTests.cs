/*
 * Exercises a Canvas by feeding it synthetic mouse events and then checking rod positions, lengths
 * and rotations, groups, saved settings and serialized layouts. Each test gets a fresh canvas from
 * the constructor, which first sets the static rod unit and label mode. The helpers build event
 * sequences: a click is a move, down, up and click, and a drag is a move, a down, four stepped
 * moves and an up. Rod positions here are centres on a 30-pixel grid, so a length-1 rod at (45,45)
 * fills the cell from 30 to 60.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CuisenaireRods.Source;
using Xunit;

namespace CuisenaireRods.Tests
{
    /// <summary>
    /// Drives a Canvas through its mouse methods, on a PictureBox inside a container, as the main
    /// window does.
    /// </summary>
    public class CanvasTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new CanvasTests for each test, so every test starts with its own empty
        /// canvas.
        /// </summary>
        Canvas canvas;

        /// <summary>
        /// These values are static, so a test that changes one must set it back or later tests see
        /// the change, as the settings test does with ShowIdentification.
        /// </summary>
        public CanvasTests()
        {
            // The unit and the labels are shared by every rod.
            Rod.RodSize = 30;
            Canvas.ShowIdentification = RodIdentification.Both;
            canvas = NewCanvas();
        }

        /// <summary>
        /// Runs after each test and removes the settings file the save test writes in the working
        /// directory; File.Delete does nothing when the file is absent.
        /// </summary>
        public void Dispose()
        {
            File.Delete("settings.cfg");
        }

        /// <summary>
        /// The picture box is placed in a 640x480 panel on a form before the canvas is built on it,
        /// nested the way the main window nests it.
        /// </summary>
        static Canvas NewCanvas()
        {
            Form form = new Form();
            Panel panel = new Panel();
            panel.Size = new Size(640, 480);
            PictureBox pictureBox = new PictureBox();
            panel.Controls.Add(pictureBox);
            form.Controls.Add(panel);
            return new Canvas(pictureBox, 30, 20, 5);
        }

        /// <summary>
        /// clicks is 0 for moves, 1 for down, up and click, and 2 for a double-click; the wheel
        /// delta is always 0.
        /// </summary>
        static MouseEventArgs At(int x, int y, int clicks)
        {
            return new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0);
        }

        /// <summary>
        /// A move comes first, as with a real mouse, so the canvas knows the pointer's place before
        /// the double-click.
        /// </summary>
        void DoubleClick(int x, int y)
        {
            canvas.MouseMove(At(x, y, 0));
            canvas.MouseDoubleClick(At(x, y, 2));
        }

        void Click(int x, int y)
        {
            canvas.MouseMove(At(x, y, 0));
            canvas.MouseDown(At(x, y, 1));
            canvas.MouseUp(At(x, y, 1));
            canvas.MouseClick(At(x, y, 1));
        }

        /// <summary>
        /// Integer steps: Drag(10,10,100,70) moves through (32,25), (55,40), (77,55) and (100,70),
        /// so the last move matches the release point exactly.
        /// </summary>
        void Drag(int fromX, int fromY, int toX, int toY)
        {
            canvas.MouseMove(At(fromX, fromY, 0));
            canvas.MouseDown(At(fromX, fromY, 1));
            for (int i = 1; i <= 4; i++)
                canvas.MouseMove(At(fromX + (toX - fromX) * i / 4, fromY + (toY - fromY) * i / 4, 0));
            canvas.MouseUp(At(toX, toY, 1));
        }

        Rod AddRod(int x, int y, int length)
        {
            Rod rod = new Rod(new Point(x, y), 0, length);
            canvas.Add(rod);
            return rod;
        }

        /// <summary>
        /// Copies the canvas's enumeration into a list so tests can index it and compare it in
        /// order.
        /// </summary>
        List<CanvasObject> Objects()
        {
            return new List<CanvasObject>(canvas);
        }

        /// <summary>
        /// Reads a stream back as Open and LoadSettings do.
        /// </summary>
        static object Read(MemoryStream stream)
        {
            // Serialize leaves the stream at its end, so it is rewound before reading.
            stream.Position = 0;
            BinaryFormatter f = new BinaryFormatter();
            // With this binder set, OpenRefusesFileHoldingOtherTypes expects a stream of any other
            // type to throw SerializationException.
            f.Binder = new CanvasBinder();
            return f.Deserialize(stream);
        }

        /// <summary>
        /// Box-selects the rods at (45,45) and (75,45) and groups them, as the user does.
        /// </summary>
        Group BoxSelectAndGroup()
        {
            // The box spans x 10..100 and y 10..70, enclosing the cells 30..60 and 60..90 across
            // at height 30..60.
            Drag(10, 10, 100, 70);
            canvas.PadlockPressed();
            // The tests expect a new group to be appended as the last object.
            return (Group)Objects()[canvas.Count - 1];
        }

        #region Main window jobs
        [Fact]
        public void DoubleClickOnEmptyCellAddsRodCentredInCell()
        {
            // (40,70) lies in the cell spanning x 30..60 and y 60..90, whose centre is (45,75).
            DoubleClick(40, 70);

            Rod rod = Assert.IsType<Rod>(Assert.Single(canvas));
            Assert.Equal(new Point(45, 75), rod.Position);
            Assert.Equal(1, rod.LenghtRounded);
        }

        [Fact]
        public void DoubleClickOnRodRemovesIt()
        {
            AddRod(45, 45, 1);

            DoubleClick(45, 45);

            Assert.Empty(canvas);
        }

        [Fact]
        public void EraseToolRemovesClickedRodOnly()
        {
            AddRod(45, 45, 1);
            Rod other = AddRod(105, 105, 2);
            canvas.SelectedTool = Tool.Erase;

            Click(45, 45);

            Assert.Same(other, Assert.Single(canvas));
        }

        [Fact]
        public void RotateToolTurnsClickedRodBy90()
        {
            Rod rod = AddRod(105, 45, 3);
            canvas.SelectedTool = Tool.Rotate;

            Click(105, 45);
            Assert.Equal(90f, rod.Rotation);
            Click(105, 45);
            Assert.Equal(180f, rod.Rotation);
        }

        [Fact]
        public void PadlockGroupsSelectedRodsAndUngroupsGroup()
        {
            Rod first = AddRod(45, 45, 1);
            Rod second = AddRod(75, 45, 1);
            Drag(10, 10, 100, 70);

            canvas.PadlockPressed();
            Group group = Assert.IsType<Group>(Assert.Single(canvas));
            Assert.Equal(new CanvasObject[] { first, second }, new List<CanvasObject>(group));

            // (60,45) is the group's centre, midway between its members, so the click selects the
            // group and the second padlock press splits it back into the two rods in their old
            // places.
            Click(60, 45);
            canvas.PadlockPressed();
            Assert.Equal(new CanvasObject[] { first, second }, Objects());
            Assert.Equal(new Point(45, 45), first.Position);
        }

        [Fact]
        public void SaveSettingsThenLoadSettingsBringsBackOptions()
        {
            canvas.GridSize = 40;
            canvas.GridMargin = 10;
            canvas.CanvasBackgound = Color.Ivory;
            canvas.GridColor = Color.Red;
            canvas.GridSeparatorColor = Color.Green;
            canvas.MarginColor = Color.Blue;
            Canvas.ShowIdentification = RodIdentification.Letter;
            canvas.SaveSettings();
            // Set back before loading, so the check below can only pass if the value came from the
            // file.
            Canvas.ShowIdentification = RodIdentification.Both;

            Canvas loaded = NewCanvas();
            loaded.LoadSettings();

            Assert.Equal(40, loaded.GridSize);
            Assert.Equal(10, loaded.GridMargin);
            Assert.Equal(new Point(10, 10), loaded.ParentPictureBox.Location);
            // Compared through ToArgb because a colour read back need not carry the same name, and
            // Color equality takes the name into account.
            Assert.Equal(Color.Ivory.ToArgb(), loaded.CanvasBackgound.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), loaded.GridColor.ToArgb());
            Assert.Equal(Color.Green.ToArgb(), loaded.GridSeparatorColor.ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), loaded.MarginColor.ToArgb());
            Assert.Equal(RodIdentification.Letter, Canvas.ShowIdentification);
        }

        [Fact]
        public void SavedRodsAndGroupReadBackTheSame()
        {
            AddRod(45, 45, 1);
            AddRod(75, 45, 1);
            BoxSelectAndGroup();
            Rod loose = AddRod(165, 165, 4);
            loose.Rotation = 90;

            MemoryStream stream = new MemoryStream();
            // Written with a plain formatter but read back through the binder, as Open does.
            new BinaryFormatter().Serialize(stream, Objects());
            List<CanvasObject> read = (List<CanvasObject>)Read(stream);

            Group group = Assert.IsType<Group>(read[0]);
            // The group's position is the midpoint of its members at (45,45) and (75,45).
            Assert.Equal(new Point(60, 45), group.Position);
            List<CanvasObject> members = new List<CanvasObject>(group);
            Assert.Equal(new Point(45, 45), members[0].Position);
            Assert.Equal(new Point(75, 45), members[1].Position);
            Rod rod = Assert.IsType<Rod>(read[1]);
            Assert.Equal(new Point(165, 165), rod.Position);
            Assert.Equal(90f, rod.Rotation);
            Assert.Equal(4, rod.LenghtRounded);
        }

        [Fact]
        public void OpenRefusesFileHoldingOtherTypes()
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new List<string> { "not a layout" });

            Assert.Throws<SerializationException>(delegate { Read(stream); });
        }
        #endregion

        #region Handles
        [Fact]
        public void DraggedRodMovesAndSnapsOnRelease()
        {
            Rod rod = AddRod(45, 45, 1);

            Drag(45, 45, 152, 101);

            // The released centre (152,101) lands at (150,105), the nearest point whose
            // coordinates are multiples of 15, half the unit.
            Assert.Equal(new Point(150, 105), rod.Position);
        }

        [Fact]
        public void DraggingEndsResizesInWholeUnitsUpToTen()
        {
            Rod rod = AddRod(45, 45, 1);

            // The right end: the left end stays at 30.
            Drag(57, 45, 137, 45);
            // The right end moves from 60 to 140, giving (140-30)/30, about 3.67 units, which
            // rounds to 4.
            Assert.Equal(4, rod.LenghtRounded);
            Assert.Equal(30, rod.Left);

            Drag(147, 45, 547, 45);
            // The right end would reach 550, which is over 17 units; the length stops at 10,
            // putting the right end at 330.
            Assert.Equal(10, rod.LenghtRounded);
            Assert.Equal(30, rod.Left);

            // The left end: the right end stays at 330.
            Drag(35, 45, 95, 45);
            // The left end moves from 30 to 90, leaving (330-90)/30 = 8 units.
            Assert.Equal(8, rod.LenghtRounded);
            Assert.Equal(330, rod.Right);

            // A rod turned by 90: its left end is on top and follows an upward drag.
            Rod turned = AddRod(405, 255, 3);
            turned.Rotation = 90;
            Drag(405, 215, 405, 155);
            Assert.Equal(5, turned.LenghtRounded);
            // The rod spans y 210..300; moving its top from 210 to 150 gives 5 units with centre
            // (150+300)/2 = 225.
            Assert.Equal(new Point(405, 225), turned.Position);
        }

        [Fact]
        public void DraggingCornerTurnsRodAndSnapsNear45()
        {
            Rod rod = AddRod(105, 45, 3);

            // The top right corner handle, turned 43 degrees about the centre.
            Drag(145, 35, 141, 65);
            // Relative to the centre (105,45) the pointer goes from (40,-10) to (36,20), about -14
            // to 29 degrees.
            Assert.Equal(45f, rod.Rotation);

            // 20 degrees more is not near a multiple of 45, so it stays.
            Drag(140, 66, 131, 77);
            Assert.InRange(rod.Rotation, 60f, 70f);
        }

        [Fact]
        public void BoxDragSelectsBothRodsAndDraggingOneMovesBoth()
        {
            Rod first = AddRod(45, 45, 1);
            Rod second = AddRod(105, 105, 1);

            // Up and to the left.
            Drag(200, 200, 10, 10);
            // Both rods are selected, so moving one by (60,30) moves the other by the same amount.
            Drag(45, 45, 105, 75);

            Assert.Equal(new Point(105, 75), first.Position);
            Assert.Equal(new Point(165, 135), second.Position);
        }

        [Fact]
        public void GroupMovesAndTurnsWithItsMembers()
        {
            Rod first = AddRod(45, 45, 1);
            Rod second = AddRod(75, 45, 1);
            Group group = BoxSelectAndGroup();

            Drag(60, 45, 120, 105);
            Assert.Equal(new Point(120, 105), group.Position);
            Assert.Equal(new Point(105, 105), first.Position);

            // The top right corner handle, a quarter turn about the group's centre.
            Drag(145, 95, 130, 130);
            // The group spans x 90..150 and y 90..120 about (120,105); the pointer goes from
            // offset (25,-10) to (10,25), about -22 to 68 degrees.
            Assert.InRange(group.Rotation, 89.9f, 90.1f);

            canvas.PadlockPressed();
            // Ungrouping keeps the turn: offsets (-15,0) and (15,0) from (120,105) become (0,-15)
            // and (0,15) in screen coordinates.
            Assert.Equal(new Point(120, 90), first.Position);
            Assert.Equal(new Point(120, 120), second.Position);
            Assert.InRange(first.Rotation, 89.9f, 90.1f);
        }
        #endregion

        #region Options
        [Fact]
        public void GridSizeRescalesRodsAndGroupInPlace()
        {
            Rod first = AddRod(45, 45, 1);
            Rod second = AddRod(75, 45, 1);
            BoxSelectAndGroup();
            Rod loose = AddRod(105, 105, 2);

            canvas.GridSize = 60;

            // The unit doubles from 30 to 60, so every centre doubles about the origin while
            // lengths stay in units.
            Assert.Equal(new Point(90, 90), first.Position);
            Assert.Equal(new Point(150, 90), second.Position);
            Assert.Equal(new Point(210, 210), loose.Position);
            Assert.Equal(2, loose.LenghtRounded);
        }
        #endregion
    }
}
