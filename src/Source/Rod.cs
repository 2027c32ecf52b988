/*
 * Draws a colored, shaded rectangular rod whose length, in units of the shared grid size, picks
 * its color and label. The grid size, color table, label mode, letters and fonts are static and
 * shared by every rod, and the fonts are built once from the initial grid size. Rods resize only
 * horizontally, between one and ten units, and their center is their position. Sorting rods with
 * CompareTo puts longer rods first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace CuisenaireRods.Source
{
    [SerializableAttribute]
    sealed class Rod : CanvasObject, IComparable
    {
        /// <summary>
        /// The table has room for sixteen colors; the static constructor fills the first ten, one
        /// for each length from 1 to 10.
        /// </summary>
        private static Color[] rodColors = new Color[16];
        private static int rodSize = 30;
        private static RodIdentification showIdentification = RodIdentification.Both;
        /// <summary>
        /// Letter labels are indexed by rounded length minus one, so length 1 reads the first
        /// letter.
        /// </summary>
        private static char[] rodLetters = new char[] { 'w', 'r', 'g', 'p', 'y', 'd', 'b', 't', 'B', 'o' };
        private static Brush textFront = Brushes.White;
        private static Brush textBack = Brushes.Black;
        /// <summary>
        /// Both fonts are sized from the grid size when the type loads, 15 and 10 points for the
        /// default 30; later changes to RodSize do not resize them.
        /// </summary>
        private static Font textFont = new Font("Arial", rodSize / 2F);
        private static Font textFontBack = new Font("Arial", rodSize / 3F, FontStyle.Bold);
        private int rodLenght = 1;

        static Rod()
        {
            rodColors[0] = Color.White;
            rodColors[1] = Color.FromArgb(255, 102, 0);
            rodColors[2] = Color.Lime;
            rodColors[3] = Color.Fuchsia;
            rodColors[4] = Color.Yellow;
            rodColors[5] = Color.FromArgb(0, 153, 0);
            rodColors[6] = Color.Black;
            rodColors[7] = Color.FromArgb(187, 153, 0);
            rodColors[8] = Color.Blue;
            rodColors[9] = Color.FromArgb(255, 204, 0);
        }

        private Rod()
        {
            Initialize();
        }

        /// <summary>
        /// Shared by both construction paths because the serialization constructor does not restore
        /// the allow flags or limits; the limits span one to ten grid units.
        /// </summary>
        private void Initialize()
        {
            allowResizeH = true;
            allowResizeV = false;
            allowRotation = true;
            allowTranslation = true;
            minimumSize = new Size(rodSize, rodSize);
            maximumSize = new Size(rodSize * 10, rodSize * 10);
        }

        public Rod(Point position) : this()
        {
            this.Position = position;
            this.Size = new Size(rodSize, rodSize);
        }

        /// <summary>
        /// Width is the length times the grid size, so length 4 gives 120x30. Because horizontal
        /// resize is allowed, the width is clamped to 30..300, so a length above 10 draws as 10.
        /// </summary>
        public Rod(Point position, float rotation, int rodLenght) : this()
        {
            this.Position = position;
            this.Rotation = rotation;
            this.rodLenght = rodLenght;
            this.Size = new Size(rodSize * rodLenght, rodSize);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("rodLenght", rodLenght);
            info.AddValue("gridSize", rodSize);
        }

        /// <summary>
        /// Reading the grid size back writes the static field, so deserializing any rod changes the
        /// unit for every rod; Initialize then rebuilds the limits from that value.
        /// </summary>
        public Rod(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            rodLenght = (int)info.GetValue("rodLenght", typeof(int));
            rodSize = (int)info.GetValue("gridSize", typeof(int));

            Initialize();
        }

        public override Rectangle GetClientRect()
        {
            return new Rectangle(Position.X - (Size.Width / 2), Position.Y - (Size.Height / 2), Size.Width, Size.Height);
        }

        public override Point GetCenter()
        {
            return Position;
        }

        /// <summary>
        /// Composes the rod's rotation onto whatever transform the Graphics already holds, so a rod
        /// inside a rotated group turns with it, then puts back the saved transform when done.
        /// </summary>
        public override void Draw(Graphics g)
        {
            Matrix original = g.Transform;

            objTransform.Dispose();
            objTransform = g.Transform;
            objTransform.RotateAt(Rotation, GetCenter(), MatrixOrder.Prepend);
            g.Transform = objTransform;
            // A vertical gradient from translucent black to fully transparent white is laid over
            // the solid color to shade the rod.
            using (LinearGradientBrush shading = new LinearGradientBrush(GetClientRect(), Color.FromArgb(100, Color.Black), Color.FromArgb(0, Color.White), 90F))
            {
                // The color index is the rounded length minus one: width 120 with a grid size of
                // 30 picks index 3.
                Color c = rodColors[GP.Round((float)Size.Width / rodSize) - 1];
                using (SolidBrush solid = new SolidBrush(c))
                    g.FillRectangle(solid, GetClientRect());
                g.FillRectangle(shading, GetClientRect());
            }

            g.DrawRectangle(Pens.Black, GetClientRect());

            if (showIdentification != RodIdentification.None)
            {
                string showText = "";
                switch (showIdentification)
                {
                    case RodIdentification.Lenght:
                        showText = LenghtRounded.ToString();
                        break;
                    case RodIdentification.Letter:
                        showText = rodLetters[LenghtRounded - 1].ToString();
                        break;
                    case RodIdentification.Both:
                        showText = string.Format("{0} [{1}]", LenghtRounded, rodLetters[LenghtRounded - 1]);
                        break;
                }
                // Length 1 rods, which are filled white, get the smaller bold font in black; every
                // other length uses the larger font in white.
                if (LenghtRounded == 1)
                {
                    SizeF textSize = g.MeasureString(showText, textFontBack);
                    PointF textPoint = new PointF(position.X - textSize.Width / 2, position.Y - textSize.Height / 2);
                    g.DrawString(showText, textFontBack, textBack, textPoint);
                }
                else
                {
                    SizeF textSize = g.MeasureString(showText, textFont);
                    PointF textPoint = new PointF(position.X - textSize.Width / 2, position.Y - textSize.Height / 2);
                    g.DrawString(showText, textFont, textFront, textPoint);
                }
            }

            objTransform.Reset();
            g.Transform = original;
            original.Dispose();
        }

        /// <summary>
        /// Indexes the table with the argument as given; an index outside the array is caught, and
        /// the first color is returned instead.
        /// </summary>
        public static Color GetRodColor(int rodLenght)
        {
            try
            {
                return rodColors[rodLenght];
            }
            catch
            {
                return rodColors[0];
            }
        }

        /// <summary>
        /// Compares the other rod's length to this one, which reverses the natural order so sorting
        /// puts longer rods first; anything that is not a rod compares as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Rod)
            {
                return ((Rod)obj).rodLenght.CompareTo(this.rodLenght);
            }
            else
                return 0;
        }

        public static Color[] RodColors
        {
            get { return rodColors; }
            set { rodColors = value; }
        }
        
        public int Lenght
        {
            // Truncating division: width 119 with grid size 30 gives 3. The setter stores
            // rodLenght without changing the width.
            get { return (Size.Width / rodSize); }
            set { rodLenght = value; }
        }

        public int LenghtRounded
        {
            get { return GP.Round((float)Size.Width / rodSize); }
        }

        public static int RodSize
        {
            get { return rodSize; }
            set { rodSize = value; }
        }

        public static RodIdentification ShowIdentification
        {
            get { return showIdentification; }
            set { showIdentification = value; }
        }
    }
}
