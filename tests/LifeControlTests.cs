/*
 * Unit tests that pin down LifeControl's behaviour from outside: generation rules and wrapping,
 * random births, fill and clear, mouse editing, painted pixels, custom drawing, sizing, statistics
 * with the events they raise, and design-time support. Most tests use a default 16 by 16 field of
 * 16-pixel cells, set cells by coordinates and read them back with GetCell, and check painting
 * through DrawToBitmap instead of a visible window. Generation starts at 1, so one step gives 2.
 */
using Lormenix.Life;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The assembly attribute above runs these tests one at a time, since some show windows and pump
/// the shared message loop.
/// </summary>
public class LifeControlTests
{
    /// <summary>
    /// Subclass that reaches the protected mouse handlers, so clicks and drags can be simulated
    /// without a real pointer.
    /// </summary>
    class MouseLifeControl : LifeControl
    {
        public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        /// <summary>
        /// A move with MouseButtons.None stands for hovering, which must not change any cell.
        /// </summary>
        public void Drag(int x, int y, MouseButtons button) { OnMouseMove(new MouseEventArgs(button, 0, x, y, 0)); }
    }

    /// <summary>
    /// Takes live cells as flattened x, y pairs, e.g. 2, 4, 2, 5 sets cells (2,4) and (2,5).
    /// </summary>
    static LifeControl Field(bool closed, params int[] xy)
    {
        LifeControl c = new LifeControl { Closed = closed };
        for (int i = 0; i < xy.Length; i += 2) c.SetCell(xy[i], xy[i + 1], CellState.Survive);
        return c;
    }

    static Bitmap Draw(LifeControl c)
    {
        Bitmap b = new Bitmap(c.Width, c.Height);
        c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
        return b;
    }

    [Fact]
    public void ClosedField_BlinkerTurnsDyingCellsShowWhyAndEdgesWrap()
    {
        // A vertical blinker at x 2, and a plus at x 10 whose centre has four neighbours.
        LifeControl c = Field(true, 2, 4, 2, 5, 2, 6, 10, 4, 9, 5, 10, 5, 11, 5, 10, 6);
        c.NextGeneration();
        Assert.Equal(2, c.Generation);
        Assert.Equal(CellState.Survive, c.GetCell(1, 5));
        Assert.Equal(CellState.Survive, c.GetCell(3, 5));
        // Dead cells keep the reason they died: the blinker's ends had one neighbour each, hence
        // Loneliness, and the plus's centre had four, hence Overcrowding.
        Assert.Equal(CellState.Loneliness, c.GetCell(2, 4));
        Assert.Equal(CellState.Loneliness, c.GetCell(2, 6));
        Assert.Equal(CellState.Overcrowding, c.GetCell(10, 5));
        c.NextGeneration();
        Assert.Equal(3, c.Generation);
        Assert.Equal(CellState.Survive, c.GetCell(2, 4));
        Assert.Equal(CellState.Loneliness, c.GetCell(1, 5));
        Assert.NotEqual(CellState.Overcrowding, c.GetCell(10, 5));

        // On a closed 16-wide field column 15 neighbours column 0, so the blinker turning
        // horizontal puts cells at x 14 and x 0.
        LifeControl edge = Field(true, 15, 4, 15, 5, 15, 6);
        edge.NextGeneration();
        Assert.Equal(CellState.Survive, edge.GetCell(0, 5));
        Assert.Equal(CellState.Survive, edge.GetCell(14, 5));
    }

    [Fact]
    public void OpenField_EdgeCellsCountAndNothingWraps()
    {
        // A 2 by 2 block in the corner, which stays stable only if off-field neighbours count as
        // dead rather than wrapped, plus a horizontal blinker along the top edge at x 6 to 8.
        LifeControl c = Field(false, 0, 0, 1, 0, 0, 1, 1, 1, 6, 0, 7, 0, 8, 0);
        c.NextGeneration();
        // The blinker turns vertical, but only rows 0 and 1 exist, since row -1 is off the field.
        Assert.Equal(CellState.Survive, c.GetCell(7, 0));
        Assert.Equal(CellState.Survive, c.GetCell(7, 1));
        c.NextGeneration();
        foreach (Point p in new[] { new Point(0, 0), new Point(1, 0), new Point(0, 1), new Point(1, 1) })
            Assert.Equal(CellState.Survive, c.GetCell(p.X, p.Y));

        LifeControl edge = Field(false, 15, 4, 15, 5, 15, 6);
        edge.NextGeneration();
        Assert.Equal(CellState.Survive, edge.GetCell(14, 5));
        // No wrap: column 0 gets no birth from column 15.
        Assert.Equal(CellState.Dead, edge.GetCell(0, 5));
    }

