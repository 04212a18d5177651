/*
 * Binds a TextBoxVectorField to a vector proxy so that the field text and the proxy's value or
 * script stay in step. Focus entry attaches the rotary knob and itemizer and lists the candidates,
 * and leaving undoes both. Every way of choosing a value writes the field text, pushes it to the
 * proxy through ValidateValue, and redisplays the proxy's state through UpdateField. These ways
 * are the wheel, the knob, the itemizer, the keypad dialog and the grid editor. The grid
 * coordinator is handed the same proxy, messenger and itemizer, so both views work on one source.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public class VectorFieldCoordinator : FieldCoordinator, IVectorFieldCoordinator, ITextFieldCoordinator, IKeypadCoordinator
	{
		/// <summary>
		/// Shown when the proxy has no script and its value is not among its candidates.
		/// ValidateValue skips this text, so it is never sent to the proxy as a value.
		/// </summary>
		public const string DefaultFieldSymbol = "...";

		private TextBoxVectorField				field;
		
		private IVectorProxy				proxy;
		private ITextNumericGrid			grid;
		private IItemizer					itemizer;
		private NumericKeyPad				keypad;

		private EventHandler						onGotFocus;
		private EventHandler						onLostFocus;
		private EventHandler						onValueChanged;
		private EventHandler						onTextChanged;
		private EventHandler						onKeypadOpen;
		private EventHandler						onKeypadClosed;
		private CancelEventHandler					onEditStarting;
		private EventHandler						onEditEnded;

		/// <summary>
		/// Enter and Leave drive Activate and DeActivate. Validating, item selection, the keypad
		/// button and the grid button each end in ValidateValue and UpdateField.
		/// </summary>
		public VectorFieldCoordinator(TextBoxVectorField field)
			: base(field)
		{
			if (field == null)
			{
				throw new ArgumentNullException();
			}

			this.field = field;
			this.field.Enter				+= new EventHandler(EnableCoordinator);
			this.field.Leave				+= new EventHandler(DisableCoordinator);
			this.field.Validating			+= new CancelEventHandler(field_Validating);
			this.field.MouseWheel			+= new MouseEventHandler(SelectCandidates);
			this.field.ItemSelected			+= new EventHandler(field_ItemSelected);
			this.field.TextChanged			+= new EventHandler(field_TextChanged);
			this.field.ButtonClick			+= new EventHandler(field_KeypadButtonClick);
			this.field.GridButtonClick		+= new EventHandler(field_GridButtonClick);

			this.proxy						= new VectorProxy();
			
			this.grid						= field.Grid;
			// Sharing one proxy means the grid editor and the field read and write the same data.
			this.grid.Coordinator.Proxy		= this.proxy;
			
			this.itemizer					= new ItemizerBase();
			
			this.keypad						= new NumericKeyPad();

			// Each event starts holding a no-op Fallback, which subscribers cannot remove because
			// it is private. The events can therefore be raised below without a null check.
			this.onGotFocus				= new EventHandler(Fallback);
			this.onLostFocus				= new EventHandler(Fallback);
			this.onTextChanged				= new EventHandler(Fallback);
			this.onValueChanged			= new EventHandler(Fallback);
			this.onKeypadOpen				= new EventHandler(Fallback);
			this.onKeypadClosed			= new EventHandler(Fallback);
			this.onEditStarting			= new CancelEventHandler(Fallback);
			this.onEditEnded				= new EventHandler(Fallback);
		}

		#region IVectorFieldCoordinator implementation
		public event EventHandler GotFocus
		{
			add
			{
				onGotFocus += value;
			}
			remove
			{
				onGotFocus -= value;
			}
		}

		public event EventHandler LostFocus
		{
			add
			{
				onLostFocus += value;
			}
			remove
			{
				onLostFocus -= value;
			}
		}

		public event EventHandler TextChanged
		{
			add
			{
				onTextChanged += value;
			}
			remove
			{
				onTextChanged -= value;
			}
		}

		public event EventHandler ValueChanged
		{
			add
			{
				onValueChanged += value;
			}
			remove
			{
				onValueChanged -= value;
			}
		}

		public event EventHandler KeypadOpen
		{
			add
			{
				onKeypadOpen += value;
			}
			remove
			{
				onKeypadOpen -= value;
			}
		}

		public event EventHandler KeypadClosed
		{
			add
			{
				onKeypadClosed += value;
			}
			remove
			{
				onKeypadClosed -= value;
			}
		}

		public event CancelEventHandler EditStarting
		{
			add
			{
				onEditStarting += value;
			}
			remove
			{
				onEditStarting -= value;
			}
		}

		public event EventHandler EditEnded
		{
			add
			{
				onEditEnded += value;
			}
			remove
			{
				onEditEnded -= value;
			}
		}

		IVectorProxy IVectorFieldCoordinator.Proxy
		{
			get
			{
				return proxy;
			}
			// Setting a proxy unhooks the previous one, and a null value throws here.
			set
			{
				proxy.ValueChanged				-= new EventHandler(proxy_ValueChanged);
				proxy.CandidatesChanged			-= new EventHandler(proxy_CandidatesChanged);
				proxy = value;
				proxy.ValueChanged				+= new EventHandler(proxy_ValueChanged);
				proxy.CandidatesChanged			+= new EventHandler(proxy_CandidatesChanged);
				grid.Coordinator.Proxy			= proxy;
				UpdateField();
			}
		}
		#endregion

		#region ITextFieldCoordinator implementation
		IMessenger ITextFieldCoordinator.Messenger
		{
			get
			{
				return Messenger;
			}
			set
			{
				// A null messenger is ignored, so the field and the grid keep their current one.
				if (value != null)
				{
					Messenger						= value;
					grid.Coordinator.Messenger		= Messenger;
				}
			}
		}

		IItemizer ITextFieldCoordinator.Itemizer
		{
			get
			{
				return itemizer;
			}
			set
			{
				// A null itemizer is ignored, and a new one is also handed to the grid so both use
				// the same list.
				if (value != null)
				{
					itemizer					= value;
					grid.Coordinator.Itemizer	= itemizer;
				}
			}
		}

		string ITextFieldCoordinator.FieldText
		{
			get
			{
				return field.Text;
			}
		}

		bool ITextFieldCoordinator.FieldEnabled
		{
			get
			{
				return field.Enabled;
			}
			set
			{
				field.Enabled = value;
			}
		}

		bool ITextFieldCoordinator.FieldFocused
		{
			get
			{
				return field.Focused;
			}
		}

		bool ITextFieldCoordinator.FocusField()
		{
			return field.Focus();
		}

		void ITextFieldCoordinator.ValidateField()
		{
			ValidateValue();
		}
        #endregion

		#region IKeyPadCoordinator implementation
		public void SetKeypad(NumericKeyPad keypad)
		{
			// Passing null keeps the keypad created in the constructor.
			this.keypad = (keypad != null) ? keypad : this.keypad;
		}
		#endregion

		#region Template methods
		protected override Control GetFieldControl()
		{
			return field.Control;
		}

		/// <summary>
		/// This calls the field's own ValidateValue, not the coordinator's private one.
		/// </summary>
		protected override void OnRotaryKnobClicked(object sender,EventArgs args)
		{
			field.ValidateValue();
		}

		protected override void OnRotaryKnobSteppedRight(object sender, RotaryKnob.StepEventArgs args)
		{
			// Knob steps map to candidate moves: right steps are positive and left steps negative.
			SelectCandidates((int)args.Step);
		}

		protected override void OnRotaryKnobSteppedLeft(object sender, RotaryKnob.StepEventArgs args)
		{
			SelectCandidates(-(int)(args.Step));
		}
		#endregion
		
		/// <summary>
		/// Run on focus entry and paired with DeActivate on leave, so only the focused field
		/// answers the knob and the itemizer's ItemSelected.
		/// </summary>
		private void Activate()
		{
			AttachRotaryKnob();

			itemizer.ItemSelected							+= new EventHandler(itemizer_ItemSelected);

			ShowCandidates();
		}

		private void DeActivate()
		{
			DetachRotaryKnob();

			itemizer.ItemSelected							-= new EventHandler(itemizer_ItemSelected);

			HideCandidates();
		}

		private void ShowCandidates()
		{
			string[]				candidates = GetStringedCandidates();
			
			// The page is reset to the first one before the new list is set.
			itemizer.CurrentPage							= 1;
			itemizer.Items									= candidates;

			field.SetCandidates(candidates);
		}

		private void HideCandidates()
		{
			itemizer.Items									= null;
		}

		/// <summary>
		/// Maps the proxy's candidates to their names in the same order, so an index into this
		/// array matches one into GetValues.
		/// </summary>
		private string[] GetStringedCandidates()
		{
			IDescriptorSet			candidates = proxy.GetValues();
			string[]				names = new string[candidates.Count];
            for (int c=0;c<names.Length;c++)
			{
				names[c]									= candidates[c].Name;
			}
			return names;
		}

		/// <summary>
		/// Moves the field by step positions through the candidates and commits the result. For
		/// example, with candidates A, B, C and current value B at index 1, a step of +1 gives C. A
		/// step of +5 reaches index 6, which is out of range, so the text stays B instead of
		/// clamping to C.
		/// </summary>
		private void SelectCandidates(int step)
		{
			IDescriptorSet				candidates = proxy.GetValues();
			// No candidates, or a current value not among them, leaves the field untouched.
			if (candidates.Count == 0)
			{
				return;
			}

			IDescriptor					current = proxy.GetValue();
			int							index = GetSelectedIndex(candidates,current);
			if (index == -1)
			{
				return;
			}

			field.Text					= ((0 <= index+step) && (index+step < candidates.Count)) 
				? candidates[index+step].Name 
				: candidates[index].Name;
			ValidateValue();
			UpdateField();
		}

		private int GetSelectedIndex(IDescriptorSet candidates,IDescriptor target)
		{
			// Returns the first index whose candidate equals the target, or -1 when none does.
			for (int index=0;index<candidates.Count;index++)
			{
				if (target.Equals(candidates[index]))
				{
					return index;
				}
			}
			return -1;
		}

		private void ValidateValue()
		{
			if (field.Text == DefaultFieldSymbol)
			{
				return;
			}
			
			// The text is first tried as a named value. If the proxy rejects it with
			// ArgumentException, the same text is stored as a script instead. Other exceptions
			// propagate and skip the ValueChanged event.
			IDescriptor				value = new Descriptor(field.Text);
			try
			{
				proxy.SetValue(value);
			}
			catch (ArgumentException)
			{
				proxy.SetScript(field.Text);
			}
			onValueChanged(this,EventArgs.Empty);
		}

		private void UpdateField()
		{
			// A non-null script takes precedence over the value. Otherwise the value's name is
			// shown only when it is among the candidates, and the placeholder is shown when it is
			// not.
			string					script = proxy.GetScript();
			if (script == null)
			{
				IDescriptor value = proxy.GetValue();
				field.Text = (proxy.GetValues().Contains(value)) ? value.Name : DefaultFieldSymbol;
			}
			else
			{
				field.Text = script;
			}
			field.Highlight();
		}

		private void EnableCoordinator(object sender,EventArgs args)
		{
			Activate();

			onGotFocus(this,args);
		}

		private void DisableCoordinator(object sender,EventArgs args)
		{
			DeActivate();

			onLostFocus(this,args);
		}

		private void field_Validating(object sender,CancelEventArgs args)
		{
			ValidateValue();
			UpdateField();
		}
		
		private void SelectCandidates(object sender,MouseEventArgs args)
		{
			// Only the sign of Delta counts, so any wheel turn moves one candidate, and a zero
			// delta counts as forward.
			if (args.Delta >= 0)
			{
				SelectCandidates(1);
			}
			else
			{
				SelectCandidates(-1);
			}
		}

		private void field_ItemSelected(object sender,EventArgs args)
		{
			ValidateValue();
			UpdateField();
		}

		private void itemizer_ItemSelected(object sender,EventArgs args)
		{
			// Only the first selected item is used, through its ToString text.
			if (itemizer.SelectedItems != null)
			{
				field.Text				= itemizer.SelectedItems[0].ToString();
				ValidateValue();
				UpdateField();
			}
		}

		private void field_TextChanged(object sender,EventArgs args)
		{
			onTextChanged(this,args);
		}

		private void field_KeypadButtonClick(object sender,EventArgs args)
		{
			// ShowDialog is modal, so KeypadOpen, the dialog and KeypadClosed run in order. The
			// text entered on the keypad is committed only after the dialog closes.
			keypad.ParentField						= field;
			onKeypadOpen(this,EventArgs.Empty);
			keypad.ShowDialog();
			onKeypadClosed(this,EventArgs.Empty);

			ValidateValue();
			UpdateField();
		}

		private void field_GridButtonClick(object sender,EventArgs args)
		{
			// Typed text is committed first, so the grid editor opens on the current value.
			ValidateValue();
			UpdateField();

			CancelEventArgs			e = new CancelEventArgs(false);
			// Subscribers can cancel EditStarting, which stops the grid from opening.
			onEditStarting(this,e);
			if (e.Cancel)
			{
				return;
			}

			// Editor failures are reported through the messenger rather than thrown. EditEnded and
			// a refresh follow whether or not the editor succeeded.
			try
			{
				grid.Coordinator.Invoke();
			}
			catch (Exception exception)
			{
				Messenger.Notify(exception);
			}
			finally
			{
				onEditEnded(this,EventArgs.Empty);
				UpdateField();
			}
		}

		private void proxy_ValueChanged(object sender,EventArgs args)
		{
			UpdateField();
		}

		private void proxy_CandidatesChanged(object sender,EventArgs args)
		{
			// Candidates are listed only while the field has focus, matching Activate and
			// DeActivate.
			if (field.Focused)
			{
				ShowCandidates();
			}
		}

		/// <summary>
		/// No-op targets that keep the event fields non-null. The second overload serves
		/// EditStarting.
		/// </summary>
		private static void Fallback(object sender,EventArgs args)
		{
		}

		private static void Fallback(object sender,CancelEventArgs args)
		{
		}
	}
}
