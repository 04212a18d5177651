/*
 * A control with an array of indent widths, which Indents reads and SetIndents replaces, plus the
 * underlying WinForms Control; the two TopLabeled fields here implement it with two widths.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IIndentedControl
	{
		#region Properties -------------------------------------------------
		Int32[] Indents { get; }
		Control Control { get; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		void SetIndents(Int32[] indents);
		#endregion Methods
	}
}
