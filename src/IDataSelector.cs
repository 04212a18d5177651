/*
 * Read-only selector over Count items of type T, each fetched by its Int32 index through Select.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IDataSelector<T>
	{
		#region Properties -------------------------------------------------
		Int32 Count { get; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		T Select(Int32 index);
		#endregion Methods
	}
}