    [Fact]
    public void RandomLife_OneInNChanceAndNegativeTurnsItOff()
    {
        // RandomLife 1 is a one-in-one chance, so every cell is alive after one step.
        LifeControl c = new LifeControl { RandomLife = 1 };
        c.NextGeneration();
        Assert.Equal(c.TotalCellCount, c.SurviveCellCount);
        // Negative values are stored as 0, which the test name treats as off.
        c.RandomLife = -3;
        Assert.Equal(0, c.RandomLife);
    }

    [Fact]
    public void FillAndClear_DensityIsCappedAndGenerationStartsAgain()
    {
        // Fill with density 0 leaves every cell dead and, like Clear, sets Generation back to 1
        // even after a step.
        LifeControl c = new LifeControl { FillDensity = 0 };
        c.NextGeneration();
        c.Fill();
        Assert.Equal(0, c.SurviveCellCount);
        Assert.Equal(1, c.Generation);
        // Densities above 50 are cut to 50; at 50% some cells live and some stay dead.
        c.FillDensity = 70;
        Assert.Equal(50, c.FillDensity);
        c.Fill();
        Assert.InRange(c.SurviveCellCount, 1, c.TotalCellCount - 1);
        c.NextGeneration();
        c.Clear();
        Assert.Equal(0, c.SurviveCellCount);
        Assert.Equal(1, c.Generation);
    }

    [Fact]
    public void Mouse_ClickAndDragToggleCellsOnceOutsideNothing()
    {
        MouseLifeControl c = new MouseLifeControl();
        // A point maps to cell (x/16, y/16): (35, 20) is cell (2, 1), and (40, 30) lands on the
        // same cell, so the second click toggles it back to dead.
        c.Down(35, 20);
        Assert.Equal(CellState.Survive, c.GetCell(2, 1));
        c.Down(40, 30);
        Assert.Equal(CellState.Dead, c.GetCell(2, 1));

        // A drag toggles each cell it enters once: (5,5) and (10,10) are both cell (0,0), (20,5)
        // and (25,8) both cell (1,0), and the move to (40,5) has no button held, so cell (2,0)
        // stays dead.
        c.Down(5, 5);
        c.Drag(10, 10, MouseButtons.Left);
        c.Drag(20, 5, MouseButtons.Left);
        c.Drag(25, 8, MouseButtons.Left);
        c.Drag(40, 5, MouseButtons.None);
        Assert.Equal(CellState.Survive, c.GetCell(0, 0));
        Assert.Equal(CellState.Survive, c.GetCell(1, 0));
        Assert.Equal(CellState.Dead, c.GetCell(2, 0));

        // Points outside the 256-pixel field, such as x 261 or negative coordinates, change
        // nothing, leaving the two cells from the drag.
        c.Down(16 * 16 + 5, 5);
        c.Drag(-5, 40, MouseButtons.Left);
        c.Drag(40, -5, MouseButtons.Left);
        Assert.Equal(2, c.SurviveCellCount);
    }

