/*
 * Draws one red vertical cursor line at a time value on a ZedGraph pane, and stores that value in
 * Position so ReDraw can place the line again after the scale changes. Each draw removes the
 * previous line first. Instead of repainting the whole control, it invalidates only a narrow strip
 * at the old pixel column and the new one. It then optionally forces that strip to paint right
 * away.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using ZedGraph;

namespace AudioViewer
{
    class TimeLine : IDisposable
    {
        #region Variables
        private ZedGraphControl zedgraph;
        private GraphPane myPane;
        /// <summary>
        /// Width in pixels of the invalidated strip. It is wider than the half-pixel line so that
        /// rounding in the pixel transform still covers the line.
        /// </summary>
        private const int WIDTH = 4;
        #endregion

        private LineItem timeLine;

        public double Position { get; set; }

        public TimeLine(ZedGraphControl zg)
        {
            zedgraph = zg;
            myPane = zedgraph.GraphPane;
        }

        #region Public
        public void DrawTimeLine(double time, bool update = true)
        {
            Position = time;

            // The pixel column is taken from the current x scale, so it is only right if the scale
            // has not changed since the last layout.
            int xpix = (int)myPane.XAxis.Scale.Transform(time);

            RemoveTimeLine();

            // Two points at the same x, from y = -1 to 1, make a vertical line across the ±1
            // amplitude range.
            timeLine = new LineItem(string.Empty, new double[] { time, time }, new double[] { -1, 1 }, Color.Red, SymbolType.None);
            timeLine.Line.Style = DashStyle.Solid;
            timeLine.Line.Width = 0.5f;
            timeLine.Line.IsVisible = true;
            myPane.CurveList.Insert(0, timeLine);

            RectangleF rect = myPane.Chart.Rect;
            Rectangle bounds = new Rectangle();
            bounds.X = xpix;
            bounds.Width = WIDTH;
            bounds.Y = (int)rect.Y;
            bounds.Height = (int)rect.Height;
            // The strip starts at the line's pixel and extends WIDTH pixels to the right over the
            // full chart height.
            zedgraph.Invalidate(bounds);

            // Update paints the invalidated strips now. Pass false to batch several changes into
            // one later paint.
            if (update)
                zedgraph.Update();
        }

        public void ReDraw(bool update = true)
        {
            DrawTimeLine(Position, update);
        }

        public void RemoveTimeLine()
        {
            if (timeLine != null)
            {
                // The old column is found from the line's own first point, not from Position,
                // which may already hold the new time.
                int xpix = (int)myPane.XAxis.Scale.Transform(timeLine[0].X);

                myPane.CurveList.Remove(timeLine);

                RectangleF rect = myPane.Chart.Rect;
                Rectangle bounds = new Rectangle();
                bounds.X = xpix;
                bounds.Width = WIDTH;
                bounds.Y = (int)rect.Y;
                bounds.Height = (int)rect.Height;
                zedgraph.Invalidate(bounds);
            }
        }

        public void Dispose()
        {
        }
        #endregion
    }
}
