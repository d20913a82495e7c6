/*
 * Draws the cells of a DataGridView column as progress bars where the cell's value is an
 * IProgressbarValue. The column gives every new cell a DataGridViewProgressCell, whose Paint lets
 * the base cell draw the background and borders without text, then draws the bar, its filled share
 * and the label. Any other value leaves the cell blank.
 */
using System.Drawing;
using System.Windows.Forms;

namespace de.solleNix.paperCMD.UI
{
    /// <summary>What a progress bar shows: the percentage or the label.</summary>
    public enum ProgressBarDisplayText
    {
        Percentage,
        CustomText
    }

    /// <summary>A progress value with its label, as the list of documents being filed shows it.</summary>
    public interface IProgressbarValue
    {
        string Label { get; }
        int Progress { get; }
        ProgressBarDisplayText DisplayStyle { get; }
    }
}

namespace de.solleNix.paperCMD.UI.DataGridView
{
    /// <summary>A column of the list of documents being filed that draws its IProgressbarValue as a progress bar.</summary>
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn()
            : base(new DataGridViewProgressCell())
        {
        }
    }

    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            IProgressbarValue progress = value as IProgressbarValue;
            // Passing null and an empty string keeps the base cell from writing the value's
            // ToString under the bar.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, null, "", errorText, cellStyle, advancedBorderStyle, paintParts);
            if (progress == null)
            {
                return;
            }

            // Insets the bar by 2 pixels, so a 100 by 20 cell gives a 95 by 15 bar at (X+2, Y+2).
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 5, cellBounds.Height - 5);
            graphics.FillRectangle(SystemBrushes.ControlLight, bar);
            // Progress is clamped to 0 to 100 before the integer division: 40 on a 95 pixel bar
            // fills 38 pixels, 150 fills all 95, and -5 fills none.
            graphics.FillRectangle(Brushes.LightGreen, bar.X, bar.Y, bar.Width * System.Math.Max(0, System.Math.Min(100, progress.Progress)) / 100, bar.Height);
            graphics.DrawRectangle(SystemPens.ControlDark, bar);
            string text = progress.DisplayStyle == ProgressBarDisplayText.Percentage ? string.Format("{0} {1} %", progress.Label, progress.Progress) : progress.Label;
            TextRenderer.DrawText(graphics, text, cellStyle.Font, bar, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
