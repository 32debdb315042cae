/*
 * Keeps at most one translucent box on a ZedGraph pane to mark a selected x range, and lets
 * callers create, move, resize, clear and read that range. The only state is the box field, which
 * is null when nothing is selected. Each method that changes the box raises OnSelectionChange.
 * Only SetSelection refreshes the control. MoveStartPos, ChangeStartPos and SetEndPos read the box
 * directly, so call them only while IsSelection is true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AudioViewer
{
    class GraphSelection
    {
        #region Variables
        private ZedGraphControl zedgraph;
        private GraphPane myPane;
        private BoxObj boxSelection;

        public delegate void SelectionChangeDelegate();
        public event SelectionChangeDelegate OnSelectionChange;
        #endregion

        public GraphSelection(ZedGraphControl zg)
        {
            zedgraph = zg;
            myPane = zedgraph.GraphPane;
        }

        #region Public
        public void SetSelection(double min, double max)
        {
            // create selection element
            RemoveSelection();
            // The top edge is at y = 1 with a height of 2, so the box covers the ±1 amplitude
            // range that the time line also uses. The width is the x span, so min must not exceed
            // max.
            boxSelection = new BoxObj(min, 1, max - min, 2,
                                                        Color.FromArgb(150, Color.Black), 
                                                        Color.FromArgb(50, Color.OrangeRed));
            boxSelection.Border.Style = DashStyle.Dot;
            // This keeps any part that lies outside the visible x range from being drawn outside
            // the chart area.
            boxSelection.IsClippedToChartRect = true;
            myPane.GraphObjList.Add(boxSelection);

            // The event fires before the repaint. When a box is replaced, it fires twice: once
            // from RemoveSelection and once here.
            if (OnSelectionChange != null)
                OnSelectionChange();

            // update graph
            zedgraph.Refresh();
        }

        public void SelectAll(double endTime)
        {
            SetSelection(0, endTime);
        }

        /// <summary>
        /// Selects the x range that is visible now, not the whole signal.
        /// </summary>
        public void SelectView()
        {
            SetSelection(myPane.XAxis.Scale.Min, myPane.XAxis.Scale.Max);
        }

        /// <summary>
        /// The event is raised only if a box existed, so calling this with no selection does
        /// nothing.
        /// </summary>
        public void RemoveSelection()
        {
            if (boxSelection != null)
            {
                myPane.GraphObjList.Remove(boxSelection);
                boxSelection = null;

                if (OnSelectionChange != null)
                    OnSelectionChange();
            }
        }

        public bool IsSelection()
        {
            return (boxSelection != null);
        }

        public void MoveStartPos(double x)
        {
            boxSelection.Location.X = x;
            if (OnSelectionChange != null)
                OnSelectionChange();
        }

        /// <summary>
        /// Moves the start and keeps the end fixed. For example, with X=2 and W=3 the end is 5.
        /// Then x=1 gives X=1, W=4, and x=3 gives X=3, W=2. If x is past the end, nothing changes.
        /// If x equals the end, the width becomes 0.
        /// </summary>
        public void ChangeStartPos(double x)
        {
            if (x > boxSelection.Location.X + boxSelection.Location.Width)
                return;

            if(x < boxSelection.Location.X)
            {
                double dx = boxSelection.Location.X - x;
                boxSelection.Location.X = x;
                boxSelection.Location.Width += dx;
            }
            else
            {
                double dx = x - boxSelection.Location.X;
                boxSelection.Location.X = x;
                boxSelection.Location.Width -= dx;
            }

            if (OnSelectionChange != null)
                OnSelectionChange();
        }

        public void SetEndPos(double x)
        {
            double w = x - boxSelection.Location.X;
            // The new end must lie after the start and strictly below the visible axis maximum,
            // otherwise nothing changes. For example, with X=2, x=6 and Max=10, the width becomes
            // 4.
            if (w > 0 && (w + boxSelection.Location.X) < myPane.XAxis.Scale.Max)
            {
                boxSelection.Location.Width = w;
                if (OnSelectionChange != null)
                    OnSelectionChange();
            }
        }

        /// <summary>
        /// With no selection, this returns the visible axis range.
        /// </summary>
        public MinMxPoint GetSelection()
        {
            if (boxSelection != null)
                return new MinMxPoint { Min = boxSelection.Location.X, Max = boxSelection.Location.Width + boxSelection.Location.X };
            else
                return new MinMxPoint { Min = myPane.XAxis.Scale.Min, Max = myPane.XAxis.Scale.Max };
        }
        #endregion
    }
}
