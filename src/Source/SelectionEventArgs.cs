using System;
using System.Drawing;

namespace CuisenaireRods.Source
{
    /// <summary>
    /// The box dragged out on the canvas. The rectangle is the same whichever way the drag went.
    /// </summary>
    class SelectionEventArgs : EventArgs
    {
        Rectangle selectionRect;

        public SelectionEventArgs(Point start, Point end)
        {
            selectionRect = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y),
                                               Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
        }

        public Rectangle SelectionRect
        {
            get { return selectionRect; }
        }
    }
}
