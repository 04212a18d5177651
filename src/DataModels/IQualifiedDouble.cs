using System;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A double with the precision it is meant to have: how many significant digits count and the
	/// smallest step (resolution, 0 when none). ToString gives the number in the invariant culture.
	/// </summary>
	public interface IQualifiedDouble : ICloneable
	{
		double Value { get; set; }
		double Resolution { get; }
		int SignificantDigits { get; }
	}
}
