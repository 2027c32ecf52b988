using System;
using System.IO;
using System.Windows.Forms;

namespace CuisenaireRods.Source
{
    /// <summary>
    /// General purpose helpers shared by the canvas and its objects.
    /// </summary>
    static class GP
    {
        /// <summary>
        /// The nearest whole number; halves round away from zero, so 2.5 gives 3.
        /// </summary>
        public static int Round(float value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The grid line at or below value: 70 on a grid of 30 gives 60.
        /// </summary>
        public static int Clamp(int value, int gridSize)
        {
            return (int)Math.Floor((float)value / gridSize) * gridSize;
        }

        /// <summary>
        /// Loads a cursor from a file beside the program, whatever the working folder.
        /// </summary>
        public static Cursor LoadFromFile(string fileName)
        {
            return new Cursor(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
        }
    }
}
