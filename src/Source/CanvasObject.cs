/*
 * Base for every shape placed on the canvas: it keeps a center position, a size and a rotation in
 * degrees, and derives the edges, rotated corners and hit testing from them. Subclasses supply the
 * client rectangle and the drawing, and set the allow flags that decide whether Size is clamped.
 * CreateManipulators builds drag handles from the current edges and rotation, so it has to be
 * called again after the object moves, resizes or turns. Serialization stores position, size,
 * limits, move mode and rotation but not the allow flags, which subclasses restore themselves.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing.Drawing2D;

namespace CuisenaireRods.Source
{
    [SerializableAttribute]
    abstract class CanvasObject : ISerializable
    {
        /// <summary>
        /// Center of the object in canvas coordinates; every edge property is measured from it by
        /// half the size on each side.
        /// </summary>
        protected PointF position;
        private Size size;
        private float rotation;
        protected Size minimumSize;
        protected Size maximumSize;
        protected bool allowRotation;
        protected bool allowTranslation;
        protected bool allowResizeH;
        protected bool allowResizeV;
        /// <summary>
        /// Decides which components of a new Position are taken; Fixed ignores every assignment.
        /// </summary>
        protected AxisMode moveMode = AxisMode.Free;
        /// <summary>
        /// Subclasses reuse this as storage for their drawing transform.
        /// </summary>
        protected Matrix objTransform = new Matrix();

        public CanvasObject()
        {
            position = new Point(0, 0);
            size = new Size(0, 0);
        }

        /// <summary>
        /// Rebuilds the base state written by GetObjectData using the same keys; size goes straight
        /// into the field without clamping, and the allow flags stay false until a subclass sets
        /// them.
        /// </summary>
        protected CanvasObject(SerializationInfo info, StreamingContext context)
        {
            position = (PointF)info.GetValue("position", typeof(PointF));
            size = (Size)info.GetValue("size", typeof(Size));
            minimumSize = (Size)info.GetValue("minimumSize", typeof(Size));
            maximumSize = (Size)info.GetValue("maximumSize", typeof(Size));
            moveMode = (AxisMode)info.GetValue("moveMode", typeof(AxisMode));
            rotation = (float)info.GetValue("rotation", typeof(float));
        }

        public virtual Point GetCenter()
        {
            Rectangle cRect = GetClientRect();
            return new Point(cRect.X + (cRect.Width / 2), cRect.Y + (cRect.Height / 2));
        }

        /// <summary>
        /// Returns the four corners clockwise from top-left, rotated by Rotation degrees about
        /// GetCenter and stored as integer points.
        /// </summary>
        public virtual Point[] GetVertices()
        {
            Matrix m = new Matrix();
            Point[] vertices = new Point[] { new Point(Left, Top), new Point(Right, Top), new Point(Right, Bottom), new Point(Left, Bottom) };
            m.RotateAt(rotation, GetCenter());
            m.TransformPoints(vertices);
            m.Dispose();
            return vertices;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("position", position);
            info.AddValue("size", size);
            info.AddValue("minimumSize", minimumSize);
            info.AddValue("maximumSize", maximumSize);
            info.AddValue("moveMode", moveMode);
            info.AddValue("rotation", rotation);
        }

        public abstract Rectangle GetClientRect();
        public abstract void Draw(Graphics g);

        /// <summary>
        /// Sets square limits from one unit: 30 gives a minimum of 30x30 and a maximum of 300x300.
        /// </summary>
        public void GenerateMinMax(int size)
        {
            minimumSize = new Size(size, size);
            maximumSize = new Size(size * 10, size * 10);
        }

        /// <summary>
        /// Builds seven handles in the unrotated frame: a move handle over the middle, narrow
        /// resize strips 5 pixels inside each side edge, and rotation knobs 5 pixels in from each
        /// corner. All positions are then rotated about the center in one pass so the handles line
        /// up with the drawn object.
        /// </summary>
        public virtual List<Manipulator> CreateManipulators()
        {
            List<Manipulator> manipulators = new List<Manipulator>();
            Manipulator rsM, lsM, posM, rlM, rrM, rlM2, rrM2;

            rsM = new Manipulator(new Point(Right - 5, Position.Y), new Size(10, Size.Height - 20), AxisMode.Free, true);
            rsM.AttachToObject(this, AttachType.Right);

            lsM = new Manipulator(new Point(Left + 5, Position.Y), new Size(10, Size.Height - 20), AxisMode.Free, true);
            lsM.AttachToObject(this, AttachType.Left);            

            posM = new Manipulator(GetCenter(), new Size(Size.Width - 20, Size.Height), AxisMode.Free, false);
            posM.AttachToObject(this, AttachType.Position);

            rlM = new Manipulator(new Point(Left + 5, Top + 5), AxisMode.Free, true);
            rlM.AttachToObject(this, AttachType.RotationLeft);

            rrM = new Manipulator(new Point(Right - 5, Top + 5), AxisMode.Free, true);
            rrM.AttachToObject(this, AttachType.RotationRight);

            rlM2 = new Manipulator(new Point(Left + 5, Bottom - 5), AxisMode.Free, true);
            rlM2.AttachToObject(this, AttachType.RotationLeft);

            rrM2 = new Manipulator(new Point(Right - 5, Bottom - 5), AxisMode.Free, true);
            rrM2.AttachToObject(this, AttachType.RotationRight);

            Matrix m = new Matrix();
            m.RotateAt(rotation, GetCenter(), MatrixOrder.Append);

            // The order of this array must match the assignments below, because the rotated points
            // are written back by index.
            PointF[] points = new PointF[] { posM.position, rsM.position, lsM.position, rlM.position, rrM.position, rlM2.position, rrM2.position };
            m.TransformPoints(points);
            posM.position = points[0];
            rsM.position = points[1];
            lsM.position = points[2];
            rlM.position = points[3];
            rrM.position = points[4];
            rlM2.position = points[5];
            rrM2.position = points[6];
            
            manipulators.Add(posM);
            manipulators.Add(rsM);
            manipulators.Add(lsM);
            manipulators.Add(rlM);
            manipulators.Add(rrM);
            manipulators.Add(rlM2);
            manipulators.Add(rrM2);

            return manipulators;
        }

        /// <summary>
        /// Adds a quarter turn; the value is not wrapped, so repeated flips keep growing past 360.
        /// </summary>
        public virtual void Flip()
        {
            rotation += 90;
        }

        /// <summary>
        /// Even-odd ray cast: counts how many polygon edges a horizontal ray to the right of the
        /// point crosses, toggling the result on each crossing, so an odd count means inside. Each
        /// edge joins vertex j to vertex i, with j trailing one step behind and starting at the
        /// last vertex to close the polygon.
        /// </summary>
        public static bool Intersects(Point point, CanvasObject co)
        {
            bool result = false;
            Point[] points = co.GetVertices();

            int j = points.Length - 1;
            for (int i = 0; i < points.Length; i++)
            {
                // The first test passes only when the edge's endpoints lie on opposite sides of
                // the point's row, so short-circuiting keeps the division from ever dividing by
                // zero; the crossing X is computed in integer arithmetic.
                if (points[i].Y > point.Y != points[j].Y > point.Y &&
                        point.X < (points[j].X - points[i].X) * (point.Y - points[i].Y) / (points[j].Y - points[i].Y) + points[i].X)
                    result = !result;
                j = i;
            }

            return result;
        }

        public bool AllowTranslation
        {
            get { return allowTranslation; }
            set { allowTranslation = value; }
        }
        public bool AllowRotation
        {
            get { return allowRotation; }
            set { allowRotation = value; }
        }
        public bool AllowVerticalResize
        {
            get { return allowResizeV; }
            set { allowResizeV = value; }
        }
        public bool AllowHorizontalResize
        {
            get { return allowResizeH; }
            set { allowResizeH = value; }
        }
        /// <summary>
        /// Reading truncates the float center to whole pixels; writing honours moveMode, so
        /// Horizontal keeps the old Y and Vertical keeps the old X.
        /// </summary>
        public virtual Point Position
        {
            get { return new Point((int)position.X, (int)position.Y); }
            set
            {
                switch (moveMode)
                {
                    case AxisMode.Free:
                        position = value;
                        break;
                    case AxisMode.Fixed:
                        break;
                    case AxisMode.Horizontal:
                        position.X = value.X;
                        break;
                    case AxisMode.Vertical:
                        position.Y = value.Y;
                        break;
                }
            }
        }
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        /// <summary>
        /// Clamping against the limits happens only when resizing is allowed in either direction,
        /// and then both width and height are clamped.
        /// </summary>
        public Size Size
        {
            get { return size; }
            set
            {
                size = value;
                if (allowResizeH || allowResizeV)
                {
                    if (size.Width < minimumSize.Width)
                        size.Width = minimumSize.Width;
                    if (size.Width > maximumSize.Width)
                        size.Width = maximumSize.Width;
                    if (size.Height < minimumSize.Height)
                        size.Height = minimumSize.Height;
                    if (size.Height > maximumSize.Height)
                        size.Height = maximumSize.Height;
                }
            }
        }
        public AxisMode MoveMode
        {
            get { return moveMode; }
            set { moveMode = value; }
        }
        public Size MinimumSize
        {
            get { return minimumSize; }
            set { minimumSize = value; }
        }
        public Size MaximumSize
        {
            get { return maximumSize; }
            set { maximumSize = value; }
        }
        /// <summary>
        /// Edges are the center plus or minus half the size using integer division: center 100 and
        /// width 61 give Left 70 and Right 130.
        /// </summary>
        public int Left
        {
            get { return (int)position.X - (size.Width / 2); }
            // Changes the width by how far the new left edge lies from the current one while the
            // center stays put: moving Left from 70 to 60 widens the object by 10, subject to the
            // Size clamp.
            set
            {
                int diff = value - Left;
                Size = new Size(Size.Width - diff, size.Height);
            }
        }
        public int Top
        {
            get { return (int)position.Y - (size.Height / 2); }
        }
        public int Right
        {
            get { return (int)position.X + (size.Width / 2); }
            // Mirrors the Left setter: moving Right outward by 10 adds 10 to the width.
            set
            {
                int diff = value - Right;
                Size = new Size(Size.Width + diff, size.Height);
            }
        }
        public int Bottom
        {
            get { return (int)position.Y + (size.Height / 2); }
        }
    }
}