    [Fact]
    public void Painting_GridCellsDyingShapesAndLock()
    {
        // Pixel 16 on each axis is the grid line between cells 0 and 1, pixel 17 lies inside live
        // cell (1,1), and pixel 33 inside dead cell (2,2), which paints black.
        LifeControl c = Field(true, 1, 1, 5, 5);
        c.ColorGrid = Color.Red;
        c.ColorSurvive = Color.Lime;
        c.ColorLoneliness = Color.Blue;
        using (Bitmap b = Draw(c))
        {
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(16, 16).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), b.GetPixel(17, 17).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), b.GetPixel(33, 33).ToArgb());
        }
        // While locked, the grid line at (16,16) is not painted.
        c.Lock();
        using (Bitmap b = Draw(c)) Assert.Equal(Color.Black.ToArgb(), b.GetPixel(16, 16).ToArgb());
        c.Unlock();
        // A circle leaves the cell's corner at (17,17) black while its centre (24,24) is filled.
        c.CellShape = CellShape.Circle;
        using (Bitmap b = Draw(c))
        {
            Assert.Equal(Color.Black.ToArgb(), b.GetPixel(17, 17).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), b.GetPixel(24, 24).ToArgb());
        }
        c.CellShape = CellShape.Square;
        // Both lone cells die, and a dying cell is painted in ColorLoneliness until ShowDying is
        // turned off.
        c.NextGeneration();
        using (Bitmap b = Draw(c)) Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(24, 24).ToArgb());
        c.ShowDying = false;
        using (Bitmap b = Draw(c)) Assert.Equal(Color.Black.ToArgb(), b.GetPixel(24, 24).ToArgb());
    }

    [Fact]
    public void CustomDraw_RaisesDrawCellWithInsetRectangle()
    {
        LifeControl c = new LifeControl { CellShape = CellShape.CustomDraw };
        List<DrawCellEventArgs> drawn = new List<DrawCellEventArgs>();
        c.DrawCell += (s, e) => drawn.Add(e);
        Draw(c).Dispose();
        // One DrawCell event per cell, 256 on the default field.
        Assert.Equal(c.TotalCellCount, drawn.Count);
        DrawCellEventArgs cell = drawn.Find(e => e.X == 2 && e.Y == 3);
        // Each cell comes with its inner rectangle, one pixel in from the grid: cell (2,3) starts
        // at 2*16+1 = 33, 3*16+1 = 49 and is 16-1 = 15 pixels wide and high.
        Assert.Equal(new Rectangle(33, 49, 15, 15), cell.R);
    }

    [Fact]
    public void FieldAndCellSize_SmallFieldRaisedResizeClearsControlFits()
    {
        LifeControl c = Field(true, 1, 1);
        // Sizes below 8 are raised to 8, and resizing drops the live cell.
        c.FieldSize = new Size(5, 5);
        Assert.Equal(new Size(8, 8), c.FieldSize);
        Assert.Equal(0, c.SurviveCellCount);
        // The control measures cells times cell size plus one for the closing grid line: 8*16+1 =
        // 129, and with 10-pixel cells 8*10+1 = 81.
        Assert.Equal(new Size(129, 129), c.Size);
        c.CellSize = 10;
        Assert.Equal(new Size(81, 81), c.Size);
    }

    [Fact]
    public void StatisticsAndEvents()
    {
        LifeControl c = new LifeControl();
        List<LifeEvent> events = new List<LifeEvent>();
        c.LifeChange += (s, e) => events.Add(e.Event);
        c.SetCell(1, 1, CellState.Survive);
        c.SetCell(2, 1, CellState.Survive);
        c.SetCell(3, 1, CellState.Survive);
        Assert.Equal(256, c.TotalCellCount);
        Assert.Equal(3, c.SurviveCellCount);
        // Density is a percentage: 100*3/256, about 1.17.
        Assert.Equal(100f * 3 / 256, c.SurviveDensity);
        c.Fill();
        c.Clear();
        c.NextGeneration();
        c.CellSize = 8;
        // Each SetCell, Fill, Clear, step and size change raises exactly one event, in call order.
        Assert.Equal(new[] { LifeEvent.Cell, LifeEvent.Cell, LifeEvent.Cell, LifeEvent.Fill, LifeEvent.Clear, LifeEvent.Next, LifeEvent.Resize }, events.ToArray());

        // Init is expected once the control sits on a shown form and its messages are pumped.
        using (Form f = new Form())
        {
            events.Clear();
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            Assert.Contains(LifeEvent.Init, events);
        }
    }

    [Fact]
    public void Designer_HidesInheritedMembersAndFindsToolboxBitmap()
    {
        // The toolbox bitmap must resolve to a 16 by 16 image.
        ToolboxBitmapAttribute bitmap = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(typeof(LifeControl))[typeof(ToolboxBitmapAttribute)];
        using (Image image = bitmap.GetImage(typeof(LifeControl)))
            Assert.Equal(new Size(16, 16), image.Size);

        DesignerAttribute designer = (DesignerAttribute)TypeDescriptor.GetAttributes(typeof(LifeControl))[typeof(DesignerAttribute)];
        // The designer is created from its type name and given the control's properties; it must
        // drop inherited BackColor and Size, which field and cell size govern, while keeping
        // FieldSize.
        IDesignerFilter filter = (IDesignerFilter)System.Activator.CreateInstance(System.Type.GetType(designer.DesignerTypeName));
        var properties = new System.Collections.Hashtable();
        foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(typeof(LifeControl))) properties[p.Name] = p;
        filter.PostFilterProperties(properties);
        Assert.False(properties.Contains("BackColor"));
        Assert.False(properties.Contains("Size"));
        Assert.True(properties.Contains("FieldSize"));
    }
}
