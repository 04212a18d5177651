/*
 * Binds a selection field to a string proxy. When the field gains focus, it attaches the rotary
 * knob, shows the proxy's candidates in the itemizer and highlights the field. When focus leaves,
 * it detaches and saves the itemizer page. Committed text passes through the script preprocessor
 * and goes to the proxy as either a script or a literal value, and proxy changes flow back the
 * same way into the field. currentValue holds the text last exchanged with the proxy; it decides
 * whether validation has anything to send and what Escape restores.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.Nls;


namespace Agilent.BELDEREX.GuiModels
{
	public
	class StringSelectionFieldCoordinator
		: FieldCoordinator
		, IStringSelectionFieldCoordinator
		, ITextFieldCoordinator
	{
		#region Construction

		public
		StringSelectionFieldCoordinator( ISelectionField selectionField )
			: base( selectionField.Control )
		{
			if( selectionField == null ) { throw new ArgumentNullException(); }

			this.selectionField = selectionField;
			this.selectionField.Enter += new EventHandler( EnableCoordinator );
			this.selectionField.Leave += new EventHandler( DisableCoordinator );
			this.selectionField.ValueChanged += new EventHandler( NotifySelectionChange );
			this.selectionField.Validating += new System.ComponentModel.CancelEventHandler( ValidateValue );
			this.selectionField.TextChanged += new EventHandler( selectionField_TextChanged );
			this.selectionField.KeyPress += new KeyPressEventHandler( selectionField_KeyPress );
			// Starts with a default StringProxy, whose getters return empty text, no script and no
			// candidates, until a real proxy is assigned through Proxy.
			proxy = new StringProxy();
			currentValue = String.Empty;
			scriptPreprocessor = new NullScriptPreProcessor();
			itemizer = new ItemizerBase();
			pageOfItemizer = 1;
			msgNotified = false;
			message = String.Empty;

			// Empty handlers keep the four outgoing events non-null, so they can be raised without
			// checks.
			onGotFocus = new EventHandler( Fallback );
			onLostFocus = new EventHandler( Fallback );
			onValueChanged = new EventHandler( Fallback );
			onTextChanged = new EventHandler( Fallback );
		}
		
		
		#endregion
		

		#region Event Egress

		public
		event EventHandler GotFocus
		{
			add { onGotFocus += value; }
			remove { onGotFocus -= value; }
		}


		public
		event EventHandler LostFocus
		{
			add { onLostFocus += value; }
			remove { onLostFocus -= value; }
		}


		public
		event EventHandler ValueChanged
		{
			add { onValueChanged += value; }
			remove { onValueChanged -= value; }
		}


		public
		event EventHandler TextChanged
		{
			add { onTextChanged += value; }
			remove { onTextChanged -= value; }
		}
		
		#endregion


		#region IStringSelectionFieldCoordinator Member

		IStringProxy IStringSelectionFieldCoordinator.Proxy
		{
			get { return proxy; }

			set
			{
				if( proxy != null )
				{
					proxy.ValueChanged -= new EventHandler( Value_Changed );
					proxy.CandidatesChanged -= new EventHandler( Candidates_Changed );
				}
				proxy = value;
				// Handlers on a replaced proxy are removed above. Candidates are loaded before the
				// text, so the item list is in place when the text is shown.
				proxy.ValueChanged += new EventHandler( Value_Changed );
				proxy.CandidatesChanged += new EventHandler( Candidates_Changed );

				GetCandidates();
				UpdateFieldText();
			}
		}
		#endregion
		
		
		IScriptPreprocessor IStringSelectionFieldCoordinator.ScriptPreprocessor
		{
			get { return scriptPreprocessor; }

			set
			{
				// A null assignment is replaced by a NullScriptPreProcessor, so scriptPreprocessor
				// is never null.
				scriptPreprocessor = value != null ? value : new NullScriptPreProcessor();
			}
		}
		
		
		#region ITextFieldCoordinator Member

		IMessenger ITextFieldCoordinator.Messenger
		{
			get { return Messenger; }
			set { if( value != null ) { Messenger = value; } }
		}


		IItemizer ITextFieldCoordinator.Itemizer
		{
			get { return itemizer; }
			set { if( value != null ) { itemizer = value; } }
		}


		string ITextFieldCoordinator.FieldText
		{
			get { return selectionField.Text; }
		}


		bool ITextFieldCoordinator.FieldEnabled
		{
			get { return selectionField.Enabled; }

			set { selectionField.Enabled = value; }
		}


		bool ITextFieldCoordinator.FieldFocused
		{
			get { return selectionField.Focused; }
		}


		bool ITextFieldCoordinator.FocusField()
		{
			return selectionField.Focus();
		}

		#endregion


		#region Public Methods


		public
		void ValidateField()
		{
			// Nothing is sent when the field still shows the text last exchanged with the proxy. A
			// failing SetScript throws before ValueChanged is raised or the message is cleared.
			if( currentValue != selectionField.Text )
			{
				SetScript( selectionField.Text );
				onValueChanged( this, EventArgs.Empty );
			}
			ClearMessage();
		}


		/// <summary>
		/// Same as ValidateField, but a failure is recorded as a validation error instead of a
		/// messenger notice.
		/// </summary>
		public
		void VaildateFieldForValidating()
		{
			if( currentValue != selectionField.Text )
			{
				SetScriptForValidating( selectionField.Text );
				onValueChanged( this, EventArgs.Empty );
			}
			ClearMessage();
		}
		#endregion


		#region Overrides

		protected override
		Control GetFieldControl()
		{
			return selectionField.Control;
		}


		protected override
		void OnRotaryKnobClicked( object sender, EventArgs e )
		{
			selectionField.ValidateValue();
		}


		protected override
		void OnRotaryKnobSteppedRight( object sender, RotaryKnob.StepEventArgs e )
		{
			// Right turns pass the knob's step count as a positive offset, and left turns pass it
			// as a negative one.
			selectionField.ChangeSelectedItem( (int)e.Step );
		}


		protected override
		void OnRotaryKnobSteppedLeft( object sender, RotaryKnob.StepEventArgs e )
		{
			selectionField.ChangeSelectedItem( -(int)e.Step );
		}
		#endregion


		#region Helper Methods

		private
		void SetScript( string text )
		{
			try
			{
				SetScriptInternal( text );
			}
			catch( NlsException e )
			{
				NotifyMessage( e );
				// After notifying, the error is rethrown; the selection-change and item-selected
				// handlers that reach this path swallow it.
				throw e;
			}
			catch( Exception e )
			{
				NotifyMessage( e );
				throw e;
			}
		}


		private
		void SetScriptForValidating( string text )
		{
			try
			{
				SetScriptInternal( text );
			}
			catch( NlsException e )
			{
				SetValidationError( e );
				throw e;
			}
			catch( Exception e )
			{
				SetValidationError( e );
				throw e;
			}
		}


		private
		void SetScriptInternal( string text )
		{
			// A non-null result means the text is a script and is sent as one. Null means it is a
			// literal, which SetValue unescapes and sends as a value. Only the literal path
			// updates currentValue; after a script is set, currentValue changes when the field is
			// next read back from the proxy.
			string script = scriptPreprocessor.UnescapeAsNonLiteral( text );

			if( script == null )
			{
				SetValue( text );
			}
			else
			{
				proxy.SetScript( script );
			}
		}


		private
		void SetValue( string text )
		{
			string value = scriptPreprocessor.UnescapeAsLiteral( text );
			proxy.SetValue( value );
			currentValue = value;
		}


		private
		void GetScript()
		{
			// Read failures are only shown through the messenger and are not rethrown, so the
			// field keeps its previous text.
			try
			{
				GetScriptInternal();
			}
			catch( NlsException e )
			{
				NotifyMessage( e );
			}
			catch( Exception e )
			{
				NotifyMessage( e );
			}
		}


		private
		void GetScriptForValidating()
		{
			try
			{
				GetScriptInternal();
			}
			catch( NlsException e )
			{
				SetValidationError( e );
			}
			catch( Exception e )
			{
				SetValidationError( e );
			}
		}


		private
		void GetScriptInternal()
		{
			// A null script means the proxy holds a plain value, which is read and escaped as a
			// literal; otherwise the script is escaped as non-literal. Either way the field text
			// and currentValue end up equal.
			string script = proxy.GetScript();
			
			if( script == null )
			{
				GetValue();
			}
			else
			{
				selectionField.Text = currentValue = scriptPreprocessor.EscapeAsNonLiteral( script );
			}
		}


		private
		void GetValue()
		{
			string value = proxy.GetValue();
			selectionField.Text = currentValue = scriptPreprocessor.EscapeAsLiteral( value );
		}


		private
		string[] GetCandidates()
		{
			string[] candidates = proxy.GetCandidates();
			selectionField.Items = candidates;

			return candidates;
		}


		private
		void UpdateFieldText()
		{
			GetScript();
		}


		private
		void UpdateFieldTextForValidating()
		{
			GetScriptForValidating();
		}


		private
		void ShowCandidates()
		{
			// Restores the page saved by HideCandidates, or page 1 after the candidates changed,
			// before loading the items.
			itemizer.CurrentPage = pageOfItemizer;
			itemizer.Items = GetCandidates();
		}


		protected
		void UpdateCandidates()
		{
			itemizer.Items = GetCandidates();
		}


		private
		void HideCandidates()
		{
			pageOfItemizer = itemizer.CurrentPage;
			itemizer.Items = null;
		}


		private
		void ShowMessage()
		{
			NotifyMessage( message );
		}


		private
		void NotifyMessage( NlsException e )
		{
			Messenger.Notify( e );
		}


		private
		void NotifyMessage( Exception e )
		{
			Messenger.Notify( e );
		}


		protected
		void NotifyMessage( string message )
		{
			// The text is kept and msgNotified is set, so ClearMessage knows to blank the
			// messenger later.
			this.message = message;
			Messenger.Notify( message );
			msgNotified = true;
		}


		protected
		void ClearMessage()
		{
			// Clears only a message this coordinator posted through NotifyMessage(string); notices
			// for exceptions do not set the flag.
			if( msgNotified )
			{
				Messenger.Notify( String.Empty );
				msgNotified = false;
			}
		}


		private
		void Activate()
		{
			AttachRotaryKnob();

			itemizer.ItemSelected += new EventHandler( Item_Selected );
			ShowCandidates();
			selectionField.Highlight();
		}


		private
		void InActivate()
		{
			DetachRotaryKnob();

			itemizer.ItemSelected -= new EventHandler( Item_Selected );
			HideCandidates();
			ClearMessage();
		}
		#endregion


		#region Event Handlers

		private
		void EnableCoordinator( object sender, EventArgs e )
		{
			Activate();
			onGotFocus( this, e );
		}


		private
		void DisableCoordinator( object sender, EventArgs e )
		{
			InActivate();
			onLostFocus( this, e );
		}


		private
		void NotifySelectionChange( object sender, EventArgs e )
		{
			try
			{
				// Called when the selection changes. Errors are already shown by SetScript, so
				// they are swallowed here.
				ValidateField();
			}
			catch( Exception ) {}
		}


		private
		void ValidateValue( object sender, System.ComponentModel.CancelEventArgs e )
		{
			try
			{
				// Sends the text, then rereads it from the proxy so the field shows what the proxy
				// now holds. A failure cancels Validating, keeping focus in the field, and
				// highlights the text for correction.
				VaildateFieldForValidating();
				UpdateFieldTextForValidating();
			}
			catch( Exception )
			{
				e.Cancel = true;
				selectionField.Highlight();
			}
		}


		private
		void selectionField_TextChanged( object sender, EventArgs e )
		{
			onTextChanged( this, e );
		}


		private
		void selectionField_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Escape reverts the field to the text last exchanged with the proxy and marks the key
			// as handled.
			if( e.KeyChar == (char)Keys.Escape )
			{
				selectionField.Text = currentValue;
				selectionField.Highlight();
				e.Handled = true;
			}
		}


		private
		void Value_Changed( object sender, EventArgs e )
		{
			UpdateFieldText();
		}
		
		
		private
		void Candidates_Changed( object sender, EventArgs e )
		{
			// A new candidate list restarts at the first page. While the field is focused the
			// itemizer is refreshed too; otherwise only the field's items are reloaded.
			pageOfItemizer = 1;

			if( selectionField.Focused ) { UpdateCandidates(); }
			else { GetCandidates(); }
		}


		private
		void Item_Selected( object sender, EventArgs e )
		{
			try
			{
				if( itemizer.SelectedItems != null && itemizer.SelectedItems.Length > 0 )
				{
					// Only the first selected item is used. The cast throws for a non-string item,
					// and that error is swallowed along with any from ValidateField.
					string text = (string)itemizer.SelectedItems[ 0 ];
					selectionField.Text = text.ToString();
					ValidateField();
				}
			}
			catch( Exception ) {}
		}
		#endregion


		#region Stringified Pseudo Delegate

		private static
		void Fallback( object sender, EventArgs args ) {}
		#endregion


		#region Private Members

		/// <summary>選択フィールド</summary>
		protected ISelectionField selectionField;

		/// <summary>プロキシ</summary>
		private IStringProxy proxy;

		/// <summary>現在の値</summary>
		private string currentValue;

		/// <summary>スクリプト前処理機</summary>
		private IScriptPreprocessor scriptPreprocessor;

		/// <summary>アイテマイザ</summary>
		protected IItemizer itemizer;

		/// <summary>アイテマイザ表示ページ</summary>
		protected int pageOfItemizer;


		/// <summary>メッセージ通知済みか</summary>
		private bool msgNotified;

		/// <summary>メッセージ</summary>
		private string message;


		/// <summary>フォーカス取得時</summary>
		protected EventHandler onGotFocus;

		/// <summary>フォーカス喪失時</summary>
		protected EventHandler onLostFocus;

		/// <summary>値変更時</summary>
		protected EventHandler onValueChanged;

		/// <summary>テキスト変更時</summary>
		protected EventHandler onTextChanged;

		#endregion
	}
}
