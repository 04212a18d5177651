/*
 * A read-only string proxy whose value comes from an optional getter delegate. With no getter it
 * yields an empty string, and a null result is also turned into empty. AssertValueChange raises
 * the inherited value-changed event, so listeners such as the label coordinator reread the text.
 */
using System;


namespace Agilent.BELDEREX.GuiModels
{
	public
	class StringReadProxy
		: ProxyBase
		, IStringReadProxy
		, IStringReadProxyManip
	{

		#region Construction

		public
		StringReadProxy()
		{
			getValue = new GetValueMethod( DummyGetText );
		}


		public
		StringReadProxy( GetValueMethod getValue )
			: this()
		{
			if( getValue != null ) { this.getValue = getValue; }
		}
		#endregion


		#region IStringReadProxy Member

		string IStringReadProxy.Get()
		{
			string value = getValue();
			return ( value != null ? value : String.Empty );
		}
		#endregion


		#region IStringReadProxyManip Member

		void IStringReadProxyManip.AssertValueChange()
		{
			onValueChanged( this, EventArgs.Empty );
		}
		#endregion
		
		
		#region Nested Delegate
		
		public
		delegate string GetValueMethod();
		#endregion


		#region Default Pseudo Delegate Implementation
		
		private
		string DummyGetText()
		{
			return String.Empty;
		}
		#endregion


		#region Private Members

		private GetValueMethod getValue;

		#endregion
		
		
	}
}
