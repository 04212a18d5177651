/*
 * Four settable integer bounds, a minimum and a maximum for rows and for columns, which describe
 * the limits of a grid.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IGridConstraint
	{
		#region Properties -------------------------------------------------
		Int32 RowMinValue { get; set; }
		Int32 RowMaxValue { get; set; }
		Int32 ColumnMinValue { get; set; }
		Int32 ColumnMaxValue { get; set; }
		#endregion Properties
	}
}
