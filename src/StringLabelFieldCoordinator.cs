using System;
using System.Windows.Forms;
using Agilent.BELDEREX.Nls;


namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// テキストラベルフィールドコーディネータ
	/// </summary>
	public
	class StringLabelFieldCoordinator
		: IStringLabelFieldCoordinator
	{
		public
		StringLabelFieldCoordinator( ILabelField labelField )
		{
			if( labelField == null ) { throw new ArgumentNullException(); }
			
			this.labelField = labelField;
			// Starts with a proxy that reads as empty, so the label works before a real proxy is
			// assigned.
			proxy = new StringReadProxy();
		}
		
		
		#region IStringLabelFieldCoordinator Member
		
		IStringReadProxy IStringLabelFieldCoordinator.Proxy
		{
			get { return proxy; }
			
			set
			{
				if( proxy != null ) { proxy.ValueChanged -= new EventHandler( Value_Changed ); }
				proxy = value;
				// The old proxy's handler is removed above, so a replaced proxy no longer updates
				// the label. Assigning a null proxy throws.
				proxy.ValueChanged += new EventHandler( Value_Changed );
				
				labelField.Text = proxy.Get();
			}
		}
		#endregion
		
		
		#region Event Handlers
		
		private
		void Value_Changed( object sender, EventArgs e )
		{
			labelField.Text = proxy.Get();
		}
		#endregion
		
		
		#region Private Members

		private ILabelField labelField;

		private IStringReadProxy proxy;

		#endregion


	}
}
