/*
 * Runs Conway's Game of Life on a grid of cells as a Windows Forms control, draws the grid and
 * lets the mouse toggle cells. Each cell holds two states. NextState is what is drawn and
 * reported, and CurState is the settled state that neighbour counts read. NextGeneration computes
 * every NextState from CurState through ResetCells and NeighboursCount, queues a repaint, and then
 * UpdateNext copies NextState back into CurState. The LifeChange event reports each kind of change
 * as a LifeEvent value. A designer class hides inherited appearance, scrolling and sizing members,
 * because the control sets its own size from the field and cell sizes.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Lormenix.Life
{
    /// <summary>
    /// At design time, trims the property and event lists so they show only members that mean
    /// something for this control.
    /// </summary>
    internal class LifeControlDesigner : ControlDesigner
    {
        /// <summary>
        /// Removes change events for inherited members that the designer hides or that the control
        /// sets itself, along with Scroll.
        /// </summary>
        protected override void PostFilterEvents(System.Collections.IDictionary events)
        {
            events.Remove("Scroll");
            events.Remove("AutoSizeChanged");
            events.Remove("BackColorChanged");
            events.Remove("BackgroundImageChanged");
            events.Remove("BackgroundImageLayoutChanged");
            events.Remove("FontChanged");
            events.Remove("ForeColorChanged");
            events.Remove("RightToLeftChanged");

            base.PostFilterEvents(events);
        }
        
        /// <summary>
        /// Size and its limits are removed because CalculateSize derives Size from FieldSize and
        /// CellSize. BackColor is removed because the ColorBackground setter assigns it.
        /// </summary>
        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            properties.Remove("BackColor");
            properties.Remove("BackgroundImage");
            properties.Remove("BackgroundImageLayout");
            properties.Remove("Font");
            properties.Remove("ForeColor");
            properties.Remove("RightToLeft");
            properties.Remove("UseWaitCursor");
            properties.Remove("AutoScroll");
            properties.Remove("AutoScrollMinSize");
            properties.Remove("AutoScrollMargins");
            properties.Remove("AutoSize");
            properties.Remove("AutoSizeMode");
            properties.Remove("AutoScroll");
            properties.Remove("AutoScrollMargin");
            properties.Remove("AutoScrollMinSize");
            properties.Remove("MaximumSize");
            properties.Remove("MinimumSize");
            properties.Remove("Size");

            base.PostFilterProperties(properties);
        }
    }


    /// <summary>
    /// Describes states of life cell.
    /// </summary>
    public enum CellState 
    {
        /// <summary>
        /// Dead cell.
        /// </summary>
        Dead,
        /// <summary>
        /// Cell loses it's life by loneliness.
        /// </summary>
        Loneliness,
        /// <summary>
        /// Cell loses it's life by overcrowding.
        /// </summary>
        Overcrowding,
        /// <summary>
        /// Live cell.
        /// </summary>
        Survive
    };

    /// <summary>
    /// Cell shape.
    /// </summary>
    public enum CellShape
    {
        /// <summary>
        /// Cell drawn in square.
        /// </summary>
        Square,
        /// <summary>
        /// Cell drawn in circle.
        /// </summary>
        Circle,
        /// <summary>
        /// Drawing controlled by event.
        /// </summary>
        CustomDraw
    };


    /// <summary>
    /// Changes in the LifeControl (used with LifeChange event).
    /// </summary>
    public enum LifeEvent
    {
        /// <summary>
        /// Control loaded
        /// </summary>
        Init,
        /// <summary>
        /// CellSizeChanged, FieldSizeChanged
        /// </summary>
        Resize,
        /// <summary>
        /// Clear()
        /// </summary>
        Clear,
        /// <summary>
        /// Fill()
        /// </summary>
        Fill,
        /// <summary>
        /// NextGeneration()
        /// </summary>
        Next,
        /// <summary>
        /// SetCell() or a cell toggled with the mouse
        /// </summary>
        Cell
    }

    /// <summary>
    /// The LifeChange event handler.
    /// </summary>
    public delegate void LifeChangeEventHandler(object sender, LifeChangeEventArgs e);
    /// <summary>
    /// Main class.
    /// </summary>
    [Designer(typeof(LifeControlDesigner))]
    [ToolboxBitmap(typeof(LifeControl))]
    public class LifeControl : UserControl
    {
        //Cell data structure
        internal struct Cell
        {
            /// <summary>
            /// Settled state of the cell. NeighboursCount and ResetCells read it, and UpdateNext
            /// overwrites it with NextState.
            /// </summary>
            public CellState CurState;
            /// <summary>
            /// State that is drawn and returned by GetCell. During a step it receives the new
            /// state, which may be one of the dying states Loneliness or Overcrowding.
            /// </summary>
            public CellState NextState;
        }

        private const int defFieldSize = 16;
        /// <summary>
        /// Text form of the default field size. It is used by the DefaultValue attribute on
        /// FieldSize, so it must agree with defFieldSize.
        /// </summary>
        private const string defFieldSizeStr = "16,16";
        private const int defCellSize = 16;
        private const int defFillDensity = 50;
        /// <summary>
        /// When true, DrawCells skips only the grid dots; cells are still painted.
        /// </summary>
        private bool locked = false;
        /// <summary>
        /// Last cell toggled by the mouse. A drag uses it so that repeated move events inside one
        /// cell do not flip that cell back and forth.
        /// </summary>
        private int oldCellX, oldCellY;
        //Private fields
        private bool closed = true;
        private Size fieldSize = new Size(defFieldSize, defFieldSize);
        /// <summary>
        /// Indexed [x, y]. A new array holds default cells, and since Dead is the first CellState
        /// member, every new cell is Dead in both states.
        /// </summary>
        private Cell[,] cells = new Cell[defFieldSize, defFieldSize];
        private int cellSize = defCellSize;
        private bool showGrid = true;
        private bool showDying = true;
        private int fillDensity = defFillDensity;
        /// <summary>
        /// Starts at 1. Fill and Clear reset it, and NextGeneration increments it.
        /// </summary>
        private int generation = 1;
        private Color colorBackground = Color.Black;
        private Color colorGrid = Color.Silver;
        private Color colorLoneliness = Color.Gray;
        private Color colorOvercrowding = Color.White;
        private Color colorSurvive = Color.Silver;
        /// <summary>
        /// 0 disables random births. Any value N above 0 gives each cell a 1 in N chance per step.
        /// </summary>
        private int randomLife = 0;
        private CellShape cellShape = CellShape.Square;
        //Handlers
        private DrawCellEventHandler drawCellEventHandler;
        private LifeChangeEventHandler lifeChangeEventHandler;

        /// <summary>
        /// Initializes a new instance of LifeControl.
        /// </summary>
        public LifeControl()
        {
            // Layout is suspended while the initial size is set. With the defaults, CalculateSize
            // makes the control 16 * 16 + 1 = 257 pixels on each side.
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            Name = "LifeControl";
            BackColor = Color.Black;
            CalculateSize();
            // Paints into an off-screen buffer and skips the separate background erase, which
            // reduces flicker because OnPaint redraws every cell.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); 
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            ResumeLayout(false);
        }

        /// <summary>
        /// Read state of cell.
        /// </summary>
        /// <param name="X">Cell X-coordinate.</param>
        /// <param name="Y">Cell Y-coordinate.</param>
        /// <returns>State of cell (Dead, Survive, Loneliness, Overcrowding).</returns>
        public CellState GetCell(int X, int Y)
        {
            // Returns NextState, so right after a step a dying cell reports Loneliness or
            // Overcrowding rather than Dead. Coordinates outside the array throw
            // IndexOutOfRangeException.
            return cells[X, Y].NextState;
        }
        /// <summary>
        /// Set state of cell.
        /// </summary>
        /// <param name="X">Cell X-coordinate.</param>
        /// <param name="Y">Cell Y-coordinate.</param>
        /// <param name="State">State of cell (Dead, Survive).</param>
        public void SetCell(int X, int Y, CellState State)
        {
            // Writing both states makes the cell settled, so the next ResetCells counts it in its
            // new state.
            if (State != cells[X, Y].NextState)
            {
                cells[X, Y].NextState = State;
                cells[X, Y].CurState = State;
                OnLifeChange(LifeEvent.Cell);
            }
        }
        /// <summary>
        /// Lock drawing.
        /// </summary>
        public void Lock()
        {
        	// Only the grid drawing in DrawCells checks this flag.
        	locked = true;
        }
        /// <summary>
        /// Unlock drawing.
        /// </summary>
        public void Unlock()
        {
        	locked = false;
            // Queues a full repaint so the grid dots come back.
            Invalidate();
        }
        /// <summary>
        /// Fills LifeControl with random cells.
        /// </summary>
        public void Fill()
        {
            Random r = new Random();
            // r.Next(100) yields 0 to 99. With a density of 50, a cell lives when the draw is
            // below 50, which is about half the time. A density of 0 leaves every cell Dead.
            for (int Y = 0; Y < FieldSize.Height; Y++)
                for (int X = 0; X < FieldSize.Width; X++)
                    if (fillDensity > 0)
                        if (r.Next(100) < fillDensity)
                            cells[X, Y].CurState = CellState.Survive;
                        else cells[X, Y].CurState = CellState.Dead;
                    else cells[X, Y].CurState = CellState.Dead;
            // Copies each new state into NextState so both states agree. This way no cell is drawn
            // as dying, and the next step counts exactly the filled cells.
            for (int Y = 0; Y < FieldSize.Height; Y++)
                for (int X = 0; X < FieldSize.Width; X++)
                    cells[X, Y].NextState = cells[X, Y].CurState;
            Invalidate();
            generation = 1;
            OnLifeChange(LifeEvent.Fill);
        }
        /// <summary>
        /// Clears the LifeControl.
        /// </summary>
        public void Clear()
        {
            // A fresh array resets every cell to Dead in both states.
            cells = new Cell[FieldSize.Width, FieldSize.Height];
            for (int Y = 0; Y < FieldSize.Height; Y++)
                for (int X = 0; X < FieldSize.Width; X++)
                    Invalidate();
            generation = 1;
            OnLifeChange(LifeEvent.Clear);
        }
        /// <summary>
        /// Go to next life generation.
        /// </summary>
        public void NextGeneration()
        {
            // The order matters. ResetCells reads CurState and writes NextState, and UpdateNext
            // then commits the result. Invalidate only queues the paint, which runs after the
            // commit and draws NextState, dying colours included.
            ResetCells();
            Invalidate();
            UpdateNext();
            generation++;
            OnLifeChange(LifeEvent.Next);
        }

        // Processing system-generated events
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reports Init once the Load event has been raised.
            OnLifeChange(LifeEvent.Init);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A click always toggles the cell under the pointer and records it as the last cell.
            InvertCell(e.X, e.Y, false);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Dragging with the left button toggles each cell once, as the pointer enters it.
            if (e.Button == MouseButtons.Left) InvertCell(e.X, e.Y, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Passes RedrawAll as true, so every cell is painted whether or not its two states
            // differ.
            DrawCells(e.Graphics, true);
        }
        
        /// <summary>
        /// Cell (2, 1) with cellSize 16 has its corner at pixel (32, 16). The cell rectangle is
        /// (33, 17, 15, 15), which leaves the one-pixel grid column and row uncovered.
        /// </summary>
        protected virtual void DrawSingleCell(Graphics g, int X, int Y, bool RedrawAll)
        {
            if (cells[X, Y].NextState != cells[X, Y].CurState || RedrawAll)
            {
                int cx = X * cellSize;
                int cy = Y * CellSize;
                Rectangle r = new Rectangle(cx + 1, cy + 1, cellSize - 1, cellSize - 1);
                // In CustomDraw mode the DrawCell handlers do all the drawing for the cell; with
                // no handler attached, nothing is drawn.
                if (cellShape == CellShape.CustomDraw)
                { if (drawCellEventHandler != null) drawCellEventHandler(this, new DrawCellEventArgs(g, X, Y, r)); }
                else
                {
                    // The brush starts as the background colour. Dead cells keep it, and so do
                    // dying cells when ShowDying is false.
                    SolidBrush sb = new SolidBrush(colorBackground);
                    switch (cells[X, Y].NextState)
                    {
                        case CellState.Survive: sb.Color = colorSurvive; break;
                        case CellState.Loneliness: if (showDying) sb.Color = colorLoneliness; break;
                        case CellState.Overcrowding: if (showDying) sb.Color = colorOvercrowding; break;
                    }
                    // CustomDraw was handled above, so only the two built-in shapes reach this
                    // switch.
                    switch (cellShape)
                    {
                        case CellShape.Square: g.FillRectangle(sb, r); break;
                        case CellShape.Circle: g.FillEllipse(sb, r); break;
                    }
                    sb.Dispose();
                }
            }
        }
        /// <summary>
        /// Draws the grid as single pixels at cell corners, not as lines. For a 16-wide field, the
        /// x loop runs 17 times, from pixel 0 to pixel 256 in steps of cellSize.
        /// </summary>
        protected virtual void DrawCells(Graphics g, bool RedrawAll)
        {
        	if (!locked) {
	            if (showGrid)
	            {
	                Brush b = new SolidBrush(colorGrid);
	                for(int y = 0, yp = 1; yp <= fieldSize.Height + 1; y += cellSize, yp++)
	                    for (int x = 0, xp = 1; xp <= fieldSize.Width + 1; x += cellSize, xp++)
	                        g.FillRectangle(b, x, y, 1, 1);
	                b.Dispose();
	            }
        	}
            // This loop runs whether or not drawing is locked.
            for (int Y = 0; Y < fieldSize.Height; Y++)
                for (int X = 0; X < fieldSize.Width; X++)
                    DrawSingleCell(g, X, Y, RedrawAll);
        }

        /// <summary>
        /// Raises LifeChange synchronously. Derived classes can override it to react before, or
        /// instead of, the handlers.
        /// </summary>
        protected virtual void OnLifeChange(LifeEvent le)
        {
            if (lifeChangeEventHandler != null) lifeChangeEventHandler(this, new LifeChangeEventArgs(le));
        }

        // Worker methods
        private void InvertCell(int X, int Y, bool CheckCell)
        {
            // Integer division maps a pixel to its cell; with a cell size of 16, pixel 35 falls in
            // cell 2. It rounds toward zero, so the pixel itself is tested for being left of or
            // above the field.
            int cx = X / cellSize;
            int cy = Y / cellSize;
            // Checking the raw pixel for being below zero catches clicks left of or above the
            // field. When CheckCell is true, the cell last toggled is skipped.
            if ((X >= 0) && (cx < fieldSize.Width) && (Y >= 0) && (cy < fieldSize.Height)
                && !(CheckCell && oldCellX == cx && oldCellY == cy))
            {
                oldCellX = cx;
                oldCellY = cy;
                // Any state other than Survive, including the dying states, becomes Survive, and
                // Survive becomes Dead.
                if (cells[cx, cy].NextState != CellState.Survive) cells[cx, cy].NextState = CellState.Survive;
                else cells[cx, cy].NextState = CellState.Dead;
                // Setting both states keeps the cell settled, so the next step counts it as
                // toggled.
                cells[cx, cy].CurState = cells[cx, cy].NextState;
                // Repaints only this cell's square, including its grid pixel.
                Rectangle r = new Rectangle(cx * cellSize, cy * cellSize, cellSize, cellSize);
                Invalidate(r);
                OnLifeChange(LifeEvent.Cell);
            }
        }
        /// <summary>
        /// Counts the living cells, read from CurState, in the 3x3 block around (X, Y); a dying
        /// state counts as not alive. In the closed branch, a coordinate one step past an edge
        /// wraps to the far side, so on a 16-wide field x = -1 becomes 15 and x = 16 becomes 0.
        /// </summary>
        private int NeighboursCount(int X, int Y)
        {
            int Result = 0;
            if (closed)
            {
                for (int x = X - 1; x <= X + 1; x++)
                    for (int y = Y - 1; y <= Y + 1; y++)
                    {
                        int cx = x, cy = y;
                        if (cx < 0) cx = fieldSize.Width - 1;
                        if (cx > fieldSize.Width - 1) cx = 0;
                        if (cy < 0) cy = fieldSize.Height - 1;
                        if (cy > fieldSize.Height - 1) cy = 0;
                        if (((cx >= 0) && (cy >= 0) && (cx < fieldSize.Width) && (cy < fieldSize.Height)
                            && (cx != X) || (cy != Y)))
                            if (cells[cx, cy].CurState == CellState.Survive) Result += 1;
                    }
            }
            else
            {
                // In the open branch, neighbours off the field are ignored, so a corner cell has
                // at most 3 neighbours.
                for (int x = X - 1; x <= X + 1; x++)
                    for (int y = Y - 1; y <= Y + 1; y++)
                        if ((x >= 0) && (y >= 0) && (x < fieldSize.Width) && (y < fieldSize.Height)
                            && ((x != X) || (y != Y)))
                            if (cells[x, y].CurState == CellState.Survive) Result += 1;
            }
            return Result;
        }
        /// <summary>
        /// Applies the Life rules cell by cell. It reads only CurState, so cells updated earlier in
        /// the loop do not affect later ones.
        /// </summary>
        private void ResetCells()
        {
            Random r = new Random();
            for (int Y = 0; Y < fieldSize.Height; Y++)
                for (int X = 0; X < fieldSize.Width; X++)
                {
                    switch (NeighboursCount(X, Y))
                    {
                        // A living cell with 0 or 1 neighbours is marked Loneliness, and a
                        // non-living cell stays Dead.
                        case 0:
                        case 1:
                            if (cells[X, Y].CurState == CellState.Survive) cells[X, Y].NextState = CellState.Loneliness;
                            else cells[X, Y].NextState = CellState.Dead;
                            break;
                        case 2:
                            // Two neighbours keep a living cell alive and leave any other cell
                            // Dead.
                            if (cells[X, Y].CurState == CellState.Survive) cells[X, Y].NextState = cells[X, Y].CurState;
                            else cells[X, Y].NextState = CellState.Dead;
                            break;
                        case 3:
                            // Three neighbours give Survive whatever the current state, which
                            // covers both survival and birth.
                            cells[X, Y].NextState = CellState.Survive;
                            break;
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                            // A living cell with 4 or more neighbours is marked Overcrowding.
                            if (cells[X, Y].CurState == CellState.Survive)
                                cells[X, Y].NextState = CellState.Overcrowding;
                            else cells[X, Y].NextState = CellState.Dead;
                            break;
                    }
                    // Random life overrides the rules. r.Next(N) returns 0 to N - 1, so each cell
                    // has a 1 in N chance; with N = 1, every cell becomes Survive.
                    if ((randomLife > 0) && (r.Next(randomLife) == 0))
                        cells[X, Y].NextState = CellState.Survive;
                }
        }
        /// <summary>
        /// Commits the step. After this, CurState equals NextState, so a dying state counts as not
        /// alive in the following step.
        /// </summary>
        private void UpdateNext()
        {
            for (int Y = 0; Y < fieldSize.Height; Y++)
                for (int X = 0; X < fieldSize.Width; X++)
                    cells[X, Y].CurState = cells[X, Y].NextState;
        }
        private void CalculateSize()
        {
            // The extra pixel holds the closing grid dots on the right and bottom. For example, a
            // 20 by 12 field with cellSize 10 gives a control of 201 by 121 pixels.
            Size = new Size(fieldSize.Width * cellSize + 1, fieldSize.Height * cellSize + 1);
            Invalidate();
        }

        [DefaultValue(typeof(Color), "Black")]
        [Description("Background color")]
        [Category("Life")]
        public Color ColorBackground
        {
            get { return colorBackground; }
            set
            {
                colorBackground = value;
                // Also sets BackColor so the area behind the cells uses the same colour.
                BackColor = colorBackground;
                Invalidate();
            }
        }
        [Category("Life")]
        [Description("Grid color")]
        [DefaultValue(typeof(Color), "Silver")]
        public Color ColorGrid
        {
            get { return colorGrid; }
            set
            {
                colorGrid = value;
                Invalidate();
            }
        }
        [DefaultValue(typeof(Color), "Gray")]
        [Category("Life")]
        [Description("Loneliness cell color")]
        public Color ColorLoneliness
        {
            get { return colorLoneliness; }
            set
            {
                colorLoneliness = value;
                Invalidate();
            }
        }
        [Description("Overcrowding cell color")]
        [Category("Life")]
        [DefaultValue(typeof(Color), "White")]
        public Color ColorOvercrowding
        {
            get { return colorOvercrowding; }
            set
            {
                colorOvercrowding = value;
                Invalidate();
            }
        }
        [DefaultValue(typeof(Color), "Silver")]
        [Category("Life")]
        [Description("Survive cell color")]
        public Color ColorSurvive
        {
            get { return colorSurvive; }
            set
            {
                colorSurvive = value;
                Invalidate();
            }
        }
        [Description("Closes the Life surface by the cross sides")]
        [DefaultValue(true)]
        [Category("Life")]
        public bool Closed
        {
            // No repaint is requested, since this setting only affects the next neighbour count.
            get { return closed; }
            set { closed = value; }
        }
        [DefaultValue(typeof(Size), defFieldSizeStr)]
        [Description("Size of Life field in cells")]
        [Category("Life")]
        public Size FieldSize
        {
            get { return fieldSize; }
            set
            {
                // Each side is raised to at least 8, so 5 by 20 becomes 8 by 20. This also keeps
                // TotalCellCount at 64 or more.
                if (value.Width < 8) value.Width = 8;
                if (value.Height < 8) value.Height = 8;
                if ((fieldSize.Width != value.Width) || (fieldSize.Height != value.Height))
                {
                    fieldSize = value;
                    // A size change replaces the array, so every cell becomes Dead. The generation
                    // counter is left as it is.
                    cells = new Cell[fieldSize.Width, fieldSize.Height];
                    CalculateSize();
                    OnLifeChange(LifeEvent.Resize);
                }
            }
        }
        [DefaultValue(defCellSize)]
        [Description("Size of Life cell")]
        [Category("Life")]
        public int CellSize
        {
            get { return cellSize; }
            set
            {
                // The value is stored as given and the control is resized to match.
                if (cellSize != value)
                {
                    cellSize = value;
                    CalculateSize();
                    OnLifeChange(LifeEvent.Resize);
                }
            }
        }
        [Description("Random life chance, value can be 0 or more. " +
            "0 means no random life, all other values mean 1/RandomLife chance for each cell.")]
        [DefaultValue(0)]
        [Category("Life")]
        public int RandomLife
        {
            get { return randomLife; }
            set
            {
                // Negative values are stored as 0, which disables random life.
                if (value < 0) value = 0;
                randomLife = value;
            }
        }
        [Description("Cell shape. Standard shape can be square and circle, " +
            "csCustomDraw enables DrawCell event.")]
        [DefaultValue(typeof(CellShape), "Square")]
        [Category("Life")]
        public CellShape CellShape
        {
            get { return cellShape; }
            set 
            { 
                cellShape = value;
                Invalidate(); 
            }
        }
        [DefaultValue(true)]
        [Description("Shows and hides the Life field coordinate grid.")]
        [Category("Life")]
        public bool ShowGrid
        {
            get { return showGrid; }
            set
            {
                showGrid = value;
                Invalidate();
            }
        }
        [Category("Life")]
        [Description("Enables drawing of dying cells.")]
        [DefaultValue(true)]
        public bool ShowDying
        {
            get { return showDying; }
            set
            {
                showDying = value;
                Invalidate();
            }
        }
        [Description("Relative density of random filling of Life field in percents. Can be between 0 and 50.")]
        [Category("Life")]
        [DefaultValue(defFillDensity)]
        public int FillDensity
        {
            get { return fillDensity; }
            set
            {
                // Clamps the value to the range 0 to 50, so 80 is stored as 50.
                if (value < 0) value = 0;
                if (value > defFillDensity) value = defFillDensity;
                fillDensity = value;
            }
        }
        [Browsable(false)]
        public int TotalCellCount
        {
            get { return fieldSize.Width * fieldSize.Height; }
        }
        [Browsable(false)]
        public int SurviveCellCount
        {
            get
            {
                // Counts cells whose NextState is Survive, so cells shown as dying are not
                // counted.
                int Result = 0;
                for (int Y = 0; Y < FieldSize.Height; Y++)
                    for (int X = 0; X < FieldSize.Width; X++)
                        if (cells[X, Y].NextState == CellState.Survive) Result++;
                return Result;
            }
        }
        [Browsable(false)]
        public int Generation
        {
            get { return generation; }
        }
        [Browsable(false)]
        public float SurviveDensity
        {
            // Returns a percentage; 64 living cells on a 16 by 16 field give 100 * 64 / 256 = 25.
            get { return 100f * SurviveCellCount / TotalCellCount; }
        }

        /// <summary>
        /// Event for custom cell drawing.
        /// </summary>
        [Description("Event for custom cell drawing.")]
        [Category("Life")]
        public event DrawCellEventHandler DrawCell
        {
            // Handlers are kept in the private delegate field, which DrawSingleCell invokes in
            // CustomDraw mode.
            add { drawCellEventHandler += value; }
            remove { drawCellEventHandler -= value; }
        }
        /// <summary>
        /// Fires when Life field is changed.
        /// </summary>
        [Description("Fires when Life's field is changed.")]
        [Category("Life")]
        public event LifeChangeEventHandler LifeChange
        {
            // Handlers are kept in the private delegate field, which OnLifeChange invokes.
            add { lifeChangeEventHandler += value; }
            remove { lifeChangeEventHandler -= value; }
        }
    }
}
