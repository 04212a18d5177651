using Agilent.BELDEREX.DataModels;


namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Default implementation of <see cref="IQualifiedDoubleStepper"/>.
	/// </summary>
	/// <remarks>
	/// This assumes <see cref="NumericValueLinearStepper"/> as the steper.
	/// </remarks>
	public
	class DefaultQualifiedDoubleStepper
		: IQualifiedDoubleStepper
	{
		/// <summary>
		/// Stateless adapter: both operations pass straight to NumericValueLinearStepper, so
		/// behaviour on overflow and the meaning of rounded come from there.
		/// </summary>
		public
		DefaultQualifiedDoubleStepper()
		{}


		#region IQualifiedDoubleStepper Member

		/// <summary>
		/// Increments the value with specified step size in a natural manner that is
		/// consistent with the arguments.
		/// </summary>
		/// <param name="value">The base value.</param>
		/// <param name="step">The step size.</param>
		/// <param name="rounded"><c>true</c> when the value was first rounded to the significant
		/// digits of the step, <c>false</c> when it was stepped by its own resolution.</param>
		/// <returns>An incremented value.</returns>
		public
		IQualifiedDouble Increment( IQualifiedDouble value, uint step, out bool rounded )
		{
			// The step arrives unsigned; the direction is chosen only by which method is called.
			return NumericValueLinearStepper.Increment( value, step, out rounded );
		}


		/// <summary>
		/// Decrements the value with specified step size in a natural manner that is
		/// consistent with the arguments.
		/// </summary>
		/// <param name="value">The base value.</param>
		/// <param name="step">The step size.</param>
		/// <param name="rounded"><c>true</c> when the value was first rounded to the significant
		/// digits of the step, <c>false</c> when it was stepped by its own resolution.</param>
		/// <returns>A decremented value.</returns>
		public
		IQualifiedDouble Decrement( IQualifiedDouble value, uint step, out bool rounded )
		{
			return NumericValueLinearStepper.Decrement( value, step, out rounded );
		}

		#endregion
	}
}
