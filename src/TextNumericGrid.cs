using System;
using System.Windows.Forms;
using System.ComponentModel;

using System.Data;

using System.Drawing;

using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.ManualModels;

 namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// This class displays IT-M Editor dialog.
    /// </summary>
    public class TextNumericGrid : AutoForm, ITextNumericGrid, ITextGrid
	{
		/// <summary>
		/// Text drawn in the header of the extra row or column whose selection adds a new line;
		/// other headers show their one-based number.
		/// </summary>
		private const string lineCreatorSymbol = "*";

		/// <summary>
        /// Property for IT-M Editor display data.
		/// </summary>
        public class GridConstraint : IGridConstraint
        {
            /// <summary>
            /// Row limits. Both limits start at 1.
            /// </summary>
            private Dimension dimension1;
            /// <summary>
            /// Column limits. Both limits start at 1.
            /// </summary>
            private Dimension dimension2;

            /// <summary>
            /// This is a constructor.
            /// </summary>
            public GridConstraint()
            {
                dimension1 = new Dimension();
                dimension2 = new Dimension();
            }

            /// <summary>
            /// In IT-M Editor display in (Row x Column) Minimum number of Row of data.
            /// </summary>
            public int RowMinValue
            {
                get { return dimension1.Min; }
                set { dimension1.Min = value; }
            }
            /// <summary>
            /// In IT-M Editor display in (Row x Column) Maximum number of Row of data.
            /// </summary>
            public int RowMaxValue
            {
                get { return dimension1.Max; }
                set { dimension1.Max = value; }
            }
            /// <summary>
            /// In IT-M Editor display in (Row x Column) Minimum number of Column of data.
            /// </summary>
            public int ColumnMinValue
            {
                get { return dimension2.Min; }
                set { dimension2.Min = value; }
            }
            /// <summary>
            /// In IT-M Editor display in (Row x Column) Maximum number of Column of data.
            /// </summary>
            public int ColumnMaxValue
            {
                get { return dimension2.Max; }
                set { dimension2.Max = value; }
            }
        }

		#region Supplement member class definition of NumericTextGrid

		/// <summary>
		/// Size Utility class.
		/// </summary>
		public class Dimension
        {
			/// <summary>
			/// The setters keep 1 &lt;= min &lt;= max at all times.
			/// </summary>
			private int min;
			private int max;

			/// <summary>This is a constructor.</summary>
			public Dimension()
            {
                min = 1;
                max = 1;
            }

			/// <summary>
			/// Lower limit.
			/// </summary>
			public int Min
			{
				get
				{
					return min;
				}
				set
				{
					SetMin( value );
				}
			}
			/// <summary>
			/// Upper limit.
			/// </summary>
			public int Max
			{
				get
				{
					return max;
				}
				set
				{
					SetMax( value );
				}
			}
			/// <summary>
			/// A Proerty that returns true when the upper and lower limits are the same and constant.
			/// </summary>
			public bool Fixative
			{
				get
				{
					return min == max;
				}
			}


			/// <summary>
			/// Min cannot go above Max. With Max = 3, setting Min = 5 leaves Min at 3, so callers
			/// raising both limits must set Max first.
			/// </summary>
			private void SetMin( int value )
            {
                min = Clip( value );
                AdjustConsistency();
            }
            /// <summary>
            /// Lowering Max below Min pulls Min down with it. With Min = 4, setting Max = 2 gives
            /// Min = Max = 2.
            /// </summary>
            private void SetMax( int value )
            {
                max = Clip( value );
                AdjustConsistency();
            }
            private void AdjustConsistency()
            {
                if ( max < min )
                {
                    min = max;
                }
            }
            /// <summary>
            /// Zero and negative values become 1, so every limit is at least one.
            /// </summary>
            private int Clip( int value )
            {
                if ( value >= 1 )
                {
                    return value;
                }
                else
                {
                    return 1;
                }
            }
        }


        /// <summary>
        /// Maps a hit-test result to a grid cell.
        /// </summary>
        private delegate DataGridCell ChangeCurrentCellMethod( System.Windows.Forms.DataGrid.HitTestInfo info );

		#endregion


		#region Member Variable

		#region Member Varible of Utility
		 
		/// <summary>
		/// Holds the editable cells plus at most one creator row and one creator column, which are
		/// always last.
		/// </summary>
		private System.Data.DataTable table;
		private DataGridTableStyle tableStyle;
		/// <summary>
		/// Built on first use by GetDataView and kept from then on.
		/// </summary>
		private DataView dataView;

		/// <summary>
		/// Name list of record column. Check unique column name
		/// when adding/removing record column of DataTable.
		/// </summary>
		private System.Collections.Hashtable uniqueColumnNames;

		#endregion


		#region Member Varible of Current Editing State

		/// <summary>
		/// Zero-based cell that was last current. The ITextGrid members convert it to and from
		/// one-based indexes.
		/// </summary>
		private DataGridCell currentCell;

		/// <summary>
		/// Record column of DataTable for adding record column. 
		/// About the record column of DataTable what displays column 
		/// for adding record column on IT-M Editor, in present condition it is inexistence.
		/// </summary>
		private System.Data.DataColumn creatorColumn;
		
		/// <summary>
		/// Record row of DataTable for adding record row.
		/// About the record row of DataTable what displays row 
		/// for adding record row on IT-M Editor, in present condition it is inexistence.
		/// </summary>
		private System.Data.DataRow creatorRow;

		/// <summary>
		/// Property data of IT-M Editor display grid.
		/// </summary>
		private GridConstraint constraint;

		/// <summary>
		/// Height of Column header.
		/// </summary>
		private int columnHeaderHeight;

		/// <summary>
		/// In column header, a flag that it selects with the drag.
		/// </summary>
		private bool columnSelectioning;

		/// <summary>
		/// In column header, select base point by the drag.
		/// </summary>
		private int columnSelectionPivot;

		#endregion


		#region Member Varible of Editing Support

		/// <summary>
		/// Text box for data input on IT-M Editor.
        /// </summary>
        private ManualValidationalTextBoxNumericField currentField;

		/// <summary>
		/// Coordinator for maintaining between code and current field.
		/// </summary>
        private NumericTextGridCoordinator coordinator;

		#endregion

		#endregion

        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel gridPanel;
		private Agilent.BELDEREX.GuiModels.DataGrid dataGrid;
		private System.Windows.Forms.Panel controlPanel;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem contextMenuCopy;
		private System.Windows.Forms.MenuItem contextMenuPaste;
		private System.Windows.Forms.MenuItem contextMenuInsert;
		private System.Windows.Forms.MenuItem contextMenuDelete;
		private System.Windows.Forms.MenuItem contextMenuSplit;
		private System.Windows.Forms.MenuItem contextMenuSelectAll;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem mainMenuFile;
		private System.Windows.Forms.MenuItem mainMenuExit;
		private System.Windows.Forms.MenuItem mainMenuEdit;
		private System.Windows.Forms.MenuItem mainMenuCopy;
		private System.Windows.Forms.MenuItem mainMenuPaste;
		private System.Windows.Forms.MenuItem mainMenuDelete;
		private System.Windows.Forms.MenuItem mainMenuSplit;
		private System.Windows.Forms.MenuItem mainMenuSelectAll;


		#region Constructor

		/// <summary>
		/// This is a constructor.
		/// </summary>
        public TextNumericGrid()
        {
            InitializeComponent();

			
			#region Event Register

			this.Load += new System.EventHandler( TextNumericGrid_Load );
			this.VisibleChanged += new System.EventHandler( TextNumericGrid_VisibleChanged );

			dataGrid.CurrentCellChanging += new CancelEventHandler( dataGrid_CurrentCellChanging );
			dataGrid.CurrentCellChanged += new EventHandler( dataGrid_CurrentCellChanged );
			dataGrid.Validating += new CancelEventHandler( dataGrid_Validating );
			dataGrid.SelectAll += new EventHandler( dataGrid_SelectAll );
			dataGrid.Copy += new EventHandler( dataGrid_Copy );
			dataGrid.Paste += new EventHandler( dataGrid_Paste );
			dataGrid.MouseDowning += new System.ComponentModel.CancelEventHandler( dataGrid_MouseDowning );
			dataGrid.MouseDown += new MouseEventHandler( dataGrid_MouseDown );
			dataGrid.MouseMove += new MouseEventHandler( dataGrid_MouseMove );
			dataGrid.MouseUp += new MouseEventHandler( dataGrid_MouseUp );
			dataGrid.KeyDown += new KeyEventHandler( dataGrid_KeyDown );
			dataGrid.Scroll += new EventHandler( dataGrid_Scroll );
			dataGrid.SizeChanged += new EventHandler( dataGrid_SizeChanged );
			dataGrid.Paint += new PaintEventHandler( dataGrid_Paint );
			dataGrid.Invalidated += new InvalidateEventHandler( dataGrid_Invalidated );

			#endregion


			table = new System.Data.DataTable( "table" );
			//Prohibit local record addition/deletion from IT-M Editor display.
			//If record addition/deletion is necessary, set data from the outside of this class.
			table.DefaultView.AllowNew = false;
			table.DefaultView.AllowDelete = false;

			tableStyle = new DataGridTableStyle();
			tableStyle.AllowSorting = false;
			tableStyle.MappingName = table.TableName;

			dataView = null;

			uniqueColumnNames = new System.Collections.Hashtable();

			creatorColumn = null;
			creatorRow = null;

			constraint = new GridConstraint();

			columnHeaderHeight = -1;
			columnSelectioning = false;
			columnSelectionPivot = 0;

			currentField = new ManualValidationalTextBoxNumericField();
			currentField.Parent = dataGrid;
			currentField.ToggledNumericKeyPadButton = true;
			// Pastes typed into the text box are sent to the Paste event instead of being handled
			// by the box.
			currentField.PasteProcess = new TextBoxNumericField.PasteMethod( PasteCurrentField );
			
			coordinator = new NumericTextGridCoordinator( this );
			
			// A static empty handler is attached to each private event so it can be raised without
			// a null check, even when the caller has attached no handler.
			onCurrentCellChanging += new CancelEventHandler( Fallback );
			onCurrentCellChanged += new EventHandler( Fallback );
			onRowChange += new GridCollectionChangeEventHandler( Fallback );
			onColumnChange += new GridCollectionChangeEventHandler( Fallback );
			onCopy += new EventHandler( Fallback );
			onPaste += new EventHandler( Fallback );
			onInsert += new EventHandler( Fallback );
			onSelectAll += new EventHandler( Fallback );
			onDeleteAll += new EventHandler( Fallback );

			// The table style is added after the data source is set; its MappingName matches the
			// table name.
			dataGrid.DataSource = table;
			dataGrid.TableStyles.Add( tableStyle );
        }

		#endregion


		#region Event Definition

		private event CancelEventHandler onCurrentCellChanging;
		private event EventHandler onCurrentCellChanged;
		private event GridCollectionChangeEventHandler onRowChange;
		private event GridCollectionChangeEventHandler onColumnChange;
		private event EventHandler onCopy;
		private event EventHandler onPaste;
		private event EventHandler onInsert;
		private event EventHandler onSelectAll;
		private event EventHandler onDeleteAll;

		#endregion


		#region Implement Interface

		#region ITextGrid Member

		/// <summary>
		/// IT-M Editor current cell changing event.
		/// </summary>
		public event CancelEventHandler CurrentCellChanging
		{
			add
			{
				this.onCurrentCellChanging += value;
			}
			remove
			{
				this.onCurrentCellChanging -= value;
			}
		}
		public event EventHandler CurrentCellChanged
		{
			add
			{
				this.onCurrentCellChanged += value;
			}
			remove
			{
				this.onCurrentCellChanged -= value;
			}
		}
		/// <summary>
		/// IT-M Editor row change event.
		/// </summary>
		public event GridCollectionChangeEventHandler RowChange
		{
			add
			{
				this.onRowChange += value;
			}
			remove
			{
				this.onRowChange -= value;
			}
		}
		/// <summary>
		/// IT-M Editor column change event.
		/// </summary>
		public event GridCollectionChangeEventHandler ColumnChange
		{
			add
			{
				this.onColumnChange += value;
			}
			remove
			{
				this.onColumnChange -= value;
			}
		}
		/// <summary>
		/// IT-M Editor copy event.
		/// </summary>
		public event EventHandler Copy
		{
			add
			{
				this.onCopy += value;
			}
			remove
			{
				this.onCopy -= value;
			}
		}
		/// <summary>
		/// IT-M Editor paste event.
		/// </summary>
		public event EventHandler Paste
		{
			add
			{
				this.onPaste += value;
			}
			remove
			{
				this.onPaste -= value;
			}
		}
		/// <summary>
		/// IT-M Editor insert event.
		/// </summary>
		public event EventHandler Insert
		{
			add
			{
				this.onInsert += value;
			}
			remove
			{
				this.onInsert -= value;
			}
		}
		/// <summary>
		/// IT-M Editor select all event.
		/// </summary>
		public event EventHandler SelectAll
		{
			add
			{
				this.onSelectAll += value;
			}
			remove
			{
				this.onSelectAll -= value;
			}
		}
		/// <summary>
		/// IT-M Editor delete all event.
		/// </summary>
		public event EventHandler DeleteAll
		{
			add
			{
				this.onDeleteAll += value;
			}
			remove
			{
				this.onDeleteAll -= value;
			}
		}

		#endregion


        #region ITextGrid Member

		DataGridCell ITextGrid.CurrentCell
		{
			// Zero-based internal indexes are exposed as one-based, so cell (0,0) reads as (1,1).
			get
			{
				// Starting one start always, select cell make the index one to start.
				return new DataGridCell( currentCell.RowNumber + 1, currentCell.ColumnNumber + 1 );
			}
			set
			{
				// Starting one start always, select cell make the index one to start by the index number to start zero.
				SetCurrentCell( value.RowNumber - 1, value.ColumnNumber - 1 );
			}
		}

		DataGridSize ITextGrid.EditSize
		{
			get
			{
				// The counts leave out the creator row and column.
				return new DataGridSize( CountEditableRow(), CountEditableColumn() );
			}
			set
			{
				SetEditSize( value );
			}
		}

        IGridConstraint ITextGrid.Constraint
        {
            get { return constraint; }
        }

        /// <summary>
        /// Select range get of selected by IT-M Editor.
        /// </summary>
		System.Drawing.Rectangle ITextGrid.Selection
		{
			get
			{
				return GetSelection();
			}
		}
		/// <summary>
		/// Get/Set Ok button of TI-M Editor possession or not.
		/// </summary>
        bool ITextGrid.EnableCommit
        {
            get { return this.button_Ok.Enabled; }
            set { this.button_Ok.Enabled = value; }
        }

		/// <summary>
		/// Set String on Current Cell.
		/// </summary>
		/// <param name="value">Numeric string</param>
        void ITextGrid.SetCell( string value )
        {
			SetCell( value );
        }
		/// <summary>
		/// Set value on Specified Cell.
		/// </summary>
		/// <param name="rowIndex">Specify row</param>
		/// <param name="columnIndex">Specify column</param>
		/// <param name="value">Numeric string</param>
        void ITextGrid.SetCell( int rowIndex, int columnIndex, string value )
        {
            // The indexes are one-based; internal cell (0,0) is given as (1,1).
            SetCell( rowIndex - 1, columnIndex - 1, value );
        }

		///<summary>
		///Select all.
		///</summary>
        void ITextGrid.Select()
        {
            SelectAllRows();
        }

        #endregion
        #region ITextNumericGrid Member

        NumericTextGridCoordinator ITextNumericGrid.Coordinator
        {
            get { return this.coordinator; }
        }

		ITextField ITextNumericGrid.CurrentField
		{
			get { return this.currentField; }
			
		}

        INumericTextFieldCoordinator ITextNumericGrid.CurrentFieldCoordinator
        {
            get { return this.currentField.Coordinator; }
        }

        #endregion

		#endregion


		#region Override of Form

		/// <summary>
		/// Display IT-M Editor.
		/// </summary>
		/// <returns></returns>
		public new DialogResult ShowDialog()
		{
			return base.ShowDialog();
		}

		#endregion

		
		#region Override of Control

		/// <summary>
		/// Update of IT-M Editor.
		/// </summary>
		public new void Update()
		{
			this.dataGrid.Invalidate();
			this.currentField.Invalidate();
		}
		
		#endregion


		#region Executing Code

		/// <summary>
		/// Set size of IT-M Editor.
		/// </summary>
		/// <param name="editSize"></param>
		private void SetEditSize( DataGridSize editSize )
		{
			RemoveCreatableColumn();
			RemoveCreatableRow();

			SetEditColumns( editSize.Column );
			SetEditRows( editSize.Row );

			AddCreatableColumn();
			AddCreatableRow();

			// The current cell and the text box are resynced after the rebuild.
			currentCell = dataGrid.CurrentCell;
			currentField.Bounds = dataGrid.GetCurrentCellBounds();
		}
		/// <summary>
		/// Set number of Column of display data of IT-M Editor.
		/// </summary>
		/// <param name="columnSize">Number of Column</param>
		private void SetEditColumns( int columnSize )
		{
			if ( columnSize != CountEditableColumn() )
			{
				// The Invalidated handler reads current-cell bounds. It is detached while the data
				// source is unbound and put back in finally, even if the resize throws.
				dataGrid.Invalidated -= new InvalidateEventHandler( dataGrid_Invalidated );
				try
				{
					// Columns are changed with the grid unbound, then rebound in finally.
					dataGrid.DataSource = null;

					// Because the creator column was removed first, the style count equals the
					// editable column count here.
					int count = columnSize - tableStyle.GridColumnStyles.Count;
					if ( count > 0 )
					{
						AddColumns( count );
					}
					else if ( count < 0 )
					{
						RemoveColumns( -count );
					}
				}
				finally
				{
					dataGrid.DataSource = table;
					dataGrid.Invalidated += new InvalidateEventHandler( dataGrid_Invalidated );
				}
			}
		}
		/// <summary>
		/// Set number of Row of display data of IT-M Editor.
		/// </summary>
		/// <param name="rowSize">Number of Row</param>
		private void SetEditRows( int rowSize )
		{
			if ( rowSize != CountEditableRow() )
			{
				dataGrid.Invalidated -= new InvalidateEventHandler( dataGrid_Invalidated );

				try
				{
					dataGrid.DataSource = null;

					// No creator row is present here, so Rows.Count equals the editable row count.
					int count = rowSize - table.Rows.Count;
					if ( count > 0 )
					{
						AddRows( count );
					}
					else if ( count < 0 )
					{
						RemoveRows( -count );
					}
				}
				finally
				{
					dataGrid.DataSource = table;
					dataGrid.Invalidated += new InvalidateEventHandler( dataGrid_Invalidated );
				}
			}
		}

		/// <summary>
		/// Set Current Cell of IT-M Editor.
		/// </summary>
		/// <param name="rowIndex">Row Number of Cell</param>
		/// <param name="columnIndex">Column Number of Cell</param>
		private void SetCurrentCell( int rowIndex, int columnIndex )
		{
			// The grid may adjust the requested cell, so currentCell is read back from the grid.
			dataGrid.CurrentCell = new DataGridCell( rowIndex, columnIndex );
			currentCell = dataGrid.CurrentCell;
			AdjustCurrentField();
		}

		/// <summary>
		/// Set String for Current Cell.
		/// </summary>
		/// <param name="value">Numeric string</param>
		private void SetCell( string value )
		{
			SetCell( currentCell.RowNumber, currentCell.ColumnNumber, value );
		}
		/// <summary>
		/// Set value on Specified Cell.
		/// </summary>
		/// <param name="rowIndex">Specify row</param>
		/// <param name="columnIndex">Specify column</param>
		/// <param name="value">Numeric string</param>
		private void SetCell( int rowIndex, int columnIndex, string value )
		{
			GetDataView().Table.Rows[rowIndex][GetColumnStyle( columnIndex ).MappingName] = value;
		}

		/// <summary>
		/// Get DataView of IT-M Editor.
		/// </summary>
		/// <returns></returns>
		private DataView GetDataView()
		{
			// Found through the grid's binding once, then cached. Rebinding the data source later
			// does not refresh this field.
			if ( dataView == null )
			{
				CurrencyManager manager = dataGrid.BindingContext[dataGrid.DataSource, dataGrid.DataMember] as CurrencyManager;
				dataView = manager.List as DataView;
			}

			return dataView;
		}


		/// <summary>
		/// Get range of selected by IT-M Editor.
		/// </summary>
		/// <returns></returns>
		private Rectangle GetSelection()
		{
			if ( IsColumnContinuousSelect() )
			{
				return new Rectangle( GetFirstSelectionOfColumn() + 1, 1, GetEndSelectionOfColumn() + 1, CountEditableRow() );
			}
			else if ( IsRowContinuousSelect() )
			{
				return new Rectangle( 1, GetFirstSelectionOfRow() + 1, CountEditableColumn(), GetEndSelectionOfRow() + 1 );
			}
			else
			{
				return new Rectangle( 0, 0, 0, 0 );
			}
		}

		/// <summary>
		/// Append Column on IT-M Editor.
		/// </summary>
		/// <param name="count">Number of append</param>
		private void AddColumns( int count )
		{
			if ( CanColumnAdd( count ) )
			{
                System.Collections.ArrayList addingColumns = new System.Collections.ArrayList();
				System.Collections.ArrayList columnStyles = new System.Collections.ArrayList();
				for ( int i = 0; i < count; i++ )
				{
					DataColumn addedColumn = new DataColumn( CreateUniqueName() );
					addingColumns.Add( addedColumn );
					columnStyles.Add( CreateStyle( addedColumn.ColumnName ) );
				}

				// Styles are added before columns, keeping style index i paired with column index
				// i.
				tableStyle.GridColumnStyles.AddRange( (DataGridNumericTextFieldColumn[])columnStyles.ToArray( typeof( DataGridNumericTextFieldColumn ) ) );
				table.Columns.AddRange( (DataColumn[])addingColumns.ToArray( typeof( DataColumn ) ) );
			}
			else
			{
				throw new ArgumentOutOfRangeException( "Column size of data is over the maximum." );
			}
		}
		/// <summary>
		/// Append to IT-M Editor Column for creating.
		/// </summary>
		private void AddCreatableColumn()
        {
			// No creator column is added once the editable columns reach ColumnMaxValue, so the
			// user cannot grow past the limit.
			if ( CanCreatableColumnAdd() )
			{
				creatorColumn = AddColumn();
			}
		}
		/// <summary>
		/// Append one Column to IT-M Editor.
		/// </summary>
		/// <returns></returns>
		private System.Data.DataColumn AddColumn()
		{
			DataColumn column = new DataColumn( CreateUniqueName() );
			// The empty-string default means new cells of this column start blank rather than
			// null.
			column.DefaultValue = string.Empty;
			tableStyle.GridColumnStyles.Add( CreateStyle( column.ColumnName ) );
			table.Columns.Add( column );

			return column;
		}
        /// <summary>
        /// Create GridStyle for IT-M Editor.
        /// </summary>
        /// <param name="mappingName">Mapping name of DataSource and GridStyle</param>
        /// <returns></returns>
        private DataGridNumericTextFieldColumn CreateStyle( string mappingName )
		{
			// The style receives the creator getters, so the column paints the creator row and
			// column blank.
			return new DataGridNumericTextFieldColumn(
				currentField, 
				new DataGridNumericTextFieldColumn.GetCreativeColumn( GetCreativeColumn ), 
				new DataGridNumericTextFieldColumn.GetCreativeRow( GetCreativeRow ) )
			{
				MappingName = mappingName
			};
		}
		/// <summary>
		/// Loops until it finds a GUID string not yet used, then reserves it. Collisions are only
		/// guarded in principle.
		/// </summary>
		private string CreateUniqueName()
        {
            System.Guid guid = Guid.NewGuid();
            while ( true )
            {
                if ( !( uniqueColumnNames.ContainsKey( guid.ToString() ) ) )
                {
                    uniqueColumnNames[guid.ToString()] = 0;
                    break;
                }
                guid = Guid.NewGuid();
            }
            return guid.ToString();
        }
		private void DeleteUniqueName( string name )
		{
			uniqueColumnNames.Remove( name );
		}

		/// <summary>
		/// Append Row on IT-M Editor.
		/// </summary>
		/// <param name="count">Number of Append</param>
		private void AddRows( int count )
		{
			if ( CanRowAdd( count ) )
			{
				for ( int i = 0; i < count; i++ )
				{
					AddRow();
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException( "Row size of data is over the maximum." );
			}
		}
		/// <summary>
		/// Append to IT-M Editor Row for creating.
		/// </summary>
		private void AddCreatableRow()
        {
			// No creator row is added once the editable rows reach RowMaxValue.
			if ( CanCreatableRowAdd() )
            {
                creatorRow = AddRow();
            }
        }
		/// <summary>
		/// Append one Row to IT-M Editor.
		/// </summary>
		/// <returns></returns>
        private DataRow AddRow()
		{
			DataRow row = table.NewRow();
			table.Rows.Add( row );

			return row;
		}


		/// <summary>
		/// Delete Column/Row on IT-M Editor.
		/// </summary>
        private void Remove()
        {
			// When everything is selected, the table shrinks to the minimum size and DeleteAll is
			// raised. Otherwise only the selected rows or columns are removed.
			if ( IsAllColumnSelect() || IsAllRowSelect() )
			{
				RemoveAll();
				return;
			}

			RemoveAny();
        }
		/// <summary>
		/// Delete all data on IT-M Editor.
		/// </summary>
		private void RemoveAll()
		{
			// The table is reset to RowMinValue x ColumnMinValue. Cells that remain keep their
			// values.
			SetEditSize( new DataGridSize( constraint.RowMinValue, constraint.ColumnMinValue ) );
			onDeleteAll( this, EventArgs.Empty );
		}
		/// <summary>
		/// Delete any data on IT-M Editor.
		/// </summary>
		private void RemoveAny()
        {
			// calculate cell after deletion.
			DataGridCell deletionBackCell = CalcPositionAfterDeletion();

			// The current cell is parked at the origin so it never points at a row or column while
			// that line is being removed.
			SetCurrentCell( 0, 0 );
			// Selected columns are removed first, then selected rows. Each is skipped as a whole
			// if it would go below the minimum.
			RemoveColumns();
			RemoveRows();
			// The creator line is added back, which may happen when the count has dropped below
			// the maximum.
			AddCreatableColumn();
			AddCreatableRow();
			UnSelectAll();
			UpdateColumnHeader();

			// The position is clamped to the new size. With 3 editable rows and a computed row of
			// 3, the cell moves to row 2. Row 0 stays 0.
			SetCurrentCell(
				deletionBackCell.RowNumber < CountEditableRow() ? deletionBackCell.RowNumber : ( ( deletionBackCell.RowNumber - 1 ) >= 0 ? ( deletionBackCell.RowNumber - 1 ) : 0 ),
				deletionBackCell.ColumnNumber < CountEditableColumn() ? deletionBackCell.ColumnNumber : ( ( deletionBackCell.ColumnNumber - 1 ) >= 0 ? ( deletionBackCell.ColumnNumber - 1 ) : 0 ) );
			currentField.Focus();

			onCurrentCellChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// Remove Column on IT-M Editor.
		/// </summary>
		/// <param name="count">Number of removal</param>
        private void RemoveColumns( int count )
        {
			if ( CanColumnsRemove( count ) )
			{
				int lastIndex = tableStyle.GridColumnStyles.Count - 1;
				for ( int i = 0; i < count; i++ )
				{
					// Expects no creator column, so the last style is an editable column.
					RemoveColumn( lastIndex );
					lastIndex--;
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException( "Columns size of data is under the minimum." );
			}
        }
		/// <summary>
		/// Remove Column of selection state on IT-M Editor.
		/// </summary>
        private void RemoveColumns()
        {
			System.Collections.ArrayList removableColumns = new System.Collections.ArrayList();
			for ( int i = 0; i < CountEditableColumn(); i++ )
			{
				if ( GetColumnStyle( i ).Select )
				{
					removableColumns.Add( table.Columns[i] );
				}
			}

			if ( CanColumnsRemove( removableColumns.Count ) )
			{
				// Columns are removed by reference, because each removal shifts the indexes of the
				// columns after it.
				foreach ( DataColumn column in removableColumns )
				{
					RemoveColumn( column );
				}
			}
		}
		/// <summary>
		/// Remove specified Column on IT-M Editor.
		/// </summary>
		/// <param name="column"></param>
		private void RemoveColumn( DataColumn column )
		{
			RemoveColumn( table.Columns.IndexOf( column ) );
		}
		/// <summary>
		/// Remove specified Column on IT-M Editor.
		/// </summary>
		/// <param name="index"></param>
		private void RemoveColumn( int index )
		{
			DeleteUniqueName( this.table.Columns[index].ColumnName );
			this.tableStyle.GridColumnStyles.RemoveAt( index );
			this.table.Columns.RemoveAt( index );
			// Raised once per column, with the zero-based index the column had at that moment.
			onColumnChange( this, new GridCollectionChangeEventArgs( System.ComponentModel.CollectionChangeAction.Remove, index ) );
		}
		/// <summary>
		/// Remove Column for creating.
		/// </summary>
		private void RemoveCreatableColumn()
		{
			if ( creatorColumn != null )
			{
				DeleteUniqueName( creatorColumn.ColumnName );

				// The style and the column share this index and are removed together.
				int index = this.table.Columns.IndexOf( creatorColumn );
				creatorColumn = null;
				this.tableStyle.GridColumnStyles.RemoveAt( index );
				this.table.Columns.RemoveAt( index );
			}
		}
		/// <summary>
		/// Remove Row on IT-M Editor.
		/// </summary>
		/// <param name="count">Number of removal</param>
        private void RemoveRows( int count )
        {
			if ( CanRowsRemove( count ) )
			{
				int lastIndex = table.Rows.Count - 1;
				for ( int i = 0; i < count; i++ )
				{
					// Rows are removed from the end, so no change event is raised for them.
					table.Rows.RemoveAt( lastIndex );
					lastIndex--;
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException( "Row size of data is under the minimum." );
			}
        }
		/// <summary>
		/// Does nothing when removing the selected rows would go below RowMinValue.
		/// </summary>
		private void RemoveRows()
        {
			System.Collections.ArrayList removableRows = new System.Collections.ArrayList();
			for ( int i = 0; i < this.CountEditableRow(); i++ )
			{
				if ( this.dataGrid.IsSelected( i ) )
				{
					removableRows.Add( this.table.Rows[i] );
				}
			}

			if ( CanRowsRemove( removableRows.Count ) )
			{
				// Rows are removed by reference, because indexes shift after each removal.
				foreach ( DataRow row in removableRows )
				{
					RemoveRow( row );
				}
			}
		}
		/// <summary>
		/// Remove Row of specified on IT-M Editor.
		/// </summary>
		/// <param name="row"></param>
        private void RemoveRow( DataRow row )
        {
			int removedIndex = GetIndexOf( row );
			table.Rows.RemoveAt( removedIndex );
			// Raised once per row, with the zero-based index the row had at that moment.
			onRowChange( this, new GridCollectionChangeEventArgs( System.ComponentModel.CollectionChangeAction.Remove, removedIndex ) );
        }
		/// <summary>
		/// Remove Row for creating.
		/// </summary>
		private void RemoveCreatableRow()
        {
			if ( creatorRow != null )
			{
				int index = GetIndexOf( creatorRow );
				creatorRow = null;
				this.table.Rows.RemoveAt( index );
			}
        }

		/// <summary>
		/// Execute Element selection by click on IT-M Editor.
		/// </summary>
		/// <param name="info">Cell information</param>
        private void SelectClicking( System.Windows.Forms.DataGrid.HitTestInfo info )
        {
			// Select cell.
			if ( IsLocationCell( info ) )
			{
				// A cell click clears column selection only; row selection is left to the grid.
				UnSelectColumns();
			}
			// Select Row of display row header on IT-M Editor.
			else if ( IsLocationRowHeader( info ) )
			{
				SelectRowForClick( info.Row );
			}
			// Select Column of display Column header on IT-M Editor.
			else if ( IsLocationColumnHeader( info ) )
			{
				CancelRowSelection();
				SelectColumnForClick( info.Column );
			}

			UpdateColumnHeader();
		}
		/// <summary>
		/// Execute drag selection of element on IT-M Editor.
		/// </summary>
		/// <param name="info">Cell information</param>
		private void SelectDragging( System.Windows.Forms.DataGrid.HitTestInfo info )
        {
			// Select Column of display Column header on IT-M Editor.
			if ( IsLocationColumnHeader( info ) && columnSelectioning )
			{
				SelectColumnForDrag( info.Column );
				UpdateColumnHeader();
			}
		}
		/// <summary>
		/// Do State control after cell selection.
		/// It is executed after the movement of current cell of IT-M Editor of about 1 time.
		/// </summary>
		private void SelectCell()
        {
			// Change size of text box according to Current Cell of IT-M Editor.
			currentField.Bounds = dataGrid.GetCurrentCellBounds();
			currentCell = dataGrid.CurrentCell;


			DataGridCell cell = dataGrid.CurrentCell;
			// Handlers are detached because adding the creator lines and the SetCurrentCell below
			// change the current cell again. Without this the method would run again from its own
			// changes.
			dataGrid.CurrentCellChanged -= new EventHandler( dataGrid_CurrentCellChanged );
			try
			{
				// Column adding
				if ( IsCreatableColumn( currentCell.ColumnNumber ) )
				{
					// Entering the creator column turns it into an editable column, and a new
					// creator column is then added if the maximum allows.
					SwitchToEditableColumn();
					AddCreatableColumn();
					// State control is done when Column is once selected to add.
				}
				// When Row newly is added, add separate Row.
				if ( IsCreatableRow( currentCell.RowNumber ) )
				{
					SwitchToEditableRow();
					AddCreatableRow();
				}
			}
			finally
			{
				// In finally, the cell the user moved to is restored, even if adding the creator
				// lines threw.
				SetCurrentCell( cell.RowNumber, cell.ColumnNumber );
				dataGrid.CurrentCellChanged += new EventHandler( dataGrid_CurrentCellChanged );

				currentField.Invalidate();
				onCurrentCellChanged( this, EventArgs.Empty );
			}
		}
		/// <summary>
		/// Execute all Row selection of IT-M Editor.
		/// </summary>
        private void SelectAllRows()
        { 
            UnSelectColumns();
			// Leaves out the creator row.
			for ( int rowIndex = 0; rowIndex < CountEditableRow(); rowIndex++ )
			{
				dataGrid.Select( rowIndex );
			}
			SetCurrentCell( 0, 0 );
			dataGrid.Focus();
		}
		/// <summary>
		/// All selection of cancel of IT-M Editor.
		/// </summary>
        private void UnSelectAll()
        {
            UnSelectColumns();
            UnSelectRows();
        }

		/// <summary>
		/// Execute Column selection by click on IT-M Editor.
		/// </summary>
		/// <param name="index">Selected Column number</param>
		private void SelectColumnForClick( int index )
		{
			UnSelectRows();

			// When Column for creating is selected.
			if ( IsCreatableColumn( index ) )
			{
				SwitchToEditableColumn();
				AddCreatableColumn();
				SelectOneColumn( index );
			}
			// When the column is selected while pushing shift.
			else if ( IsRangeSelectionalKeyOn() )
			{
				// Uses the pivot set by the last plain or Ctrl click.
				SelectColumnRange( index );
			}
			// When the column is selected while pushing control.
			else if ( IsSelectionSwitchKeyOn() )
			{
				SwitchColumnSelection( index );
			}
			// When Column selection normally.
			else
			{
				SelectOneColumn( index );
			}

			SetCurrentCell( 0, index );
			dataGrid.Focus();
		}
		private void SelectColumnForDrag( int index )
		{
			// A drag over the creator column is ignored, so a drag never creates columns.
			if ( IsCreatableColumn( index ) )
			{
				return;
			}

			UnSelectRows();
			SelectColumnRange( index );
		}
		/// <summary>
		/// Select Column cancel of IT-M Editor.
		/// </summary>
		private void UnSelectColumns()
		{
			for ( int i = 0; i < CountEditableColumn(); i++ )
			{
				GetColumnStyle( i ).Select = false;
			}
		}
		/// <summary>
		/// Select Column range of IT-M Editor.
		/// </summary>
		/// <param name="targetPoint"></param>
		private void SelectColumnRange( int targetPoint )
		{
			if ( targetPoint < columnSelectionPivot )
			{
				SelectColumnRange( targetPoint, columnSelectionPivot );
			}
			else
			{
				SelectColumnRange( columnSelectionPivot, targetPoint );
			}
		}
		/// <summary>
		/// Select Column range of IT-M Editor.
		/// </summary>
		/// <param name="selectStart">Start position of the Column</param>
		/// <param name="selectEnd">End position of the Column</param>
		private void SelectColumnRange( int selectStart, int selectEnd )
		{
			// Columns outside start..stop are cleared, so the range replaces the earlier
			// selection. An empty side range does nothing.
			SelectColumnRange( 0, selectStart - 1, false );
			SelectColumnRange( selectStart, selectEnd, true );
			SelectColumnRange( selectEnd + 1, tableStyle.GridColumnStyles.Count - 1, false );
		}
		/// <summary>
		/// Select Column range of IT-M Editor.
		/// </summary>
		/// <param name="start">Select start position</param>
		/// <param name="stop">Select end position</param>
		/// <param name="select">Select flag</param>
		private void SelectColumnRange( int start, int stop, bool select )
		{
			for ( int index = start; index <= stop; index++ )
			{
				GetColumnStyle( index ).Select = select;
			}
		}
		/// <summary>
		/// Swith Column Select state of IT-M Editor.
		/// </summary>
		/// <param name="index">Selected Column's (IT-M Editor) number</param>
		private void SwitchColumnSelection( int index )
		{
			// A Ctrl click toggles the column and also moves the pivot.
			columnSelectionPivot = index;
			GetColumnStyle( index ).Select = !( GetColumnStyle( index ).Select );
		}
		/// <summary>
		/// Select one Column of IT-M Editor.
		/// </summary>
		/// <param name="index"></param>
		private void SelectOneColumn( int index )
		{
			UnSelectColumns();
			columnSelectioning = true;
			columnSelectionPivot = index;
			GetColumnStyle( index ).Select = true;
		}

		/// <summary>
		/// Select Row of selected one by click on IT-M Editor.
		/// </summary>
		/// <param name="index">Row number clicked</param>
        private void SelectRowForClick( int index )
        {
			UnSelectColumns();
			SetCurrentCell( index, 0 );
			dataGrid.Focus();
		}
		/// <summary>
		/// Select Row cancel of IT-M Editor.
		/// </summary>
        private void UnSelectRows()
        {
			for ( int rowIndex = 0; rowIndex < CountEditableRow(); rowIndex++ )
			{
				dataGrid.UnSelect( rowIndex );
			}
		}
		/// <summary>
		/// Forced end of cell editing for IT-M Editor display.
		/// </summary>
		private void CancelRowSelection()
        {
			// Ends the current edit with commit, which drops the grid's row selection before a
			// column header is selected.
			dataGrid.BeginEdit( GetColumnStyle( currentCell.ColumnNumber ), currentCell.RowNumber );
			dataGrid.EndEdit( GetColumnStyle( currentCell.ColumnNumber ), currentCell.RowNumber, false );
		}


		/// <summary>
		/// Acquire Index number of corresponding Row.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private int GetIndexOf( DataRow row )
        {
            for ( int index = 0; index < table.Rows.Count; index++ )
            {
                // Compares by reference. Returns -1 when the row is not in the table.
                if ( table.Rows[index].Equals( row ) )
                {
                    return index;
                }
            }

            return -1;
        }


		/// <summary>
		/// Change from Column for creating to Editable column.
		/// </summary>
		private void SwitchToEditableColumn()
		{
			int columnIndex = table.Columns.IndexOf( creatorColumn );
			// The new column is reported with a one-based index.
			onColumnChange( this, new GridCollectionChangeEventArgs( System.ComponentModel.CollectionChangeAction.Add, columnIndex + 1 ) );
			creatorColumn = null;
		}
		/// <summary>
		/// Change from Row for creating to Editable Row.
		/// </summary>
		private void SwitchToEditableRow()
        {
			// The creator row is still the last row here, so Rows.Count is its one-based index.
			onRowChange( this, new GridCollectionChangeEventArgs( System.ComponentModel.CollectionChangeAction.Add, table.Rows.Count ) );
			creatorRow = null;
		}

        /// <summary>
        /// Count Number of Column.
        /// </summary>
        /// <returns>Number of Column</returns>
        private int CountEditableColumn()
        {
			if ( HasCreatableColumn() )
			{
				return table.Columns.Count - 1;
			}
			else
			{
				return table.Columns.Count;
			}
        }
		/// <summary>
		/// Count Number of Row.
		/// </summary>
		/// <returns>Number of Row</returns>
		private int CountEditableRow()
        {
			if ( HasCreatableRow() )
			{
				return table.Rows.Count - 1;
			}
			else
			{
				return table.Rows.Count;
			}
		}

		/// <summary>
		/// Acquire Style corresponding to Column.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		private DataGridNumericTextFieldColumn GetColumnStyle( DataColumn column )
		{
			return GetColumnStyle( table.Columns.IndexOf( column ) );
		}
		/// <summary>
		/// Acquire Style corresponding to Column.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private DataGridNumericTextFieldColumn GetColumnStyle( int index )
		{
			return tableStyle.GridColumnStyles[index] as DataGridNumericTextFieldColumn;
		}


		/// <summary>
		/// Acquire Column for creating.
		/// </summary>
		/// <returns></returns>
		private DataColumn GetCreativeColumn()
		{
			return creatorColumn;
		}
		/// <summary>
		/// Acquire Row for creating.
		/// </summary>
		/// <returns></returns>
		private DataRow GetCreativeRow()
        {
			return creatorRow;
        }


		/// <summary>
		/// Acquire whether Row can insert or not according to the state of selection at present time.
		/// </summary>
		/// <returns></returns>
		private bool CanInsertRow()
		{
			int selectionBeginRow = GetFirstSelectionOfRow();
			if ( selectionBeginRow < 0 )
			{
				return false;
			}

			return ( CanRowAdd( 1 ) && ( selectionBeginRow == GetEndSelectionOfRow() ) );
		}
		/// <summary>
		/// Acquire whether Column can add accord with the Constraint or not.
		/// </summary>
		/// <param name="additionalColumnCount">additional Column</param>
		/// <returns></returns>
		private bool CanColumnAdd( int additionalColumnCount )
		{
			return ( CountEditableColumn() + additionalColumnCount <= constraint.ColumnMaxValue );
		}
		/// <summary>
		/// Acquire whether Row can add accord with the Constraint or not.
		/// </summary>
		/// <param name="additionalRowCount">additional Row</param>
		/// <returns></returns>
		private bool CanRowAdd( int additionalRowCount )
		{
			return ( CountEditableRow() + additionalRowCount <= constraint.RowMaxValue );
		}
		/// <summary>
		/// Acquire whether Column can remove accord with the Constraint or not.
		/// </summary>
		/// <param name="removableColumnCount">removal Column</param>
		/// <returns></returns>
		private bool CanColumnsRemove( int removableColumnCount )
		{
			return ( CountEditableColumn() - removableColumnCount >= constraint.ColumnMinValue );
		}
		/// <summary>
		/// Acquire whether Row can remove accord with the Constraint or not.
		/// </summary>
		/// <param name="removableRowCount">removal Row</param>
		/// <returns></returns>
		private bool CanRowsRemove( int removableRowCount )
		{
			return ( CountEditableRow() - removableRowCount >= constraint.RowMinValue );
		}
		/// <summary>
		/// Acquire whether Column can add in Column-for-creating or not.
		/// </summary>
		/// <returns></returns>
		private bool CanCreatableColumnAdd()
		{
			return ( !HasCreatableColumn() && IsEditableColumnCountUnderMaximum() );
		}
		/// <summary>
		/// Acquire whether Row can add in Row-for-creating or not.
		/// </summary>
		/// <returns></returns>
		private bool CanCreatableRowAdd()
		{
			return ( !HasCreatableRow() && IsEditableRowCountUnderMaximum() );
		}


		/// <summary>
		/// Acquire whether IT-M Editor has the column or not.
		/// </summary>
		/// <returns></returns>
		private bool HasCreatableColumn()
		{
			return ( creatorColumn != null );
		}
		/// <summary>
		/// Acquire whether IT-M Editor has the row or not.
		/// </summary>
		/// <returns></returns>
		private bool HasCreatableRow()
        {
            return (creatorRow != null);
        }

		/// <summary>
		/// Acquire whether it is Creatable Column or not.
		/// </summary>
		/// <param name="index">Index of Editing Column</param>
		/// <returns></returns>
		private bool IsCreatableColumn( int index )
		{
			// Compares the DataColumn by reference.
			return HasCreatableColumn() && table.Columns[index].Equals( creatorColumn );
		}
		/// <summary>
		/// Acquire whether it is Creatable Row or not.
		/// </summary>
		/// <param name="index">Index of Editing Row</param>
		/// <returns></returns>
		private bool IsCreatableRow( int index )
		{
			return HasCreatableRow() && table.Rows[index].Equals( creatorRow );
		}


		/// <summary>
		/// Acquire whether it is smaller than upper limit Column number of IT-M Editor or not.
		/// </summary>
		/// <returns></returns>
		private bool IsEditableColumnCountUnderMaximum()
        {
			return CountEditableColumn() < constraint.ColumnMaxValue;
        }

		/// <summary>
		/// Acquire whether it is smaller than upper limit Row number of IT-M Editor or not.
		/// </summary>
		/// <returns></returns>
		private bool IsEditableRowCountUnderMaximum()
        {
			return CountEditableRow() < constraint.RowMaxValue;
        }
		/// <summary>
		/// Acquire whether it is larger than lower limit Column number of IT-M Editor or not.
		/// </summary>
		/// <returns></returns>
		private bool IsEditableColumnCountOverMinimum( )
        {
            return constraint.ColumnMinValue < CountEditableColumn();
        }

		/// <summary>
		/// Acquire whether it is larger than lower limit Row number of IT-M Editor or not.
		/// </summary>
		/// <returns></returns>
		private bool IsEditableRowCountOverMinimum()
        {
            return constraint.RowMinValue < CountEditableRow();
        }


		/// <summary>
		/// Acquire whether pushing shift key in IT-M Editor or not.
		/// </summary>
		/// <returns></returns>
		private bool IsRangeSelectionalKeyOn()
		{
			// Exact match is needed, so Shift+Ctrl counts as neither range nor toggle.
			return ( Control.ModifierKeys == Keys.Shift );
		}
		/// <summary>
		/// Acquire whether pushing control key in IT-M Editor or not.
		/// </summary>
		/// <returns></returns>
		private bool IsSelectionSwitchKeyOn()
		{
			return ( Control.ModifierKeys == Keys.Control );
		}


		/// <summary>
		/// Acquire whether all Column select state or not.
        /// </summary>
        /// <returns></returns>
        private bool IsAllColumnSelect()
        {
			// Skips the creator column. Returns true when there are no columns.
			for ( int columnIndex = 0; columnIndex < tableStyle.GridColumnStyles.Count; columnIndex++ )
			{
				if ( !( IsCreatableColumn( columnIndex ) ) && !( GetColumnStyle( columnIndex ).Select ) )
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Acquire whether continuity select state is Column or not.
		/// </summary>
		/// <returns></returns>
		private bool IsColumnContinuousSelect()
		{
			int firstSelection = GetFirstSelectionOfColumn();
			if ( firstSelection < 0 )
			{
				return false;
			}

			int endSelection = GetEndSelectionOfColumn();

			// True when the selected columns have no gaps between the first and the last.
			for ( int index = firstSelection + 1; index < endSelection; index++ )
			{
				if ( !( GetColumnStyle( index ).Select ) )
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Acquire first Index number of selection state on IT-M Editor display.
		/// </summary>
		/// <returns></returns>
		private int GetFirstSelectionOfColumn()
		{
			for ( int i = 0; i < tableStyle.GridColumnStyles.Count; i++ )
			{
				if ( GetColumnStyle( i ).Select )
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Acquire last Index number of selection state on IT-M Editor display.
		/// </summary>
		/// <returns></returns>
		private int GetEndSelectionOfColumn()
		{
			for ( int i = tableStyle.GridColumnStyles.Count - 1; i >= 0; i-- )
			{
				if ( GetColumnStyle( i ).Select )
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Acquire whether all Row select state or not.
		/// </summary>
		/// <returns></returns>
		private bool IsAllRowSelect()
        {
            // Skips the creator row. Returns true when there are no rows.
            for ( int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++ )
            {
				if ( !( IsCreatableRow( rowIndex ) ) && !( dataGrid.IsSelected( rowIndex ) ) )
                {
                    return false;
                }
            }

            return true;
        }

		/// <summary>
		/// Acquire whether continuity select state is Row or not.
		/// </summary>
		/// <returns></returns>
		private bool IsRowContinuousSelect()
		{
			int firstSelection = GetFirstSelectionOfRow();
			if ( firstSelection < 0 )
			{
				return false;
			}

			int endSelection = GetEndSelectionOfRow();

			for ( int index = firstSelection + 1; index < endSelection; index++ )
			{
				if ( !( dataGrid.IsSelected( index ) ) )
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Acquire first Index number of selection state on IT-M Editor display.
		/// </summary>
		/// <returns></returns>
		private int GetFirstSelectionOfRow()
		{
			for ( int i = 0; i < table.Rows.Count; i++ )
			{
				if ( dataGrid.IsSelected( i ) )
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Acquire last Index number of selection state on IT-M Editor display.
		/// </summary>
		/// <returns></returns>
		private int GetEndSelectionOfRow()
		{
			for ( int i = table.Rows.Count - 1; i >= 0; i-- )
			{
				if ( dataGrid.IsSelected( i ) )
				{
					return i;
				}
			}

			return -1;
		}


		/// <summary>
		/// Acquire whether location of current cell is on Row header or not.
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		private bool IsLocationRowHeader( System.Windows.Forms.DataGrid.HitTestInfo info )
		{
			return ( info.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader );
		}

		/// <summary>
		/// Acquire whether location of current cell is on Column header or not.
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		private bool IsLocationColumnHeader( System.Windows.Forms.DataGrid.HitTestInfo info )
		{
			return ( info.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader );
		}

		/// <summary>
		/// Acquire whether location of current cell is inside cell or not.
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		private bool IsLocationCell( System.Windows.Forms.DataGrid.HitTestInfo info )
		{
			return ( info.Type == System.Windows.Forms.DataGrid.HitTestType.Cell );
		}


		/// <summary>
		/// It is used for alignment of Current cell after deletion.
		/// </summary>
		/// <returns></returns>
		private DataGridCell CalcPositionAfterDeletion()
        {
			DataGridCell backCell = dataGrid.CurrentCell;

			int columnBeginning = GetFirstSelectionOfColumn();
			if ( columnBeginning >= 0 )
			{
				int deleted = 0;
				// Each selected column to the left of the current cell moves it one column left.
				// With the current column 4 and columns 1 and 2 selected, the result is column 2.
				for ( int index = 0; index < backCell.ColumnNumber; index++ )
				{
					if ( GetColumnStyle( index ).Select )
					{
						deleted++;
					}
				}
				return new DataGridCell( backCell.RowNumber, backCell.ColumnNumber - deleted );
			}

			int rowBeginning = GetFirstSelectionOfRow();
			if ( rowBeginning >= 0 )
			{
				int deleted = 0;
				// Same as for columns, but for rows. Column selection wins when both exist.
				for ( int index = 0; index < backCell.RowNumber; index++ )
				{
					if ( dataGrid.IsSelected( index ) )
					{
						deleted++;
					}
				}
				return new DataGridCell( backCell.RowNumber - deleted, backCell.ColumnNumber );
			}

			return backCell;
        }


		/// <summary>
		/// Align positions of text box.
		/// </summary>
		private void AdjustCurrentField()
		{
			// When the current cell is scrolled under the row header or above the first visible
			// row, the text box is moved off-screen instead of covering other content.
			if ( dataGrid.RowHeaderWidth > dataGrid.GetCellBounds( dataGrid.CurrentCell.RowNumber, dataGrid.CurrentCell.ColumnNumber ).X ||
				dataGrid.CurrentCell.RowNumber < GetFirstVisibleRow() )
			{
				currentField.Location = new Point( -currentField.Bounds.Width, -currentField.Bounds.Height );
			}
			else if ( dataGrid.CurrentCell.ColumnNumber >= dataGrid.FirstVisibleColumn &&
				dataGrid.CurrentCell.RowNumber >= GetFirstVisibleRow() )
			{
				currentField.Bounds = dataGrid.GetCellBounds( dataGrid.CurrentCell.RowNumber, dataGrid.CurrentCell.ColumnNumber );
			}
		}


		/// <summary>
		/// Paste text box.
		/// </summary>
		private void PasteCurrentField()
		{
			// PasteProcess is cleared while the Paste event runs, so a paste made by a handler
			// falls through to the box instead of re-entering here. It is restored in finally.
			TextBoxNumericField.PasteMethod backMethod = currentField.PasteProcess;
			try
			{
				currentField.PasteProcess = null;
				onPaste( this, EventArgs.Empty );
			}
			finally
			{
				currentField.PasteProcess = backMethod;
			}
		}


		/// <summary>
		/// Acquire first Row number of corresponding IT-M Editor.
		/// </summary>
		/// <returns></returns>
		private int GetFirstVisibleRow()
		{
			// Hit-tests just below the column header. A result of -1 (nothing there) counts as row
			// 0.
			int row = dataGrid.HitTest( dataGrid.RowHeaderWidth, this.columnHeaderHeight ).Row;
			if ( row >= 0 )
			{
				return row;
			}
			return 0;
		}

		/// <summary>
		/// Column header display update of IT-M Editor.
		/// </summary>
		private void UpdateColumnHeader()
		{
			dataGrid.Invalidate( GetColumnHeaderRect() );
		}

		/// <summary>
		/// Acquire whether it is Column header's display area or not.
		/// </summary>
		/// <returns></returns>
		private Rectangle GetColumnHeaderRect()
		{
			// The height runs from the top of the grid to the first visible cell, covering the
			// whole column header band.
			return new Rectangle(
				0,
				0,
				dataGrid.Width,
				dataGrid.GetCellBounds( GetFirstVisibleRow(), dataGrid.FirstVisibleColumn ).Y );
		}
		/// <summary>
		/// Execute IT-M Editor's Column header paint.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		private void PaintColumnHeader( Graphics graphics )
        {
			// Nothing is painted when no column is visible.
			if ( dataGrid.VisibleColumnCount <= 0 || dataGrid.FirstVisibleColumn < 0 )
            {
                return;
            }

			for ( int index = dataGrid.FirstVisibleColumn; index < dataGrid.FirstVisibleColumn + dataGrid.VisibleColumnCount && index < table.Columns.Count; index++ )
            {
				Rectangle boundsOnGrid = dataGrid.GetCellBounds( 0, index );
				Rectangle drawBounds = new Rectangle(
                    boundsOnGrid.X,
                    SystemInformation.Border3DSize.Height,
                    boundsOnGrid.Width,
					dataGrid.GetCellBounds( GetFirstVisibleRow(), index ).Y - SystemInformation.Border3DSize.Height - 1 );

				if ( !( GetColumnStyle( index ).Select ) )
				{
					PaintColumnHeader( graphics, drawBounds, index );
				}
				else
				{
					PaintSelectedColumnHeader( graphics, drawBounds, index );
				}
            }

            // Paints the corner cell above the row headers.
            PaintHeader( graphics,  new Rectangle(
                SystemInformation.Border3DSize.Width,
                SystemInformation.Border3DSize.Height,
                dataGrid.RowHeaderWidth - 1,
				dataGrid.GetCellBounds( GetFirstVisibleRow(), 0 ).Y - SystemInformation.Border3DSize.Height - 1 ) );
		}
		/// <summary>
		/// Execute IT-M Editor's Row header paint.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		private void PaintRowHeader( Graphics graphics )
		{
			if ( dataGrid.VisibleRowCount <= 0 )
			{
				return;
			}

			for ( int rowIndex = GetFirstVisibleRow(); rowIndex < GetFirstVisibleRow() + dataGrid.VisibleRowCount && rowIndex < table.Rows.Count; rowIndex++ )
			{
				Rectangle boundsOnGrid = dataGrid.GetCellBounds( rowIndex, 0 );
				Rectangle drawBounds = new Rectangle(
                    SystemInformation.Border3DSize.Width,
                    boundsOnGrid.Y,
					dataGrid.RowHeaderWidth - 1,
                    boundsOnGrid.Height );

				// The creator row header is always painted as unselected.
				if ( IsCreatableRow( rowIndex ) || !( dataGrid.IsSelected( rowIndex ) ) )
				{
					PaintRowHeader( graphics, drawBounds, rowIndex );
				}
				else
				{
					PaintSelectedRowHeader( graphics, drawBounds, rowIndex );
				}
			}

			graphics.DrawLine( SystemPens.ControlLight, new Point( 1, this.dataGrid.Height - 2 ), new Point( dataGrid.RowHeaderWidth + 1, this.dataGrid.Height - 2 ) );
			graphics.DrawLine( SystemPens.ControlLightLight, new Point( 0, this.dataGrid.Height - 1 ), new Point( dataGrid.RowHeaderWidth + 1, this.dataGrid.Height - 1 ) );
		}

		/// <summary>
		/// Execute border line paint of header area.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Buffering range</param>
		private void PaintHeader( Graphics graphics, Rectangle fillBounds )
        {
            DrawLightSideLine( graphics, fillBounds, SystemColors.ControlLightLight );
            DrawShadeSideLine( graphics, fillBounds, SystemColors.ControlDark );
            FillFace( graphics, fillBounds, SystemColors.Control );

			graphics.DrawLine( SystemPens.ControlDark, 0, fillBounds.Y, 0, fillBounds.Y + fillBounds.Height );
            graphics.DrawLine( SystemPens.ControlDarkDark, 1, fillBounds.Y, 1, fillBounds.Y + fillBounds.Height );
        }
		/// <summary>
		/// Execute Column header's paint.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Buffering range</param>
		/// <param name="columnIndex">Column number</param>
        private void PaintColumnHeader( Graphics graphics, Rectangle fillBounds, int columnIndex )
		{
			DrawLightSideLine( graphics, fillBounds, SystemColors.ControlLightLight );
			DrawShadeSideLine( graphics, fillBounds, SystemColors.ControlDark );
			FillFace( graphics, fillBounds, SystemColors.Control );
			DrawColumnHeaderName( graphics, fillBounds, columnIndex );
		}
		/// <summary>
		/// Execute paint for selecting Column header.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Buffering range</param>
		/// <param name="columnIndex">Column number</param>
		private void PaintSelectedColumnHeader( Graphics graphics, Rectangle fillBounds, int columnIndex )
		{
			DrawLightSideLine( graphics, fillBounds, SystemColors.ControlDarkDark );
			DrawShadeSideLine( graphics, fillBounds, SystemColors.ControlLight );
			FillFace( graphics, fillBounds, SystemColors.ControlDark );
			DrawColumnHeaderName( graphics, fillBounds, columnIndex );
		}
		/// <summary>
		/// Execute Row header's paint.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Buffering range</param>
		/// <param name="rowIndex">Row number</param>
		private void PaintRowHeader( Graphics graphics, Rectangle fillBounds, int rowIndex )
		{
			DrawLightSideLine( graphics, fillBounds, SystemColors.ControlLightLight );
			DrawShadeSideLine( graphics, fillBounds, SystemColors.ControlDark );
			FillFace( graphics, fillBounds, SystemColors.Control );
			DrawRowHeaderName( graphics, fillBounds, rowIndex );
		}
		/// <summary>
		/// Execute paint for selecting Row header.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Buffering range</param>
		/// <param name="rowIndex">Row number</param>
		private void PaintSelectedRowHeader( Graphics graphics, Rectangle fillBounds, int rowIndex )
		{
			DrawLightSideLine( graphics, fillBounds, SystemColors.ControlDarkDark );
			DrawShadeSideLine( graphics, fillBounds, SystemColors.ControlLight );
			FillFace( graphics, fillBounds, SystemColors.ControlDark );
			DrawRowHeaderName( graphics, fillBounds, rowIndex );
		}

		/// <summary>
		/// Draw Column name.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="drawBounds">Drawing range</param>
		/// <param name="columnIndex">Column number</param>
		private void DrawColumnHeaderName( Graphics graphics, Rectangle drawBounds, int columnIndex )
		{
			string columnName = IsCreatableColumn( columnIndex ) ? lineCreatorSymbol : ( columnIndex + 1 ).ToString();
			Brush brush = new SolidBrush( dataGrid.ForeColor );
			graphics.DrawString( columnName, dataGrid.HeaderFont, brush, drawBounds );
			brush.Dispose();
		}
		/// <summary>
		/// Draw Row name.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="drawBounds">Drawing range</param>
		/// <param name="rowIndex">Row number</param>
		private void DrawRowHeaderName( Graphics graphics, Rectangle drawBounds, int rowIndex )
		{
			string rowName = IsCreatableRow( rowIndex ) ? lineCreatorSymbol : ( rowIndex + 1 ).ToString();
			// Numbers are right-aligned within the row header, but only when the header is wider
			// than the offset.
			int aligningPosition = dataGrid.RowHeaderWidth - graphics.MeasureString( rowName, dataGrid.HeaderFont ).ToSize().Width;
			drawBounds.X = drawBounds.Width > aligningPosition ? aligningPosition : drawBounds.X;
			Brush brush = new SolidBrush( dataGrid.ForeColor );
			graphics.DrawString( rowName, dataGrid.HeaderFont, brush, drawBounds );
			brush.Dispose();
		}

		/// <summary>
		/// Entire paint process of light-side line.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Fill range</param>
		/// <param name="lineColor">Line color</param>
		private void DrawLightSideLine( Graphics graphics, Rectangle fillBounds, Color lineColor )
		{
			Pen pen = new Pen( lineColor );
			graphics.DrawLine( pen, fillBounds.X, fillBounds.Y, fillBounds.X + fillBounds.Width, fillBounds.Y );
			graphics.DrawLine( pen, fillBounds.X, fillBounds.Y, fillBounds.X, fillBounds.Y + fillBounds.Height );
			pen.Dispose();
		}
		/// <summary>
		/// Entire paint process of shade-side line.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Fill range</param>
		/// <param name="lineColor">Line color</param>
		private void DrawShadeSideLine( Graphics graphics, Rectangle fillBounds, Color lineColor )
		{
			Pen pen = new Pen( lineColor );
			graphics.DrawLine( pen, fillBounds.X + fillBounds.Width, fillBounds.Y, fillBounds.X + fillBounds.Width, fillBounds.Y + fillBounds.Height );
			graphics.DrawLine( pen, fillBounds.X, fillBounds.Y + fillBounds.Height, fillBounds.X + fillBounds.Width, fillBounds.Y + fillBounds.Height );
			pen.Dispose();
		}
		/// <summary>
		/// Entire Upper process of fill.
		/// </summary>
		/// <param name="graphics">Drawing context</param>
		/// <param name="fillBounds">Fill range</param>
		/// <param name="fillColor">Fill color</param>
		private void FillFace( Graphics graphics, Rectangle fillBounds, Color fillColor )
		{
			Brush brush = new SolidBrush( fillColor );
			graphics.FillRectangle( brush, fillBounds.X + 1, fillBounds.Y + 1, fillBounds.Width - 1, fillBounds.Height - 1 );
			brush.Dispose();
		}


		#region Event Process

		#region TextNumericGrid Event

		/// <summary>
		/// Alignment process of text box when a IT-M Editor is activated.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
        private void TextNumericGrid_Load( object sender, System.EventArgs args )
        {
			currentField.Bounds = dataGrid.GetCurrentCellBounds();
        }
		/// <summary>
		/// Alignment process of text box when IT-M Editor display activated.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void TextNumericGrid_VisibleChanged( object sender, System.EventArgs e )
        {
            // Each time the form is shown, it starts at cell (0,0) with nothing selected.
            if ( this.Visible )
            {
                SetCurrentCell( 0, 0 );
                UnSelectAll();

				// Measured only once, at first show, while row 0 is at the top.
				if ( columnHeaderHeight < 0 )
				{
					columnHeaderHeight = dataGrid.GetCellBounds( 0, 0 ).Y;
				}
            }
        }
		private void dataGrid_CurrentCellChanging( object sender, CancelEventArgs args )
		{
			// The caller may cancel the move. Selections are cleared only when the move goes
			// ahead.
			onCurrentCellChanging( this, args );
			if ( !args.Cancel )
			{
				UnSelectColumns();
                UpdateColumnHeader();
                UnSelectRows();
			}
		}

		/// <summary>
		/// Process after changing Current Cell(IT-M Editor).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		void dataGrid_CurrentCellChanged( object sender, System.EventArgs args )
		{
			SelectCell();
		}

		/// <summary>
		/// Verification process of IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		void dataGrid_Validating( object sender, CancelEventArgs args )
        {
            try
            {
                // Any exception from validation keeps focus in the grid.
                this.currentField.Coordinator.ValidateField();
            }
            catch
            {
                args.Cancel = true;
            }
        }

		/// <summary>
		/// Process of IT-M Editor's select all show in headers.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
        void dataGrid_SelectAll( object sender, EventArgs args )
        {
            UpdateColumnHeader();
            onSelectAll( this, EventArgs.Empty );
        }


		/// <summary>
		/// Event process of copy to I-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_Copy( object sender, EventArgs args )
		{
			this.onCopy( this, EventArgs.Empty );
		}

		/// <summary>
		/// Event process of paste to IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_Paste( object sender, EventArgs args )
		{
			this.onPaste( this, EventArgs.Empty );
		}


		/// <summary>
		/// Event process of before mouse clicking process of IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_MouseDowning( object sender, CancelEventArgs args )
        {
			try
			{
				// Invalid input stops the click and returns focus to the text box.
				currentField.Coordinator.ValidateField();
			}
			catch
			{
				args.Cancel = true;
				currentField.Focus();
			}
        }
		/// <summary>
		/// Click process of cell editing state of IT-M Editor.
		/// In detail, process below.
		/// (cell selection, Row/Column header selection, IT-M editor element selection)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_MouseDown( object sender, MouseEventArgs args )
		{
			if ( args.Button == MouseButtons.Left )
			{
				SelectClicking( this.dataGrid.HitTest( args.X, args.Y ) );
			}
		}
		/// <summary>
		/// Drag process of cell editing state of IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_MouseMove( object sender, MouseEventArgs args )
        {
            SelectDragging( dataGrid.HitTest( args.X, args.Y ) );
        }
		/// <summary>
		/// Cancel of cell editing state of IT-M Editor is performed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_MouseUp( object sender, MouseEventArgs args )
        {
            columnSelectioning = false;
            // The creator row must never remain selected after a click or drag ends.
            if ( HasCreatableRow() )
            {
                dataGrid.UnSelect( GetIndexOf( creatorRow ) );
            }
        }


		/// <summary>
		/// Key process of cell editing state of IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_KeyDown( object sender, KeyEventArgs args )
        {
            // Only an unmodified Delete key removes lines.
            if ( args.KeyData.Equals( Keys.Delete ) )
            {
                Remove();
            }
        }


		/// <summary>
		/// Operate text box tracking behavior of IT-M Editor area by scroll.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_Scroll( object sender, System.EventArgs args )
        {
            AdjustCurrentField();
        }
		/// <summary>
		/// In IT-M Editor area, text box tracking behavior operation of IT-M Editor accompanying window size change.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_SizeChanged( object sender, System.EventArgs args )
        {
            AdjustCurrentField();
        }


		/// <summary>
		/// Paint process of IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_Paint( object sender, PaintEventArgs args )
		{
			PaintRowHeader( args.Graphics );
			PaintColumnHeader( args.Graphics );
		}
		/// <summary>
		/// Aligning process of IT-M Editor when redrawing is finished.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void dataGrid_Invalidated( object sender, InvalidateEventArgs args )
      	{
			AdjustCurrentField();
			// After each repaint of the grid, the text box is placed and repainted again so it
			// stays on top of the current cell.
			currentField.Invalidate( true );
		}

		#endregion

		#region ContextMenu Event

		/// <summary>
		/// Reflect menu enabled/disabled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void contextMenu_Popup( object sender, EventArgs args )
        {
            contextMenuCopy.Enabled = IsColumnContinuousSelect() || IsRowContinuousSelect();
            // Delete is enabled when any row or column is selected. Insert needs exactly one
            // selected row, and room for another row under RowMaxValue.
            contextMenuDelete.Enabled = GetFirstSelectionOfColumn() >= 0 || GetFirstSelectionOfRow() >= 0;
            contextMenuInsert.Enabled = CanInsertRow();
        }
		/// <summary>
		/// Build up event of copy from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void contextMenuCopy_Click( object sender, EventArgs args )
        {
			onCopy( this, EventArgs.Empty );
        }
		/// <summary>
		/// Build up event of paste from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void contextMenuPaste_Click( object sender, EventArgs args )
        {
			onPaste( this, EventArgs.Empty );
        }
		/// <summary>
		/// Build up event of insert from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void contextMenuInsert_Click( object sender, EventArgs args )
        {
			onInsert( this, EventArgs.Empty );
        }
		/// <summary>
		/// Build up event of removal from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void contextMenuDelete_Click( object sender, EventArgs args )
        {
            Remove();
        }
		/// <summary>
		/// Build up the event of select all from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void contextMenuSelectAll_Click( object sender, EventArgs args )
        {
            UpdateColumnHeader();
            onSelectAll( this, EventArgs.Empty );
        }

		#endregion

		#region MainMenu Event

		/// <summary>
		/// Close IT-M Editor as canceled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mainMenuExit_Click( object sender, System.EventArgs e )
		{
			this.DialogResult = DialogResult.Cancel;
		}
		/// <summary>
		/// Reflect menu enabled/disabled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mainMenuEdit_Popup( object sender, System.EventArgs e )
		{
			// While the text box has focus, Copy and Delete act on its text, so they stay enabled.
			if ( this.currentField.Focused )
			{
				this.mainMenuCopy.Enabled = true;
				this.mainMenuDelete.Enabled = true;
			}
			else
			{
				this.mainMenuCopy.Enabled = IsColumnContinuousSelect() || IsRowContinuousSelect();
				this.mainMenuDelete.Enabled = GetFirstSelectionOfColumn() >= 0 || GetFirstSelectionOfRow() >= 0;
			}
		}

		/// <summary>
		/// Build up event of copy from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void mainMenuCopy_Click( object sender, EventArgs args )
		{
			this.onCopy( this, EventArgs.Empty );
		}
		/// <summary>
		/// Build up event of paste from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void mainMenuPaste_Click( object sender, EventArgs args )
		{
			this.onPaste( this, EventArgs.Empty );
		}
		/// <summary>
		/// Build up event of removal from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void mainMenuDelete_Click( object sender, EventArgs args )
		{
			if ( this.currentField.Focused )
			{
				// Clears only the text box, and the table keeps its lines.
				this.currentField.Text = string.Empty;
			}
			else
			{
				Remove();
			}
		}
		/// <summary>
		/// Build up the event of select all from IT-M Editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void mainMenuSelectAll_Click( object sender, EventArgs args )
		{
			UpdateColumnHeader();
			onSelectAll( this, EventArgs.Empty );
		}

		#endregion

		#region Observer

		private static void Fallback( object sender, EventArgs args )
		{
		}
		private static void Fallback( object sender, CancelEventArgs args )
		{
		}
		private static void Fallback( object sender, GridCollectionChangeEventArgs args )
		{
		}

		#endregion

		#endregion

		#endregion


        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.controlPanel = new System.Windows.Forms.Panel();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Ok = new System.Windows.Forms.Button();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.dataGrid = new Agilent.BELDEREX.GuiModels.DataGrid();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.contextMenuCopy = new System.Windows.Forms.MenuItem();
			this.contextMenuPaste = new System.Windows.Forms.MenuItem();
			this.contextMenuInsert = new System.Windows.Forms.MenuItem();
			this.contextMenuDelete = new System.Windows.Forms.MenuItem();
			this.contextMenuSplit = new System.Windows.Forms.MenuItem();
			this.contextMenuSelectAll = new System.Windows.Forms.MenuItem();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.mainMenuFile = new System.Windows.Forms.MenuItem();
			this.mainMenuExit = new System.Windows.Forms.MenuItem();
			this.mainMenuEdit = new System.Windows.Forms.MenuItem();
			this.mainMenuCopy = new System.Windows.Forms.MenuItem();
			this.mainMenuPaste = new System.Windows.Forms.MenuItem();
			this.mainMenuDelete = new System.Windows.Forms.MenuItem();
			this.mainMenuSplit = new System.Windows.Forms.MenuItem();
			this.mainMenuSelectAll = new System.Windows.Forms.MenuItem();
			this.controlPanel.SuspendLayout();
			this.gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// controlPanel
			// 
			this.controlPanel.Controls.Add(this.button_Cancel);
			this.controlPanel.Controls.Add(this.button_Ok);
			this.controlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.controlPanel.Location = new System.Drawing.Point(0, 252);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new System.Drawing.Size(320, 56);
			this.controlPanel.TabIndex = 0;
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_Cancel.Location = new System.Drawing.Point(222, 20);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(86, 24);
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Text = "Cancel";
			// 
			// button_Ok
			// 
			this.button_Ok.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Ok.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_Ok.Location = new System.Drawing.Point(130, 20);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(86, 24);
			this.button_Ok.TabIndex = 1;
			this.button_Ok.Text = "Ok";
			// 
			// gridPanel
			// 
			this.gridPanel.Controls.Add(this.dataGrid);
			this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPanel.Location = new System.Drawing.Point(0, 0);
			this.gridPanel.Name = "gridPanel";
			this.gridPanel.Size = new System.Drawing.Size(320, 252);
			this.gridPanel.TabIndex = 1;
			// 
			// dataGrid
			// 
			this.dataGrid.AllowSorting = false;
			this.dataGrid.CaptionVisible = false;
			this.dataGrid.ContextMenu = this.contextMenu;
			this.dataGrid.DataMember = "";
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.HeaderForeColor = SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(320, 252);
			this.dataGrid.TabIndex = 0;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.contextMenuCopy,
																						this.contextMenuPaste,
																						this.contextMenuInsert,
																						this.contextMenuDelete,
																						this.contextMenuSplit,
																						this.contextMenuSelectAll});
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
			// 
			// contextMenuCopy
			// 
			this.contextMenuCopy.Index = 0;
			this.contextMenuCopy.Text = "Copy";
			this.contextMenuCopy.Click += new System.EventHandler(this.contextMenuCopy_Click);
			// 
			// contextMenuPaste
			// 
			this.contextMenuPaste.Index = 1;
			this.contextMenuPaste.Text = "Paste";
			this.contextMenuPaste.Click += new System.EventHandler(this.contextMenuPaste_Click);
			// 
			// contextMenuInsert
			// 
			this.contextMenuInsert.Index = 2;
			this.contextMenuInsert.Text = "Insert";
			this.contextMenuInsert.Click += new System.EventHandler(this.contextMenuInsert_Click);
			// 
			// contextMenuDelete
			// 
			this.contextMenuDelete.Index = 3;
			this.contextMenuDelete.Text = "Delete";
			this.contextMenuDelete.Click += new System.EventHandler(this.contextMenuDelete_Click);
			// 
			// contextMenuSplit
			// 
			this.contextMenuSplit.Index = 4;
			this.contextMenuSplit.Text = "-";
			// 
			// contextMenuSelectAll
			// 
			this.contextMenuSelectAll.Index = 5;
			this.contextMenuSelectAll.Text = "Select All";
			this.contextMenuSelectAll.Click += new System.EventHandler(this.contextMenuSelectAll_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mainMenuFile,
																					 this.mainMenuEdit});
			// 
			// mainMenuFile
			// 
			this.mainMenuFile.Index = 0;
			this.mainMenuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mainMenuExit});
			this.mainMenuFile.Text = "&File";
			// 
			// mainMenuExit
			// 
			this.mainMenuExit.Index = 0;
			this.mainMenuExit.Text = "E&xit";
			this.mainMenuExit.Click += new System.EventHandler(this.mainMenuExit_Click);
			// 
			// mainMenuEdit
			// 
			this.mainMenuEdit.Index = 1;
			this.mainMenuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mainMenuCopy,
																						 this.mainMenuPaste,
																						 this.mainMenuDelete,
																						 this.mainMenuSplit,
																						 this.mainMenuSelectAll});
			this.mainMenuEdit.Text = "&Edit";
			this.mainMenuEdit.Popup += new System.EventHandler(this.mainMenuEdit_Popup);
			// 
			// mainMenuCopy
			// 
			this.mainMenuCopy.Index = 0;
			this.mainMenuCopy.Text = "&Copy";
			this.mainMenuCopy.Click += new System.EventHandler(this.mainMenuCopy_Click);
			// 
			// mainMenuPaste
			// 
			this.mainMenuPaste.Index = 1;
			this.mainMenuPaste.Text = "&Paste";
			this.mainMenuPaste.Click += new System.EventHandler(this.mainMenuPaste_Click);
			// 
			// mainMenuDelete
			// 
			this.mainMenuDelete.Index = 2;
			this.mainMenuDelete.Text = "&Delete";
			this.mainMenuDelete.Click += new System.EventHandler(this.mainMenuDelete_Click);
			// 
			// mainMenuSplit
			// 
			this.mainMenuSplit.Index = 3;
			this.mainMenuSplit.Text = "-";
			// 
			// mainMenuSelectAll
			// 
			this.mainMenuSelectAll.Index = 4;
			this.mainMenuSelectAll.Text = "Select &All";
			this.mainMenuSelectAll.Click += new System.EventHandler(this.mainMenuSelectAll_Click);
			// 
			// TextNumericGrid
			// 
			this.AutoScaleBaseSize = new Size(6, 15);
			this.ClientSize = new System.Drawing.Size(320, 308);
			this.ControlBox = false;
			this.Controls.Add(this.gridPanel);
			this.Controls.Add(this.controlPanel);
			this.Font = new System.Drawing.Font( "Tahoma", 9F );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextNumericGrid";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define vector data";
			this.controlPanel.ResumeLayout( false );
			this.gridPanel.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout( false );

		}
		#endregion
		
		#region ITextGrid Member

		event CancelEventHandler ITextGrid.Closing
		{
			add
			{
				this.Closing += value;
			}
			remove
			{
				this.Closing -= value;
            }
        }

		DialogResult ITextGrid.DialogResult
		{
			get
			{
				return this.DialogResult;
			}
			set
			{
				this.DialogResult = value;
			}
        }

		#endregion
    }
}
