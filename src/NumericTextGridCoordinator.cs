/*
 * Runs a modal grid editor for a two-dimensional table of doubles taken from an IVectorProxy.
 * Invoke loads the proxy's dimension ranges, data, value range and unit into a private work table,
 * fills the grid, then shows the dialog. Grid events for editing, row and column changes, copy,
 * paste, insert and delete-all write through the work table and mirror every touched cell back
 * into the grid as formatted text. Values are clamped to the proxy's range on entry, and a real
 * change turns on the grid's EnableCommit. On closing with a result other than Cancel, the work
 * table is written back through proxy.SetData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.DataModels;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    ///<summary>Coordinates the numeric text grid.</summary>
    public class NumericTextGridCoordinator
    {
        ///<summary>Determines limit size of grid data.</summary>
        public const int GridDataLimitSize = 10000;
        
        /// <summary>
        /// The grid is fixed for the lifetime of the coordinator; its events are subscribed in the
        /// constructor, and only RowChange and ColumnChange are detached while Load and Minimize run.
        /// </summary>
        private ITextNumericGrid grid;
        /// <summary>
        /// Source and destination of the data: read by SetGridConstraints and LoadData during Load,
        /// and written by grid_Closing.
        /// </summary>
        private IVectorProxy proxy;
        private INumericProxy currentProxy;
        /// <summary>
        /// Shared scratch value: Adjust, GetQdValue and the converter proxy all overwrite its
        /// Value, so a reference returned from GetQdValue changes at the next such call. After
        /// LoadData it holds what the table's Qualification returns.
        /// </summary>
        private IQualifiedDouble baseValue;
        /// <summary>
        /// Jagged table indexed [column - 1][row - 1]; Length counts columns (dimension 2) and
        /// Depth counts rows (dimension 1). It is null until Load runs.
        /// </summary>
        private QualifiedDoubleTable workTable;
        /// <summary>
        /// Clamp limits used by Adjust; they stay infinite until LoadData reads the proxy's range,
        /// so nothing is clamped before Load.
        /// </summary>
        private double maximum;
        private double minimum;
        /// <summary>
        /// Returned by the unit delegate of both proxies this class builds.
        /// </summary>
        private string unit;
        private IMessenger messenger;
        private IItemizer itemizer;
        private ResourceManager resources;
        
        ///<summary>Constructor.</summary>
        ///<exception cref="System.ArgumentNullException">If <b>grid</b> is null.</exception>
        public NumericTextGridCoordinator(ITextNumericGrid grid)
        {
            // Checked first so a null grid fails before any event is subscribed.
            if (grid == null)
            {
                throw new ArgumentNullException();
            }

            this.grid = grid;
            this.grid.CurrentCellChanging += new CancelEventHandler(grid_CurrentCellChanging);
            this.grid.CurrentCellChanged += new EventHandler(grid_CurrentCellChanged);
            this.grid.RowChange += new GridCollectionChangeEventHandler(grid_RowChange);
            this.grid.ColumnChange += new GridCollectionChangeEventHandler(grid_ColumnChange);
            this.grid.Copy += new EventHandler(grid_Copy);
            this.grid.Paste += new EventHandler(grid_Paste);
            this.grid.Insert += new EventHandler(grid_Insert);
            this.grid.SelectAll += new EventHandler(grid_SelectAll);
            this.grid.DeleteAll += new EventHandler(grid_DeleteAll);
            this.grid.Closing += new CancelEventHandler(grid_Closing);
            // Edits in the current cell's field reach CurrentFieldCoordinator_ValueChanged, which
            // echoes them to the grid and to the selection.
            this.grid.CurrentFieldCoordinator.ValueChanged += new EventHandler(CurrentFieldCoordinator_ValueChanged);
            
            // Defaults keep the object usable before Proxy, Messenger or Itemizer are set; with
            // infinite minimum and maximum, Adjust clamps nothing.
            this.proxy = new VectorProxy();
            this.currentProxy = null;
            this.baseValue = new QualifiedDouble(0.0);
            this.workTable = null;
            this.maximum = Double.PositiveInfinity;
            this.minimum = Double.NegativeInfinity;
            this.unit = string.Empty;
            this.messenger = new MessageDialog();
            this.itemizer = new ItemizerBase();
            this.resources = new ResourceManager(typeof(NumericTextGridCoordinator));
        }
        
        ///<summary>A proxy of the adapted data.</summary>
        public IVectorProxy Proxy
        {
            set
            {
                this.proxy = value;
            }
            get
            {
                return this.proxy;
            }
        }

        ///<summary>The messenger used to notify errors.</summary>
        public IMessenger Messenger
        {
            set
            {
                // A null value is ignored and the previous messenger stays; a non-null one is also
                // handed to the current field's coordinator so field errors use the same channel.
                if (value != null)
                {
                    this.messenger = value;
                    this.grid.CurrentFieldCoordinator.Messenger = value;
                }
            }
            get
            {
                return this.messenger;
            }
        }

        ///<summary>The itemizer used by the current field.</summary>
        public IItemizer Itemizer
        {
            set
            {
                // Null is ignored; a non-null itemizer is also handed on to the current field's
                // coordinator.
                if (value != null)
                {
                    this.itemizer = value;
                    this.grid.CurrentFieldCoordinator.Itemizer = value;
                }
            }
            
            get
            {
                return this.itemizer;
            }
        }

        ///<summary>Starts coordination.</summary>
        public void Invoke()
        {
            // The wait cursor covers Load only and is put back before the modal ShowDialog;
            // finally restores it again if Load throws.
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                Load();
                // Cleared after loading, so only later edits, resizes, removals or Minimize can
                // enable committing.
                grid.EnableCommit = false;
                Cursor.Current = current;
                grid.ShowDialog();
            }
            catch (NlsException e)
            {
                // The NlsException catch comes first so the NlsException overload of Notify is
                // chosen. Any other failure, such as the size check in SetGridConstraints, goes to
                // the Exception overload, and in both cases the dialog is not shown.
                messenger.Notify(e);
            }
            catch (Exception e)
            {
                messenger.Notify(e);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void Load()
        {
            // RowChange and ColumnChange are detached while the grid is sized and filled, so these
            // programmatic changes do not run AddDimension or RemoveDimension against the work
            // table. Delegate removal matches by target and method, so a new delegate removes the
            // one added in the constructor.
            grid.ColumnChange -= new GridCollectionChangeEventHandler(grid_ColumnChange);
            grid.RowChange -= new GridCollectionChangeEventHandler(grid_RowChange);
            try
            {
                // 1. Set grid constraints from the dimension ranges.
                SetGridConstraints();
                
                // 2. Copy proxy data to work table.
                LoadData();
                
                // 3. Copy work table to grid.
                SetGridSize(GetWorkDimension1Size(), GetWorkDimension2Size());
                // Fills every cell: rows 1 to Depth and columns 1 to Length.
                SetGridCells(1, GetWorkDimension1Size(), 1, GetWorkDimension2Size());
                
                // 4. Change the proxy in FieldCoordinator for Current Cell.
                SetGridProxy();
            }
            finally
            {
                // Reattached in finally, so a failed load still leaves both handlers in place.
                grid.RowChange += new GridCollectionChangeEventHandler(grid_RowChange);
                grid.ColumnChange += new GridCollectionChangeEventHandler(grid_ColumnChange);
            }
        }
        
        /// <summary>
        /// Uses the same detach pattern as Load; grid_DeleteAll calls it to shrink the table to the
        /// grid's minimum size.
        /// </summary>
        private void Minimize()
        {
            grid.ColumnChange -= new GridCollectionChangeEventHandler(grid_ColumnChange);
            grid.RowChange -= new GridCollectionChangeEventHandler(grid_RowChange);
            try
            {
                // 1. Reduce useless work area.
                MinimizeData();

                // 2. Copy work table to grid.
                SetGridCells(1, GetWorkDimension1Size(), 1, GetWorkDimension2Size());

                // 3. Notify the current field of the value change.
                UpdateCurrentField();
            }
            finally
            {
                grid.RowChange += new GridCollectionChangeEventHandler(grid_RowChange);
                grid.ColumnChange += new GridCollectionChangeEventHandler(grid_ColumnChange);
            }
        }
        
        #region Methods for grid access
        
        private void SetGridConstraints()
        {
            IQualifiedDoubleRange d1Range = this.proxy.GetDimension1Range();
            // Range limits are doubles rounded to an int; Math.Round rounds halves to even, so 2.5
            // gives 2.
            int dim1Max = (int)Math.Round(d1Range.MaxValue.Value);
            int dim1Min = (int)Math.Round(d1Range.MinValue.Value);
            
            IQualifiedDoubleRange d2Range = this.proxy.GetDimension2Range();
            int dim2Max = (int)Math.Round(d2Range.MaxValue.Value);
            int dim2Min = (int)Math.Round(d2Range.MinValue.Value);

            // Only the product of the maxima is checked: 100 rows by 100 columns gives 10000 and
            // passes, while 101 by 100 gives 10100 and throws before the grid is touched.
            if (NumericTextGridCoordinator.GridDataLimitSize < dim1Max * dim2Max)
            {
                throw new GridDataOutOfSizeException(NumericTextGridCoordinator.GridDataLimitSize);
            }
            
            grid.Constraint.RowMaxValue = dim1Max;
            grid.Constraint.RowMinValue = dim1Min;
            grid.Constraint.ColumnMaxValue = dim2Max;
            grid.Constraint.ColumnMinValue = dim2Min;
        }

        private void LoadData()
        {
            // Edits go straight into the table GetData returns, and the edited table is what
            // grid_Closing hands back.
            this.workTable = this.proxy.GetData();
            this.baseValue = this.workTable.Qualification;
            // These limits drive Adjust for every later write.
            this.maximum = this.proxy.GetRange().MaxValue.Value;
            this.minimum = this.proxy.GetRange().MinValue.Value;
            this.unit = this.proxy.GetUnit();
        }

        private void MinimizeData()
        {
            // Builds a table of RowMinValue rows by ColumnMinValue columns filled with the clamped
            // zero. For a 1 by 1 minimum and a value range of 2 to 10, the result is a single cell
            // holding 2.
            QualifiedDoubleTable converted = new QualifiedDoubleTable(CreateData(grid.Constraint.RowMinValue, grid.Constraint.ColumnMinValue), this.baseValue);

            // Commit is enabled only if shape or content differs, so deleting an already minimal
            // table leaves it off.
            if (!IsEquals(this.workTable, converted))
            {
                EnableGridCommitting();
            }

            this.workTable = converted;
        }

        private double[][] CreateData(int dim1Size, int dim2Size)
        {
            // The outer array is per column, matching the work table's [column][row] layout; each
            // cell gets Adjust(0.0), which is zero clamped into the value range.
            double[][] data = new double[dim2Size][];
            
            for (int dim2 = 0; dim2 < dim2Size; dim2++)
            {
                data[dim2] = new double[dim1Size];
                
                for (int dim1 = 0; dim1 < dim1Size; dim1++)
                {
                    data[dim2][dim1] = Adjust(0.0);
                }
            }

            return data;
        }

        private void SetGridSize(int rowSize, int columnSize)
        {
            grid.EditSize = new DataGridSize(rowSize, columnSize);
        }
        
        private void SetGridCell(int dim1Index, int dim2Index)
        {
            // The value is formatted with the invariant culture and run through a
            // TextBoxNumericField bound to baseValue. The field's Text after ValidateField, not
            // the raw string, is what goes into the grid.
            TextBoxNumericField numericField = GetDoubleConverter();
            numericField.Text = GetValue(dim1Index, dim2Index).ToString(CultureInfo.InvariantCulture);
            numericField.Coordinator.ValidateField();
            grid.SetCell(dim1Index, dim2Index, numericField.Text);
        }

        private void SetGridCells(int dim1Start, int dim1End, int dim2Start, int dim2End)
        {
            // One converter field is reused for the whole range.
            TextBoxNumericField numericField = GetDoubleConverter();
            
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The parameterless ToString below formats with the thread's culture, so the
                // culture is switched to invariant for the loop and restored in finally even if
                // validation throws.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                
                // Ranges are inclusive and 1-based; an end before its start gives an empty loop,
                // which SetDatas relies on when the paste rectangle touches an edge of the table.
                for (int i = dim2Start; i <= dim2End; i++)
                {
                    for (int j = dim1Start; j <= dim1End; j++)
                    {
                        numericField.Text = GetValue(j, i).ToString();
                        numericField.Coordinator.ValidateField();
                        grid.SetCell(j, i, numericField.Text);
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }
        
        private double[][] GetDatas(int dim1Start, int dim1End, int dim2Start, int dim2End)
        {
            // Abs plus one gives the inclusive count. For rows 2 to 4 and columns 1 to 2, the
            // result is 2 column arrays of 3 values each.
            int dim2Size = Math.Abs(dim2Start - dim2End) + 1;
            int dim1Size = Math.Abs(dim1Start - dim1End) + 1;
            double[][] data = new double[dim2Size][];

            for (int dim2 = dim2Start, index2 = 0; dim2 <= dim2End; dim2++, index2++)
            {
                data[index2] = new double[dim1Size];
                
                for (int dim1 = dim1Start, index1 = 0; dim1 <= dim1End; dim1++, index1++)
                {
                    data[index2][index1] = GetValue(dim1, dim2);
                }
            }

            return data;
        }

        private void SetDatas(double[][] source)
        {
            // Pastes at the current cell. X is the column and Y the row, Width is the number of
            // column arrays and Height the length of the first one, so an empty array fails at
            // source[0].
            SetDatas(source, new Rectangle(new Point(grid.CurrentCell.ColumnNumber, grid.CurrentCell.RowNumber), new Size(source.Length, source[0].Length)));
        }

        private void SetDatas(double[][] source, Rectangle dstRect)
        {
            // End row and end column are the larger of the paste's far edge and the current table
            // size, so the table only grows.
            int dim1End = Math.Max(dstRect.Y + dstRect.Height - 1, GetWorkDimension1Size());
            int dim2End = Math.Max(dstRect.X + dstRect.Width - 1, GetWorkDimension2Size());
            
            // Growth beyond the grid's maxima throws PasteDataOutOfRangeException before anything
            // changes.
            if (dim1End > grid.Constraint.RowMaxValue || dim2End > grid.Constraint.ColumnMaxValue)
            {
                throw new PasteDataOutOfRangeException(
                    dstRect.Location,
                    dstRect.Size,
                    new Size(this.grid.Constraint.ColumnMaxValue, this.grid.Constraint.RowMaxValue));
            }
            
            // Rows grow first, and the new rows are filled only outside the paste's column span
            // because the final SetDatas fills the span. For a 3-row, 2-column table and a 2 by 2
            // paste at row 3, column 2: rows grow to 4 and row 4, column 1 is filled; the column
            // step adds column 3 for rows 1 and 2 only; the paste then writes rows 3 to 4, columns
            // 2 to 3.
            if (GetWorkDimension1Size() < dim1End)
            {
                int dim1Size = GetWorkDimension1Size();
                SetGridSize(dim1End, grid.EditSize.Column);
                Resize(dim1End, GetWorkDimension2Size());
                SetGridCells(dim1Size + 1, dim1End, 1, dstRect.X - 1);
                SetGridCells(dim1Size + 1, dim1End, dstRect.X + dstRect.Width, GetWorkDimension2Size());
            }
            
            if (GetWorkDimension2Size() < dim2End)
            {
                int dim2Size = GetWorkDimension2Size();
                SetGridSize(grid.EditSize.Row, dim2End);
                Resize(GetWorkDimension1Size(), dim2End);
                SetGridCells(1, dstRect.Y - 1, dim2Size + 1, dim2End);
                SetGridCells(dstRect.Y + dstRect.Height, GetWorkDimension1Size(), dim2Size + 1, dim2End);
            }

            // Writes the source into the rectangle, then has the current field re-read its cell.
            SetDatas(source, dstRect.Y, dstRect.Y + dstRect.Height - 1, dstRect.X, dstRect.X + dstRect.Width - 1);
            UpdateCurrentField();
        }
        
        private void SetData(double value, int dim1Index, int dim2Index)
        {
            TextBoxNumericField numericField = GetDoubleConverter();
            SetValue(dim1Index, dim2Index, value);
            numericField.Text = value.ToString(CultureInfo.InvariantCulture);
            numericField.Coordinator.ValidateField();
            grid.SetCell(dim1Index, dim2Index, numericField.Text);
        }
        
        /// <summary>
        /// Fills an inclusive rectangle with one value. Each cell is clamped by SetValue, and the
        /// grid text is formatted from the stored value.
        /// </summary>
        private void SetDatas(double value, int dim1Start, int dim1End, int dim2Start, int dim2End)
        {
            TextBoxNumericField numericField = GetDoubleConverter();
            
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                
                for (int i = dim2Start; i <= dim2End; i++)
                {
                    for (int j = dim1Start; j <= dim1End; j++)
                    {
                        SetValue(j, i, value);
                        numericField.Text = GetValue(j, i).ToString();
                        numericField.Coordinator.ValidateField();
                        grid.SetCell(j, i, numericField.Text);
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }
        
        /// <summary>
        /// Copies data[column offset][row offset] into the inclusive rectangle; data must have at
        /// least dim2End - dim2Start + 1 arrays of dim1End - dim1Start + 1 values each.
        /// </summary>
        private void SetDatas(double[][] data, int dim1Start, int dim1End, int dim2Start, int dim2End)
        {
            TextBoxNumericField numericField = GetDoubleConverter();

            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                for (int dim2 = dim2Start, index2 = 0; dim2 <= dim2End; dim2++, index2++)
                {
                    for (int dim1 = dim1Start, index1 = 0; dim1 <= dim1End; dim1++, index1++)
                    {
                        SetValue(dim1, dim2, data[index2][index1]);
                        numericField.Text = GetValue(dim1, dim2).ToString();
                        numericField.Coordinator.ValidateField();
                        grid.SetCell(dim1, dim2, numericField.Text);
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }

        /// <summary>
        /// Binds the current-cell field to a proxy that reads and writes whichever cell is current
        /// at the time of each call.
        /// </summary>
        private void SetGridProxy()
        {
            grid.CurrentFieldCoordinator.Proxy = GetCurrentProxy();
        }

        /// <summary>
        /// Only ever turns committing on; Invoke is what clears it.
        /// </summary>
        private void EnableGridCommitting()
        {
            if (!grid.EnableCommit)
            {
                grid.EnableCommit = true;
            }
        }

        private string Convert(Rectangle selection)
        {
            // Selection Y and X are passed as start indices and Height and Width as end indices of
            // GetDatas, and the block is formatted as tab-separated text.
            return TsvConverter.ToString(GetDatas(selection.Y, selection.Height, selection.X, selection.Width));
        }

        private void Convert(string source)
        {
            double[][] data = null;
            
            // CSV is tried first, then TSV; only when both throw is the text pasted into the
            // focused field as a single value.
            try
            {
                data = CsvConverter.ToDoubleArray(source);
            }
            catch
            {
                try
                {
                    data = TsvConverter.ToDoubleArray(source);
                }
                catch
                {
                    // Without a focused field there is nowhere for free text to go, so the paste
                    // is rejected.
                    if (!grid.CurrentFieldCoordinator.FieldFocused)
                    {
                        throw new InvalidFormatOfPasteDataException();
                    }

                    IMessenger messenger = grid.CurrentFieldCoordinator.Messenger;
                    string currentText = grid.CurrentField.Text;
                    try
                    {
                        // RethrowMessenger makes the field's error reports throw, so an invalid
                        // value lands in the catch below instead of a dialog; finally restores the
                        // previous messenger.
                        grid.CurrentFieldCoordinator.Messenger = new RethrowMessenger();
                        grid.CurrentField.Paste();
                        grid.CurrentFieldCoordinator.ValidateField();
                        // Row and column are passed as dimension 1 and dimension 2, matching the
                        // table's indexing, and the return skips the block paste.
                        SetGridCell(grid.CurrentCell.RowNumber, grid.CurrentCell.ColumnNumber);
                        UpdateCurrentField();
                        return;
                    }
                    catch
                    {
                        // The field's text is put back before the error is raised, so a rejected
                        // paste leaves the field unchanged.
                        grid.CurrentField.Text = currentText;
                        throw new InvalidFormatOfPasteDataException();
                    }
                    finally
                    {
                        grid.CurrentFieldCoordinator.Messenger = messenger;
                    }
                }
            }

            SetDatas(data);
        }

        /// <summary>
        /// Casts the field's proxy to INumericProxyManip and asks it to signal a value change so
        /// the field redisplays; a proxy without that interface throws InvalidCastException.
        /// </summary>
        private void UpdateCurrentField()
        {
            ((INumericProxyManip)grid.CurrentFieldCoordinator.Proxy).AssertValueChange();
        }

        #endregion

        #region Methods for grid
        
        private TextBoxNumericField GetDoubleConverter()
        {
            // Creates a new field on each call, bound to baseValue through GetDefineProxy, so that
            // a number can be turned into the text the field would show.
            return new TextBoxNumericField() { Coordinator = { Proxy = GetDefineProxy() } };
        }

        private INumericProxy GetDefineProxy()
        {
            return new NumericProxy(new NumericProxy.SetValueMethod(SetDefineValue), new NumericProxy.GetValueMethod(GetDefineValue),
                null, null, null, new NumericProxy.GettingUnitMethod(GetUnit));
        }

        /// <summary>
        /// Writes only the Value of the shared baseValue and leaves its other qualifications.
        /// </summary>
        private void SetDefineValue(IQualifiedDouble value)
        {
            this.baseValue.Value = value.Value;
        }

        private IQualifiedDouble GetDefineValue()
        {
            return this.baseValue;
        }

        private INumericProxy GetCurrentProxy()
        {
            if (this.currentProxy != null)
            {
                return this.currentProxy;
            }
            
            // Set and get go through the cell that is current at call time, not the one that was
            // current when the proxy was made.
            return new NumericProxy(new NumericProxy.SetValueMethod(SetValue), new NumericProxy.GetValueMethod(GetValue),
                null, null, null, new NumericProxy.GettingUnitMethod(GetUnit));
        }

        private void SetValue(IQualifiedDouble value)
        {
            // Row number is dimension 1 and column number is dimension 2.
            SetQdValue(grid.CurrentCell.RowNumber, grid.CurrentCell.ColumnNumber, value);
        }

        private IQualifiedDouble GetValue()
        {
            return GetQdValue(grid.CurrentCell.RowNumber, grid.CurrentCell.ColumnNumber);
        }

        private string GetUnit()
        {
            return this.unit;
        }

        private void SetQdValue(int dim1Index, int dim2Index, IQualifiedDouble value)
        {
            SetValue(dim1Index, dim2Index, value.Value);
        }

        private void SetValue(int dim1Index, int dim2Index, double value)
        {
            double adjustedValue = Adjust(value);

            // Commit is enabled only when the clamped value differs from the stored one, so
            // re-entering the same number leaves it off. The comparison uses !=, so a stored NaN
            // always counts as a change.
            if (this.workTable[dim2Index - 1][dim1Index - 1] != adjustedValue)
            {
                EnableGridCommitting();
            }
            // Indices are 1-based: the cell at row 1, column 1 is workTable[0][0].
            this.workTable[dim2Index - 1][dim1Index - 1] = adjustedValue;
        }

        private IQualifiedDouble GetQdValue(int dim1Index, int dim2Index)
        {
            // Returns the shared baseValue, so the result is overwritten by the next GetQdValue or
            // Adjust.
            this.baseValue.Value = GetValue(dim1Index, dim2Index);
            return this.baseValue;
        }

        private double GetValue(int dim1Index, int dim2Index)
        {
            return this.workTable[dim2Index - 1][dim1Index - 1];
        }

        private double Adjust(double value)
        {
            double result = value;
            
            // Clamps into [minimum, maximum]. With a range of -5 to 10, 12 gives 10, -7 gives -5
            // and 3 stays 3. NaN fails both tests and passes through.
            if (this.maximum < result)
            {
                result = this.maximum;
            }
            else if (this.minimum > result) 
            {
                result = this.minimum;
            }
            
            // The clamped value is stored in baseValue and read back, so the result is what
            // baseValue keeps, and baseValue is overwritten as a side effect.
            this.baseValue.Value = result;
            return this.baseValue.Value;
        }

        private int GetWorkDimension1Size()
        {
            // Depth is the row count (dimension 1) and Length the column count (dimension 2).
            return this.workTable.Depth;
        }

        private int GetWorkDimension2Size()
        {
            return this.workTable.Length;
        }

        private void AddDimension1()
        {
            // Appends one row at the end and fills only that row's cells in the grid.
            Resize(GetWorkDimension1Size() + 1, GetWorkDimension2Size());
            SetGridCells(GetWorkDimension1Size(), GetWorkDimension1Size(), 1, GetWorkDimension2Size());
        }

        private void AddDimension2()
        {
            Resize(GetWorkDimension1Size(), GetWorkDimension2Size() + 1);
            SetGridCells(1, GetWorkDimension1Size(), GetWorkDimension2Size(), GetWorkDimension2Size());
        }
        
        private void Resize(int dim1Max, int dim2Max)
        {
            // Any change of shape enables committing, including when rows or columns are dropped.
            if (this.workTable.Depth != dim1Max || this.workTable.Length != dim2Max)
            {
                EnableGridCommitting();
            }
            
            // Padding is the clamped zero. The two-argument Resize is used when that is 0 and the
            // three-argument one otherwise, so with a range of 2 to 10 new cells hold 2. Arguments
            // go to the table as columns, then rows.
            double padValue = Adjust(0.0);
            if (padValue == 0)
            {
                this.workTable.Resize(dim2Max, dim1Max);
            }
            else
            {
                this.workTable.Resize(dim2Max, dim1Max, padValue);
            }
        }

        private void RemoveDimension1(int index)
        {
            // Removes one row at the index from the event and always enables committing.
            this.workTable.RemoveRangeDepthwise(index, 1);
            EnableGridCommitting();
        }

        private void RemoveDimension2(int index)
        {
            this.workTable.RemoveRangeLengthwise(index, 1);
            EnableGridCommitting();
        }
        #endregion

        #region EventHanders
        
        private bool ConfirmCancel()
        {
            // Returns true when the user picks Cancel on the OK/Cancel box, which grid_Closing
            // uses to keep the dialog open; OK lets the discard go ahead.
            return MessageBox.Show(
                this.resources.GetString("EditOfVectorDataCancellationConfirmation.NlsMessage"),
                this.resources.GetString("EditOfVectorDataCancellationInstruction.NlsMessage"),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Cancel;
        }
        
        private void grid_CurrentCellChanging(object sender, CancelEventArgs args)
        {
            try
            {
                // If validating the field being left throws, the move is cancelled, so the cursor
                // stays on the invalid cell.
                this.grid.CurrentFieldCoordinator.ValidateField();
            }
            catch (NlsException)
            {
                args.Cancel = true;
            }
            catch (Exception)
            {
                args.Cancel = true;
            }
        }

        private void grid_CurrentCellChanged(object sender, EventArgs args)
        {
            // The field re-reads through its proxy, which follows the new current cell.
            UpdateCurrentField();
        }

        private void grid_RowChange(object sender, GridCollectionChangeEventArgs args)
        {
            // Only Add and Remove are handled; any other action is ignored.
            if (args.Action == CollectionChangeAction.Add)
            {
                AddDimension1();
                return;
            }
            
            if (args.Action == CollectionChangeAction.Remove)
            {
                RemoveDimension1(args.ChangeItemIndex);
                return;
            }
        }

        private void grid_ColumnChange(object sender, GridCollectionChangeEventArgs args)
        {
            if (args.Action == CollectionChangeAction.Add)
            {
                AddDimension2();
                return;
            }
            
            if (args.Action == CollectionChangeAction.Remove)
            {
                RemoveDimension2(args.ChangeItemIndex);
                return;
            }
        }

        private void CurrentFieldCoordinator_ValueChanged(object sender, EventArgs args)
        {
            // First mirrors the edited cell. Then, when a selection exists, it copies the current
            // cell's value into every selected cell, using Y and X as start indices and Height and
            // Width as end indices.
            SetGridCell(grid.CurrentCell.RowNumber, grid.CurrentCell.ColumnNumber);

            Rectangle selection = grid.Selection;
            if (!selection.IsEmpty)
            {
                SetDatas(GetCurrentProxy().GetValue().Value, selection.Y, selection.Height, selection.X, selection.Width);
            }
        }
        
        private void grid_Copy(object sender, EventArgs args)
        {
            // While the field has focus, copying acts on the field's own text instead of grid
            // cells.
            if (grid.CurrentFieldCoordinator.FieldFocused)
            {
                grid.CurrentField.Copy();
                return;
            }
            
            Rectangle selection = grid.Selection;
            if (!selection.IsEmpty)
            {
                // The true argument asks the clipboard to keep the data after the application
                // exits.
                Clipboard.SetDataObject(Convert(selection), true);
            }
        }

        private void grid_Paste(object sender, EventArgs args)
        {
            // The current cell is saved because the paste may move it; finally restores it whether
            // or not conversion succeeded.
            DataGridCell cell = grid.CurrentCell;
            
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(DataFormats.Text))
            {
                string text = data.GetData(DataFormats.Text) as string;

                try
                {
                    Convert(text);
                }
                catch (NlsException e)
                {
                    // Only NlsException is reported here; any other exception leaves this handler.
                    this.messenger.Notify(e);
                }
                finally
                {
                    grid.CurrentCell = cell;
                }
                return;
            }
        }

        private void grid_Insert(object sender, EventArgs args)
        {
            // Takes every row from the current row down, shifts them one row lower, then fills the
            // current row with clamped zeros. The row is read before resizing, which may move the
            // grid's current cell.
            DataGridCell cell = grid.CurrentCell;
            double[][] work = GetDatas(cell.RowNumber, grid.EditSize.Row, 1, grid.EditSize.Column);

            SetGridSize(grid.EditSize.Row + 1, grid.EditSize.Column);
            // After SetGridSize, EditSize.Row is one larger, so the height equals the number of
            // rows taken. With 5 rows and row 2 current, rows 2 to 5 are read and written back to
            // rows 3 to 6.
            SetDatas(work, new Rectangle(1, cell.RowNumber + 1, grid.EditSize.Column, grid.EditSize.Row - cell.RowNumber));
            // Row cell.RowNumber gets one clamped zero per column.
            SetDatas(CreateData(1, grid.EditSize.Column), new Rectangle(1, cell.RowNumber, grid.EditSize.Column, 1));
        }
        
        private void grid_SelectAll(object sender, EventArgs args)
        {
            grid.Select();
        }

        private void grid_DeleteAll(object sender, EventArgs args)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                Minimize();
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void grid_Closing(object sender, CancelEventArgs args)
        {
            // With no pending changes Cancel closes freely; with pending changes the user is
            // asked, and the dialog stays open if they cancel.
            if (grid.DialogResult == DialogResult.Cancel)
            {
                if (grid.EnableCommit)
                {
                    args.Cancel = ConfirmCancel();
                }
                return;
            }

            try
            {
                // Any other result commits the work table to the proxy. An NlsException keeps the
                // dialog open and is reported, while other exceptions are not caught here.
                proxy.SetData(workTable);
            }
            catch (NlsException e)
            {
                args.Cancel = true;
                messenger.Notify(e);
            }
        }
        #endregion
        
        #region Other methods

        private static bool IsEquals(QualifiedDoubleTable lhs, QualifiedDoubleTable rhs)
        {
            // Shapes must match first; then each column array is compared.
            if (lhs.Depth != rhs.Depth || lhs.Length != rhs.Length)
            {
                return false;
            }
            
            for (int i = 0; i < lhs.Length; i++)
            {
                if (!IsEquals(lhs[i], rhs[i]))
                {
                    return false;
                }
            }
            
            return true;
        }
        
        private static bool IsEquals(double[] lhs, double[] rhs)
        {
            if (lhs.Length != rhs.Length)
            {
                return false;
            }
            
            for (int i = 0; i < lhs.Length; i++)
            {
                // Double.Equals treats NaN as equal to NaN, unlike ==.
                if (!lhs[i].Equals(rhs[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Used only during the fallback paste in Convert: exception reports are rethrown so the
        /// caller can catch them, while plain and NLS messages are dropped.
        /// </summary>
        private class RethrowMessenger : IMessenger
        {
            void IMessenger.Notify(string message)
            {
            }

            void IMessenger.Notify(string message, string caption)
            {
            }

            void IMessenger.Notify(Exception exception)
            {
                throw exception;
            }

            void IMessenger.Notify(SystemException exception)
            {
                throw exception;
            }

            void IMessenger.Notify(ApplicationException exception)
            {
                throw exception;
            }

            void IMessenger.Notify(NlsMessage message)
            {
            }

            void IMessenger.Notify(NlsException exception)
            {
                throw exception;
            }
        }
        #endregion
    }
}
