/*
 * Label contract with a settable Text plus access to the underlying Control.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public interface ILabelField
	{
		#region Properties -------------------------------------------------
		String Text { get; set; }
		Control Control { get; }
		#endregion Properties
	}
}
