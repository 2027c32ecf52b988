/*
 * Keeps the rods and groups shown on a host PictureBox, the current selection and the manipulators
 * built for it, and turns mouse input into selection, dragging, erasing, flipping and creation
 * according to the chosen tool. MouseMove records the cursor and calls Update, which moves
 * whatever the grabbed manipulator is attached to; MouseUp ends a rubber-band selection through
 * the SelectionEnded event and then calls Detach, which snaps the dragged object and rebuilds
 * manipulators. Draw paints grid, objects, selection outlines, manipulators, hover highlight and
 * rubber band in that order. Projects save the object list alone with BinaryFormatter, while
 * settings save the canvas itself, whose GetObjectData writes grid, color and labelling values but
 * no objects.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.Windows.Forms;
using System.Drawing;

namespace CuisenaireRods.Source
{
    /// <summary>
    /// Only the values written by GetObjectData are serialized; the object list never passes
    /// through this path and is saved separately by SaveToFile.
    /// </summary>
    [Serializable]
    class Canvas : IEnumerable<CanvasObject>, ISerializable
    {
        #region Delegates
        public delegate void SelectionEventHandler(SelectionEventArgs e);
        #endregion
        #region Events
        /// <summary>
        /// Raised by MouseUp only while a rubber-band selection is active; only the PictureBox
        /// constructor subscribes OnSelectionEnded, so a canvas made by the deserialization
        /// constructor has no handler.
        /// </summary>
        public event SelectionEventHandler SelectionEnded;
        #endregion
        #region Constants
        const string projectExtension = "crp";
        /// <summary>
        /// A relative name, so the settings file is read and written in the process's current
        /// working directory.
        /// </summary>
        const string settingsFileName = "settings.cfg";
        #endregion
        #region Private Fields
        /// <summary>
        /// Pixel spacing of grid lines and the step SnapObject measures sizes and positions
        /// against; change it through GridSize so existing objects are rescaled.
        /// </summary>
        int gridSize = 30;
        /// <summary>
        /// Every line whose index is a multiple of this is drawn as a thick separator, so with 5
        /// the lines at indices 0, 5, 10 and so on stand out.
        /// </summary>
        int gridMasterSeparator = 5;
        int gridMargin = 20;

        Color marginColor = Color.LightSalmon;
        Color gridColor = Color.Gainsboro;
        Color gridSeparatorColor = Color.LightBlue;

        /// <summary>
        /// Set only by the deserialization constructor, because a canvas rebuilt from the settings
        /// file has no picture box to carry a back color; LoadSettings copies it onto the live
        /// canvas.
        /// </summary>
        Color loadedBackColor;

        /// <summary>
        /// List order is both drawing order and hit-test order; objects inside a group are not in
        /// this list, only the group is.
        /// </summary>
        List<CanvasObject> canvasObjects = new List<CanvasObject>();
        List<CanvasObject> selectedObjects = new List<CanvasObject>();

        /// <summary>
        /// Refreshed on every MouseMove and read by the click, double-click and mouse-down handlers
        /// to decide what they act on.
        /// </summary>
        CanvasObject mouseOverObject;
        /// <summary>
        /// Holds either one free Position manipulator per selected object or the set a single
        /// object creates for itself; cleared whenever objects are removed, rescaled or regrouped.
        /// </summary>
        List<Manipulator> manips = new List<Manipulator>();
        /// <summary>
        /// The manipulator being dragged between MouseDown and MouseUp; null means no drag is in
        /// progress and Update does nothing.
        /// </summary>
        Manipulator editManip;

        bool snapToGrid = true;

        Tool tool = Tool.Manipulate;

        /// <summary>
        /// True from a mouse-down on empty space until MouseUp, during which DrawSelectionBox draws
        /// the band from selectionStart to currentMousePosition.
        /// </summary>
        bool drawSelection = false;
        Point selectionStart;
        Point currentMousePosition;
        /// <summary>
        /// Distance from the manipulator's position to the click point, kept so the grabbed spot
        /// stays under the cursor while dragging.
        /// </summary>
        Point clickOffset;

        PictureBox parentPB;

        Cursor rotationCursor = null;
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Insets the host inside its parent by the margin on every side, so host.Parent must
        /// already be set; a parent of 800x600 with margin 20 gives location (20,20) and size
        /// 760x560. The grid size is stored directly, bypassing ReGrid, so Rod.RodSize is left as
        /// it was.
        /// </summary>
        public Canvas(PictureBox host, int gridSize, int margin, int gridSeparator)
        {
            parentPB = host;
            this.gridSize = gridSize;
            gridMargin = margin;
            gridMasterSeparator = gridSeparator;

            parentPB.BorderStyle = BorderStyle.None;
            parentPB.Location = new Point(margin, margin);
            parentPB.Size = new Size(parentPB.Parent.Width - 2 * margin, parentPB.Parent.Height - 2 * margin);

            SelectionEnded += new SelectionEventHandler(OnSelectionEnded);

            rotationCursor = GP.LoadFromFile("Rotate.cur");
        }
        /// <summary>
        /// Used when LoadSettings deserializes a temporary canvas: it fills fields only, with no
        /// host, cursor or event handler, and because ShowIdentification is static the saved
        /// labelling mode takes effect globally here already.
        /// </summary>
        public Canvas(SerializationInfo info, StreamingContext context)
        {
            gridSize = info.GetInt32("gridSize");
            gridMargin = info.GetInt32("margin");
            gridColor = (Color)info.GetValue("gridColor", typeof(Color));
            loadedBackColor = (Color)info.GetValue("backColor", typeof(Color));
            gridSeparatorColor = (Color)info.GetValue("gridSeparatorColor", typeof(Color));
            marginColor = (Color)info.GetValue("marginColor", typeof(Color));
            ShowIdentification = (RodIdentification)info.GetValue("showNumbers", typeof(RodIdentification));
        }
        #endregion
        #region IO
        /// <summary>
        /// Asks for confirmation only when there are objects; a "No" leaves everything, otherwise
        /// objects, selection and manipulators go while grid, colors and tool stay.
        /// </summary>
        public void New()
        {
            if (Count != 0)
                if (MessageBox.Show("Are you sure you want to delete everything and start over?", //Text
                    "New", //Title/Caption
                    MessageBoxButtons.YesNo, //Buttons to show
                    MessageBoxIcon.Question) == DialogResult.No) //Icon
                        return;

            selectedObjects.Clear();
            canvasObjects.Clear();
            manips.Clear();
        }
        /// <summary>
        /// The back color is read from the host picture box, so this needs parentPB set; the key
        /// "showNumbers" carries the identification mode.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("gridSize", gridSize);
            info.AddValue("margin", gridMargin);
            info.AddValue("gridColor", gridColor);
            info.AddValue("backColor", parentPB.BackColor);
            info.AddValue("gridSeparatorColor", gridSeparatorColor);
            info.AddValue("marginColor", marginColor);
            info.AddValue("showNumbers", ShowIdentification);
        }
        /// <summary>
        /// FileMode.Create overwrites an existing file of the same name; any exception during
        /// writing is reported in a message box and the stream is still flushed and closed.
        /// </summary>
        public void SaveToFile()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Cuisenaire Rods Project|*.crp";
            sfd.FileName = "Unnamed Project";
            sfd.AddExtension = true;

            if(sfd.ShowDialog() == DialogResult.OK)
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(sfd.FileName, FileMode.Create);

                    BinaryFormatter f = new BinaryFormatter();
                    f.Serialize(fs, canvasObjects);
                }
                catch (Exception e)
                {
                    MessageBox.Show("File could not be saved sucessfully:\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Flush();
                        fs.Close();
                    }
                }
            }   
        }
        /// <summary>
        /// The list is replaced only when deserialization succeeds, after which stale manipulators
        /// and selection are dropped. The gridSize field is assigned from Rod.RodSize directly
        /// rather than through GridSize, so ReGrid does not run and the loaded objects keep their
        /// stored sizes.
        /// </summary>
        public void LoadFromFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Cuisenaire Rods Project|*.crp";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(ofd.FileName, FileMode.Open);

                    BinaryFormatter f = new BinaryFormatter();
                    f.Binder = new CanvasBinder();
                    canvasObjects = (List<CanvasObject>)f.Deserialize(fs);
                    
                    manips.Clear();
                    selectedObjects.Clear();
                    gridSize = Rod.RodSize;
                }
                catch (Exception e)
                {
                    MessageBox.Show("File could not be loaded:\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }
        }
        /// <summary>
        /// Serializes this canvas through GetObjectData; exceptions such as an unwritable directory
        /// are caught and ignored without any message.
        /// </summary>
        public void SaveSettings()
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(settingsFileName, FileMode.Create);
                BinaryFormatter f = new BinaryFormatter();
                f.Serialize(fs, this);
            }
            catch { }
            finally
            {
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// Values are copied through the public setters so their side effects run: the GridSize
        /// setter rescales current objects through ReGrid and GridMargin relays out the picture
        /// box. If the file is missing or unreadable the exception is ignored and the current
        /// values stay.
        /// </summary>
        public void LoadSettings()
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(settingsFileName, FileMode.Open);
                BinaryFormatter f = new BinaryFormatter();
                f.Binder = new CanvasBinder();
                Canvas temp = ((Canvas)f.Deserialize(fs));

                GridSize = temp.GridSize;
                GridMargin = temp.GridMargin;
                CanvasBackgound = temp.loadedBackColor;
                GridColor = temp.GridColor;
                GridSeparatorColor = temp.GridSeparatorColor;
                MarginColor = temp.MarginColor;
            }
            catch { }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Same layout rule as the constructor, rerun whenever GridMargin changes.
        /// </summary>
        void ReMarginize()
        {
            parentPB.Location = new Point(gridMargin, gridMargin);
            parentPB.Size = new Size(parentPB.Parent.Width - 2 * gridMargin, parentPB.Parent.Height - 2 * gridMargin);
        }
        /// <summary>
        /// Sets Rod.RodSize and scales every object by newSize/oldSize, so oldSize must be nonzero;
        /// going from 30 to 45 gives 1.5, moving a rod at (60,90) to (90,135) and a 30x150 rod to
        /// 45x225, with each result truncated by the int cast. A group's own position is left
        /// alone, its members are scaled individually, and CreateBRect rebuilds its bounds
        /// afterwards. Manipulators are cleared because their positions and sizes are now stale.
        /// </summary>
        void ReGrid(int oldSize, int newSize)
        {
            Rod.RodSize = newSize;

            float scale = (float)newSize / oldSize;

            foreach (CanvasObject obj in canvasObjects)
            {
                obj.GenerateMinMax(newSize);
                if (!(obj is Group)) // a group's setter would move its members, which scale below
                    obj.Position = new Point((int)(obj.Position.X * scale), (int)(obj.Position.Y * scale));
                obj.Size = new Size((int)(obj.Size.Width * scale), (int)(obj.Size.Height * scale));
                
                if (obj is Group)
                {
                    Group group = (Group)obj;
                    foreach (CanvasObject g in group)
                    {
                        g.GenerateMinMax(newSize);
                        g.Position = new Point((int)(g.Position.X * scale), (int)(g.Position.Y * scale));
                        g.Size = new Size((int)(g.Size.Width * scale), (int)(g.Size.Height * scale));
                    }
                    group.CreateBRect();
                }
            }

            manips.Clear();
        }
        #endregion
        #region Drawing
        /// <summary>
        /// Objects are drawn in list order with antialiasing, selection outlines follow, and the
        /// transform is reset so manipulators, hover highlight and rubber band are drawn in plain
        /// canvas coordinates.
        /// </summary>
        public void Draw(Graphics g)
        {
            DrawGrid(g);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (CanvasObject obj in canvasObjects)
            {
                obj.Draw(g);
            }
            if (selectedObjects.Count == 1)
            {
                CanvasObject obj = selectedObjects[0];
                System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
                m.RotateAt(obj.Rotation, obj.GetCenter());
                g.Transform = m;
                m.Dispose();
            }
            DrawSelection(g);

            g.ResetTransform();
            DrawManipulators(g);
            DrawHighlight(g);
            DrawSelectionBox(g);
        }
        /// <summary>
        /// Vertical lines are drawn at every multiple of gridSize while the index stays below
        /// width/gridSize; for a width of 760 and size 30 that is indices 0 to 25, with 0, 5, 10,
        /// 15, 20 and 25 drawn as 2-pixel separators. Horizontal lines follow the same rule, and a
        /// 4-pixel margin-colored rectangle frames the area.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            Rectangle visibleGrid = new Rectangle(0, 0, (int)g.ClipBounds.Width, (int)g.VisibleClipBounds.Height);

            Pen separator = new Pen(gridSeparatorColor, 2.0f);
            Pen dotted = new Pen(gridColor);
            dotted.DashPattern = new float[] { 3.0f, 2.0f };

            for (int x = 0; x < (float)visibleGrid.Width / gridSize; x++)
            {
                if (x % gridMasterSeparator == 0)
                {
                    g.DrawLine(separator, x * gridSize, 0, x * gridSize, visibleGrid.Height);
                    continue;
                }

                g.DrawLine(dotted, x * gridSize, 0, x * gridSize, visibleGrid.Height);
            }

            for (int y = 0; y < (float)visibleGrid.Height / gridSize; y++)
            {
                if (y % gridMasterSeparator == 0)
                {
                    g.DrawLine(separator, 0, y * gridSize, visibleGrid.Width, y * gridSize);
                    continue;
                }

                g.DrawLine(dotted, 0, y * gridSize, visibleGrid.Width, y * gridSize);
            }


            using (Pen margin = new Pen(marginColor, 4.0f))
                g.DrawRectangle(margin, visibleGrid);
            separator.Dispose();
            dotted.Dispose();
        }
        /// <summary>
        /// Each selected object gets a 3-pixel black rectangle around its client rectangle, rotated
        /// about its center when it has a rotation; the transform is reset after each rotated one
        /// so the next starts unrotated.
        /// </summary>
        private void DrawSelection(Graphics g)
        {
            if (Count != 0)
            {
                Pen p = new Pen(Color.Black);
                p.Width = 3.0f;

                foreach (CanvasObject obj in selectedObjects)
                {
                    if (obj.Rotation != 0)
                    {
                        System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
                        m.RotateAt(obj.Rotation, obj.GetCenter());
                        g.Transform = m;

                        g.DrawRectangle(p, obj.GetClientRect());

                        m.Dispose();
                        g.ResetTransform();
                    }
                    else
                        g.DrawRectangle(p, obj.GetClientRect());
                }
                p.Dispose();
            }
        }
        /// <summary>
        /// Uses the same SelectionEventArgs rectangle that MouseUp passes to SelectionEnded, so the
        /// drawn band matches what will be selected.
        /// </summary>
        private void DrawSelectionBox(Graphics g)
        {
            if (!drawSelection)
                return;

            Pen p = new Pen(Color.Black);
            p.DashPattern = new float[] { 3, 2 };

            g.DrawRectangle(p, new SelectionEventArgs(selectionStart, currentMousePosition).SelectionRect);
            p.Dispose();
        }
        /// <summary>
        /// Gold outline, turned with the object's rotation, around whatever the cursor is over,
        /// drawn after the manipulators so it appears on top of them.
        /// </summary>
        private void DrawHighlight(Graphics g)
        {
            if (mouseOverObject != null)
            {
                Pen p = new Pen(Color.Gold);
                p.Width = 3.0f;
                
                System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
                m.RotateAt(mouseOverObject.Rotation, mouseOverObject.GetCenter());
                g.Transform = m;

                g.DrawRectangle(p, mouseOverObject.GetClientRect());

                g.ResetTransform();
                m.Dispose();
                p.Dispose();
            }
        }
        private void DrawManipulators(Graphics g)
        {
            foreach (Manipulator m in manips)
                m.Draw(g);
        }
        #endregion
        #region Selection
        /// <summary>
        /// Clears the selection list only; callers that also need stale manipulators gone clear
        /// manips themselves.
        /// </summary>
        public void Deselect() { selectedObjects.Clear(); }

        /// <summary>
        /// An object is selected when at least one of its vertices lies in the band; each vertex
        /// becomes a 1x1 rectangle so IntersectsWith works as a point test, and break stops an
        /// object being added once per vertex. Each selected object then gets its own Position
        /// manipulator.
        /// </summary>
        private void OnSelectionEnded(SelectionEventArgs e)
        {
            drawSelection = false;

            Deselect();

            foreach (CanvasObject obj in this)
            {
                foreach (Point p in obj.GetVertices())
                    if (e.SelectionRect.IntersectsWith(new Rectangle(p, new Size(1, 1))))
                    {
                        selectedObjects.Add(obj);
                        break;
                    }
            }

            CreateManipulators();
        }
        #endregion
        #region Editing
        /// <summary>
        /// Only rods are snapped. A rotation within less than 5 degrees of a multiple of 45 is set
        /// to it, keeping its sign: 93 becomes 90, -47 becomes -45, 358 becomes 360, and 100 stays
        /// 100.
        /// </summary>
        private void SnapObject(CanvasObject obj) //snap to grid, group to gride, snapp to degrees
        {
            if (!(obj is Rod))
                return;

            // Round to nearest 45 degree rotation
            int[] angles = new int[]{360, 315, 270, 225, 180, 135, 90, 45, 0}; //all 45 degree possibilities
            int tolerance = 5;

            for (int i = 0; i < angles.Length; i++)
            {
                int angle = angles[i];
                if (obj.Rotation < 0)
                    angle *= -1;

                if (Math.Abs(angle - obj.Rotation) < tolerance)
                {
                    obj.Rotation = angle;
                    break;
                }
            }

            //Round objects size to the grid size
            obj.Size = new Size(GP.Round((float)obj.Size.Width / gridSize) * Rod.RodSize,
                                GP.Round((float)obj.Size.Height / gridSize)* Rod.RodSize);

            // Position snapping is skipped for diagonal rods, so a rod at 45 degrees keeps its
            // exact position.
            if (obj.Rotation % (360 / 4) != 0)  //must be a multiple of 90
                return;

            // Positions use half a grid cell as their step, gridSize/2 with integer division; with
            // more than one object selected, the other selected objects get the same treatment so
            // a dragged group stays aligned.
            int x = GP.Round(obj.Position.X / (gridSize / 2f)) * (gridSize / 2);
            int y = GP.Round(obj.Position.Y / (gridSize / 2f)) * (gridSize / 2);
            
            if (selectedObjects.Count > 1)
            {
                foreach (CanvasObject o in selectedObjects)
                {
                    if (o != obj)
                        o.Position = new Point(GP.Round(o.Position.X / (gridSize / 2f)) * (gridSize / 2),
                                                GP.Round(o.Position.Y / (gridSize / 2f)) * (gridSize / 2));
                }
            }
            obj.Position = new Point(x, y);
        }
        /// <summary>
        /// Builds one free-axis manipulator per selected object, centered on it, sized like it and
        /// attached to its position, used for multi-selections and rubber-band results.
        /// </summary>
        private void CreateManipulators()
        {
            manips.Clear();

            foreach (CanvasObject obj in selectedObjects)
            {
                Manipulator m = new Manipulator(obj.GetCenter(), obj.Size, AxisMode.Free, false);
                m.AttachToObject(obj, AttachType.Position);
                manips.Add(m);
            }
        }
        /// <summary>
        /// Replaces the list with the object's own manipulators; an object not in the top-level
        /// list, such as one already removed, leaves the list empty.
        /// </summary>
        private void CreateManipulators(CanvasObject obj)
        {
            manips.Clear();

            if (!canvasObjects.Contains(obj))
                return;

            manips = obj.CreateManipulators();
        }
        /// <summary>
        /// Starts a drag; if nothing is selected yet, the manipulator's object becomes the
        /// selection so Update takes its single-object branch.
        /// </summary>
        public void AttachPosition(Manipulator obj, Point offset)
        {
            editManip = obj;
            if (selectedObjects.Count == 0)
                selectedObjects.Add(obj.AttachedObject);
            clickOffset = offset;
        }
        /// <summary>
        /// At the end of a drag the dragged object is snapped and manipulators are rebuilt in the
        /// style the selection size calls for; editManip is cleared even when no drag was running.
        /// </summary>
        public void Detach()
        {
            if (editManip != null)
            {
                SnapObject(editManip.AttachedObject);
                if (selectedObjects.Count == 1)
                    CreateManipulators(editManip.AttachedObject);
                else if (selectedObjects.Count > 1)
                    CreateManipulators();
            }
            editManip = null;
        }
        /// <summary>
        /// Single selection: the manipulator goes to cursor minus clickOffset, so cursor (200,150)
        /// with offset (10,5) gives (190,145), and the object's manipulators are rebuilt to follow
        /// its new state. Multiple selection: the attached object's position before and after
        /// setting the manipulator gives a delta, such as (100,100) to (130,110) giving (30,10),
        /// which every other selected object is shifted by.
        /// </summary>
        public void Update()
        {
            if (editManip != null)
            {
                if (selectedObjects.Count == 1)
                {
                    editManip.Position = new Point(currentMousePosition.X - clickOffset.X, currentMousePosition.Y - clickOffset.Y);

                    //Update the manipulators to the new size/rotation
                    CreateManipulators(editManip.AttachedObject);
                }
                else if (selectedObjects.Count > 1)
                {
                    Point start = editManip.AttachedObject.Position; //obj that manip is attached to is the obj being moved with mouse

                    editManip.Position = new Point(currentMousePosition.X - clickOffset.X, currentMousePosition.Y - clickOffset.Y);

                    Point current = editManip.AttachedObject.Position;
                    Point offset = new Point(current.X - start.X, current.Y - start.Y);

                    foreach (CanvasObject o in selectedObjects)
                    {
                        if (o != editManip.AttachedObject)
                            o.Position = new Point(o.Position.X + offset.X, o.Position.Y + offset.Y);
                    }

                    CreateManipulators();
                }
            }
        }
        /// <summary>
        /// A lone selected group is ungrouped and two or more selected objects are grouped; a
        /// single ungrouped object does nothing.
        /// </summary>
        public void PadlockPressed()
        {
            if(selectedObjects.Count == 1 && selectedObjects[0] is Group)
            {
                Ungroup((Group)selectedObjects[0]);
                return;
            }

            if(selectedObjects.Count >= 2)
                GroupSelected();
        }
        /// <summary>
        /// Grouping is refused outright if any selected object is already a group, so groups never
        /// nest. The members leave the top-level list and live only inside the new group, which is
        /// appended and so drawn last.
        /// </summary>
        public void GroupSelected()
        {
            foreach (CanvasObject i in selectedObjects)
                if (i is Group)
                    return;

            Group g = new Group();

            g.GroupObjects(selectedObjects);

            foreach (CanvasObject o in selectedObjects)
                canvasObjects.Remove(o);

            Deselect();
            manips.Clear();
            
            canvasObjects.Add(g);
        }
        /// <summary>
        /// Each member's position is rotated about the group's center by the group's rotation and
        /// the rotation added to its own; with rotation 90 and center (100,100), a member at
        /// (130,100) moves to (100,130). The matrix is reset after every member because RotateAt
        /// accumulates.
        /// </summary>
        void Ungroup(Group group)
        {
            Remove(group);

            System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
            foreach (CanvasObject o in group)
            {
                m.RotateAt(group.Rotation, group.GetCenter());
                Point[] points = new Point[] { o.Position };
                m.TransformPoints(points);
                o.Position = points[0];
                o.Rotation += group.Rotation;
                canvasObjects.Add(o);
                m.Reset();
            }

            selectedObjects.Clear();
            manips.Clear();
        }
        #endregion
        #region Input
        /// <summary>
        /// Erase removes the hovered object and clears selection and manipulators; Rotate makes the
        /// hovered object the only selection, flips it and rebuilds its manipulators; Manipulate
        /// ignores single clicks.
        /// </summary>
        public void MouseClick(MouseEventArgs e)
        {
            switch (tool)
            {
                case Tool.Erase:
                    if (mouseOverObject != null)
                    {
                        Remove(mouseOverObject);
                        mouseOverObject = null;
                        manips.Clear();
                        selectedObjects.Clear();
                    }
                    break;
                case Tool.Rotate:
                    if (mouseOverObject != null)
                    {
                        selectedObjects.Clear();
                        selectedObjects.Add(mouseOverObject);
                        mouseOverObject.Flip();
                        CreateManipulators(mouseOverObject);
                    }
                    break;
            }
        }
        /// <summary>
        /// In Manipulate mode, double-clicking an object removes it, while double-clicking empty
        /// space adds a rod whose position is GP.Clamp of each coordinate plus half a cell, and Add
        /// then snaps it.
        /// </summary>
        public void MouseDoubleClick(MouseEventArgs e)
        {
            if (tool != Tool.Manipulate)
                return;

            if (mouseOverObject != null)
            {
                Remove(mouseOverObject);
                mouseOverObject = null;
            }
            else
            {
                Rod r = new Rod(e.Location);
                r.Position = new Point(GP.Clamp(e.Location.X, gridSize) + gridSize / 2, GP.Clamp(e.Location.Y, gridSize) + gridSize / 2);
                Add(r);
                Deselect();
            }

            Deselect();
            manips.Clear();
        }
        /// <summary>
        /// Only the Manipulate tool reacts. Empty space starts a rubber band; an unselected object
        /// replaces the selection, while an already selected one keeps the multi-selection so it
        /// can all be dragged together. A manipulator under the cursor then starts a drag.
        /// </summary>
        public void MouseDown(MouseEventArgs e)
        {
            Manipulator manipUnderMouse;

            switch (tool)
            {
                case Tool.Manipulate:
                    if (mouseOverObject == null)
                    {
                        selectionStart = e.Location;
                        drawSelection = true;
                    }
                    else if(!selectedObjects.Contains(mouseOverObject))//only want to deselect if not multi-selected, want to leave them targetable though
                    {
                        Deselect();
                        selectedObjects.Add(mouseOverObject);
                        CreateManipulators(mouseOverObject);
                    }

                    manipUnderMouse = GetManipulatorUnderMouseCursor(e.Location);
                    if (manipUnderMouse != null)
                        AttachPosition(manipUnderMouse, new Point(e.X - manipUnderMouse.Position.X, e.Y - manipUnderMouse.Position.Y));
                    
                    break;
            }
        }
        /// <summary>
        /// Detach runs on every release and does nothing when no drag was started.
        /// </summary>
        public void MouseUp(MouseEventArgs e)
        {
            if (drawSelection && SelectionEnded != null)
                SelectionEnded(new SelectionEventArgs(selectionStart, e.Location));
            Detach();
        }
        /// <summary>
        /// The cursor shape depends on what the hovered manipulator is attached to and, for
        /// position manipulators, on the tool. The hovered object is refreshed before Update so the
        /// next click sees the current one.
        /// </summary>
        public void MouseMove(MouseEventArgs e)
        {
            currentMousePosition = e.Location;

            Manipulator manip = GetManipulatorUnderMouseCursor(e.Location);
            if (manip != null)
            {
                switch (manip.AttachmentType)
                {
                    case AttachType.Position:
                        switch (tool)
                        {
                            case Tool.Manipulate:
                                Cursor.Current = Cursors.NoMove2D;
                                break;
                            case Tool.Erase:
                                Cursor.Current = Cursors.No;
                                break;
                            case Tool.Rotate:
                                Cursor.Current = rotationCursor;
                                break;
                        }
                        break;
                    case AttachType.Left:
                    case AttachType.Right:
                        Cursor.Current = Cursors.SizeAll;
                        break;
                    case AttachType.Top:
                    case AttachType.Bottom:
                        Cursor.Current = Cursors.SizeAll;
                        break;
                    case AttachType.RotationLeft:
                    case AttachType.RotationRight:
                        Cursor.Current = rotationCursor;
                        break;
                }
            }
            else
                Cursor.Current = Cursors.Arrow;
            
            mouseOverObject = GetObjectUnderMouseCursor(e.Location);

            Update();
        }
        /// <summary>
        /// Returns the first hit in list order, which is also the first drawn; null when the point
        /// hits nothing.
        /// </summary>
        private CanvasObject GetObjectUnderMouseCursor(Point location)
        {
            foreach (CanvasObject obj in this)
                if (CanvasObject.Intersects(location, obj))
                    return obj;

            return null;
        }
        private Manipulator GetManipulatorUnderMouseCursor(Point location)
        {
            foreach (Manipulator m in manips)
                if (CanvasObject.Intersects(location, m))
                    return m;

            return null;
        }
        #endregion
        #region Canvas Object Management
        /// <summary>
        /// New objects are appended, so they draw last, and snapped at once while snapToGrid is on.
        /// </summary>
        public void Add(CanvasObject obj)
        {
            canvasObjects.Add(obj);
            if (snapToGrid)
                SnapObject(obj);
        }
        /// <summary>
        /// Leaves selection and manipulators untouched; callers clear those so nothing still refers
        /// to the removed object.
        /// </summary>
        public void Remove(CanvasObject obj) { canvasObjects.Remove(obj); }
        public void Clear() { canvasObjects.Clear(); }
        #endregion
        #region Enumeration
        public IEnumerator<CanvasObject> GetEnumerator()
        {
            return canvasObjects.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
        #region Public Properties
        public int Count { get { return canvasObjects.Count; } }
        
        public Tool SelectedTool
        {
            get { return tool; }
            set { tool = value; }
        }
        public PictureBox ParentPictureBox
        {
            get { return parentPB; }
            set { parentPB = value; }
        }
        /// <summary>
        /// ReGrid runs before the field changes so it receives the old size for its scale; setting
        /// the same value still clears manipulators.
        /// </summary>
        public int GridSize
        {
            get { return gridSize; }
            set
            {
                ReGrid(gridSize, value);
                gridSize = value;
            }
        }
        public int GridMargin
        {
            get { return gridMargin; }
            set
            {
                gridMargin = value;
                ReMarginize();
            }
        }
        /// <summary>
        /// Stored on the host picture box rather than in a field, so it needs parentPB set.
        /// </summary>
        public Color CanvasBackgound
        {
            get { return parentPB.BackColor; }
            set { parentPB.BackColor = value; }
        }
        public Color GridColor
        {
            get { return gridColor; }
            set { gridColor = value; }
        }
        public Color GridSeparatorColor
        {
            get { return gridSeparatorColor; }
            set { gridSeparatorColor = value; }
        }
        public Color MarginColor
        {
            get { return marginColor; }
            set { marginColor = value; }
        }

        public Color LoadedBackColor
        {
            get { return loadedBackColor; }
        }
        /// <summary>
        /// Static, so it is shared by every canvas and every rod through Rod.ShowIdentification.
        /// </summary>
        public static RodIdentification ShowIdentification
        {
            get { return Rod.ShowIdentification; }
            set { Rod.ShowIdentification = value; }
        }
        #endregion
    }
}
