/*
 * Combines several canvas objects into one movable, rotatable unit whose size and center track the
 * box around its members' rotated corners. Every membership change goes through CreateBRect, so
 * the bounds are recomputed after each add, remove, clear or regroup. Moving the group shifts each
 * member by the same offset, and members keep absolute positions, so ungrouping leaves them where
 * they are. The member list is serialized along with the base state and exposed for enumeration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Drawing.Drawing2D;
using System.Collections;

namespace CuisenaireRods.Source
{
    [SerializableAttribute]
    sealed class Group : CanvasObject, IEnumerable<CanvasObject>
    {
        /// <summary>
        /// Members are held by reference and are drawn, moved and serialized through this list.
        /// </summary>
        List<CanvasObject> groupedObjects;
        Rectangle boundingRect;
        Pen borderPen;

        public Group()
        {
            groupedObjects = new List<CanvasObject>();
            Initialize();
        }

        private void Initialize()
        {
            borderPen = new Pen(Color.BlueViolet) { DashPattern = new float[] { 4.0f, 2.0f }, Width = 2.0f };
        }

        /// <summary>
        /// Restores the members from the serialized list; the bounding rectangle is not recomputed
        /// here and stays empty until the next CreateBRect call.
        /// </summary>
        public Group(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            groupedObjects = (List<CanvasObject>)info.GetValue("grouped", typeof(List<CanvasObject>));

            Initialize();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("grouped", groupedObjects);
        }

        /// <summary>
        /// Takes the axis-aligned box around every member's rotated corners, then centers the group
        /// on it. Corners (10,20) and (70,50) give size 60x30 and center (40,35). An empty group keeps
        /// its center with no size.
        /// </summary>
        public void CreateBRect()
        {
            int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
            foreach (CanvasObject co in groupedObjects)
            {
                Point[] vertices = co.GetVertices();
                foreach (Point p in vertices)
                {
                    if (p.X < left) left = p.X;
                    if (p.X > right) right = p.X;
                    if (p.Y < top) top = p.Y;
                    if (p.Y > bottom) bottom = p.Y;
                }
            }
            if (groupedObjects.Count == 0)
            {
                left = right = Position.X;
                top = bottom = Position.Y;
            }
            boundingRect = new Rectangle(left, top, right - left, bottom - top);
            // The group never sets its resize flags, so this Size assignment stores the bounding
            // size without clamping.
            this.Size = new Size(boundingRect.Width, boundingRect.Height);
            this.position = new Point(boundingRect.X + (this.Size.Width/2), boundingRect.Y + (this.Size.Height/2));
        }

        public override Rectangle GetClientRect()
        {
            return new Rectangle(Position.X - (Size.Width / 2), Position.Y - (Size.Height / 2), Size.Width, Size.Height);
        }

        /// <summary>
        /// Replaces the Graphics transform with a rotation about the group center, draws each
        /// member and then the dashed border under it, and leaves the Graphics with an identity
        /// transform at the end.
        /// </summary>
        public override void Draw(Graphics g)
        {
            Matrix transform = new Matrix();
            transform.RotateAt(Rotation, GetCenter(), MatrixOrder.Prepend);
            g.Transform = transform;
            foreach (CanvasObject obj in groupedObjects)
            {
                obj.Draw(g);
            }
            g.DrawRectangle(borderPen, GetClientRect());
            transform.Reset();
            g.Transform = transform;
            transform.Dispose();
        }

        /// <summary>
        /// Keeps only the move handle and the two kinds of rotation handle from the base set, so a
        /// group cannot be resized by dragging its sides.
        /// </summary>
        public override List<Manipulator> CreateManipulators()
        {
            List<Manipulator> ms = base.CreateManipulators();
            List<Manipulator> valid = new List<Manipulator>();

            foreach (Manipulator m in ms)
            {
                switch (m.AttachmentType)
                {
                    case AttachType.Position:
                    case AttachType.RotationLeft:
                    case AttachType.RotationRight:
                        valid.Add(m);
                        break;
                }
            }

            return valid;
        }

        public void GroupObjects(List<CanvasObject> objects)
        {
            groupedObjects.Clear();
            groupedObjects.AddRange(objects);
            CreateBRect();
        }

        public void Add(CanvasObject obj)
        {
            groupedObjects.Add(obj);
            CreateBRect();
        }

        public void Remove(CanvasObject obj)
        {
            groupedObjects.Remove(obj);
            CreateBRect();
        }

        public void Clear()
        {
            groupedObjects.Clear();
            CreateBRect();
        }

        public void Ungroup()
        {
            Clear();
        }

        public override Point Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                // The offset is old minus new, so members are shifted by subtracting it: moving
                // the group from (100,100) to (110,95) moves a member at (50,50) to (60,45).
                int diffX = base.Position.X - value.X;
                int diffY = base.Position.Y - value.Y;
                base.Position = value;
                foreach (CanvasObject co in groupedObjects)
                {
                    co.Position = new Point(co.Position.X - diffX, co.Position.Y - diffY);
                }
            }
        }

        /// <summary>
        /// Hands out the live member list's enumerator, so changing membership during enumeration
        /// makes it throw.
        /// </summary>
        public IEnumerator<CanvasObject> GetEnumerator()
        {
            return groupedObjects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
