/*
 * An indented control that also holds other indented controls, which are read by an Int32 index up
 * to Count and are added or removed through Add and Remove.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IIndentedControlContainar : IIndentedControl
	{
		#region Properties -------------------------------------------------
		IIndentedControl this[Int32 index] { get; }
		Int32 Count { get; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		void Add(IIndentedControl control);
		void Remove(IIndentedControl control);
		#endregion Methods
	}
}
