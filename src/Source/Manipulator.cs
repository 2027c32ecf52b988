using System;
using System.Drawing;

namespace CuisenaireRods.Source
{
    /// <summary>
    /// A handle on a selected object. Setting Position drags the handle, and the attached object
    /// follows by AttachmentType: it moves, one end follows the handle, or it turns about its
    /// center.
    /// </summary>
    class Manipulator : CanvasObject
    {
        const int defaultSize = 10;

        CanvasObject attachedObject;
        AttachType attachmentType;
        bool visible;

        public Manipulator(Point center, Size size, AxisMode mode, bool visible)
        {
            position = center;
            Size = size;
            moveMode = mode;
            this.visible = visible;
        }

        public Manipulator(Point center, AxisMode mode, bool visible)
            : this(center, new Size(defaultSize, defaultSize), mode, visible)
        {
        }

        /// <summary>
        /// The handle takes the object's rotation, so it lies along the object when hit-tested and
        /// drawn.
        /// </summary>
        public void AttachToObject(CanvasObject obj, AttachType type)
        {
            attachedObject = obj;
            attachmentType = type;
            Rotation = obj.Rotation;
        }

        public override Rectangle GetClientRect()
        {
            return new Rectangle(Position.X - (Size.Width / 2), Position.Y - (Size.Height / 2), Size.Width, Size.Height);
        }

        public override void Draw(Graphics g)
        {
            if (!visible)
                return;

            Point[] vertices = GetVertices();
            g.FillPolygon(Brushes.White, vertices);
            g.DrawPolygon(Pens.Black, vertices);
        }

        public override Point Position
        {
            get { return base.Position; }
            set
            {
                Point old = base.Position;
                base.Position = value;
                Point moved = base.Position;
                if (attachedObject == null)
                    return;

                switch (attachmentType)
                {
                    case AttachType.Position:
                        attachedObject.Position = new Point(attachedObject.Position.X + moved.X - old.X, attachedObject.Position.Y + moved.Y - old.Y);
                        break;
                    case AttachType.Left:
                    case AttachType.Right:
                        // The drag is measured along the object's turned axis. The setters keep the
                        // center, so the center then moves by half the change in width, which
                        // leaves the other end where it was.
                        double angle = attachedObject.Rotation * Math.PI / 180;
                        int along = GP.Round((float)((moved.X - old.X) * Math.Cos(angle) + (moved.Y - old.Y) * Math.Sin(angle)));
                        int width = attachedObject.Size.Width;
                        if (attachmentType == AttachType.Right)
                            attachedObject.Right += along;
                        else
                            attachedObject.Left += along;

                        float shift = (attachedObject.Size.Width - width) / 2f;
                        if (attachmentType == AttachType.Left)
                            shift = -shift;
                        attachedObject.Position = new Point(attachedObject.Position.X + GP.Round(shift * (float)Math.Cos(angle)),
                                                            attachedObject.Position.Y + GP.Round(shift * (float)Math.Sin(angle)));
                        break;
                    case AttachType.RotationLeft:
                    case AttachType.RotationRight:
                        Point center = attachedObject.GetCenter();
                        double turn = Math.Atan2(moved.Y - center.Y, moved.X - center.X) - Math.Atan2(old.Y - center.Y, old.X - center.X);
                        if (turn > Math.PI)
                            turn -= 2 * Math.PI;
                        else if (turn < -Math.PI)
                            turn += 2 * Math.PI;
                        attachedObject.Rotation += (float)(turn * 180 / Math.PI);
                        break;
                }
            }
        }

        public CanvasObject AttachedObject
        {
            get { return attachedObject; }
        }
        public AttachType AttachmentType
        {
            get { return attachmentType; }
        }
    }
}
