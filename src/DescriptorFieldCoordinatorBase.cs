/*
 * Shared plumbing for descriptor selection fields. It subscribes to the field's focus, value,
 * validation, text and key events, forwards focus and text events to its own subscribers, and
 * leaves value handling to subclasses through abstract hooks. Entering the field attaches the
 * rotary knob and the itemizer and shows candidates; leaving detaches them, saves the itemizer
 * page and clears any string message. currentValue is the last committed text and is what Escape
 * restores. Each forwarded event starts with a no-op handler, so raising it never needs a null
 * check.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.Nls.Local;

namespace Agilent.BELDEREX.GuiModels {
	public abstract class DescriptorFieldCoordinatorBase : FieldCoordinator, ITextFieldCoordinator{
			protected ISelectionField selectionField;
        	protected string currentValue;

			protected abstract void Item_Selected(object sender, EventArgs e);

			protected EventHandler onGotFocus;
			protected EventHandler onLostFocus;
			protected EventHandler onValueChanged;
			protected EventHandler onTextChanged;

			protected IItemizer itemizer;
			protected int pageOfItemizer;

			/// <summary>
			/// Subscriptions made here are never removed in this class. The itemizer starts as an
			/// ItemizerBase at page 1.
			/// </summary>
			protected DescriptorFieldCoordinatorBase(ISelectionField selectionField) : base(selectionField.Control){
				if(selectionField == null) throw new ArgumentNullException();
				this.selectionField = selectionField;

				this.selectionField.Enter += new EventHandler(EnableCoordinator);
				this.selectionField.Leave += new EventHandler(DisableCoordinator);
				this.selectionField.ValueChanged += new EventHandler(NotifySelectionChange);

				this.selectionField.Validating += new System.ComponentModel.CancelEventHandler(ValidateValue);
				this.selectionField.TextChanged += new EventHandler(selectionField_TextChanged);
				this.selectionField.KeyPress += new KeyPressEventHandler(selectionField_KeyPress);

				// Starts empty, so the first validation of any non-empty text counts as a change.
				currentValue = string.Empty;
				itemizer = new ItemizerBase();
				pageOfItemizer = 1;
				msgNotified = false; message = string.Empty;

				onGotFocus = new EventHandler(Fallback);
				onLostFocus = new EventHandler(Fallback);
				onValueChanged = new EventHandler(Fallback);
				onTextChanged = new EventHandler(Fallback);
			}

			public event EventHandler GotFocus{
				add{ onGotFocus += value; }
				remove{ onGotFocus -= value; }
			}

			public event EventHandler LostFocus{
				add{ onLostFocus += value; }
				remove{ onLostFocus -= value; }
			}
			
			public event EventHandler ValueChanged{
				add{ onValueChanged += value; }
				remove{ onValueChanged -= value; }
			}

			public event EventHandler TextChanged {
				add{ onTextChanged += value; }
				remove{ onTextChanged -= value; }
			}

			/// <summary>
			/// Null assignments are ignored, so the existing messenger or itemizer stays in place.
			/// </summary>
			IMessenger ITextFieldCoordinator.Messenger{
				set{ if(value != null) Messenger = value; }
				get{ return Messenger; }
			}
			IItemizer ITextFieldCoordinator.Itemizer{
				set{ if(value != null) itemizer = value; }
				get{ return itemizer; }
			}

        	string ITextFieldCoordinator.FieldText{
				get{ return selectionField.Text; }
			}
			bool ITextFieldCoordinator.FieldEnabled{
				get{ return selectionField.Enabled; }
				set{ selectionField.Enabled = value; }
			}
			bool ITextFieldCoordinator.FieldFocused{
				get{ return selectionField.Focused; }
			}
			bool ITextFieldCoordinator.FocusField(){
				return selectionField.Focus();
			}

			protected override Control GetFieldControl(){
				return selectionField.Control;
			}

			public abstract void ValidateField();
			
			protected abstract void UpdateFieldText();
			protected abstract IDescriptorSet GetCandidates();

			/// <summary>
			/// Pressing the knob validates the field. Turning it moves the selected item by the
			/// step count, negated for left turns, so a left step of 2 passes -2.
			/// </summary>
			protected override void OnRotaryKnobClicked(object sender, EventArgs e) {
				selectionField.ValidateValue();
			}
			protected override void OnRotaryKnobSteppedRight(object sender, RotaryKnob.StepEventArgs e) {
				selectionField.ChangeSelectedItem((int)e.Step);
			}
			protected override void OnRotaryKnobSteppedLeft(object sender, RotaryKnob.StepEventArgs e) {
				selectionField.ChangeSelectedItem(- (int)e.Step);
			}

        	protected abstract void ShowCandidates();
			protected abstract void UpdateCandidates();
			/// <summary>
			/// Saves the current page so the next ShowCandidates reopens it, then empties the
			/// itemizer.
			/// </summary>
			private void HideCandidates() {
				pageOfItemizer = itemizer.CurrentPage;
				itemizer.Items = null;
			}

			protected abstract void ValidateValue(object sender, System.ComponentModel.CancelEventArgs e);

			#region Messenger
        	bool msgNotified;
        	string message;

			/// <summary>
			/// Sends the last string message passed to NotifyMessage(string) again.
			/// </summary>
			protected void ShowMessage(){
				NotifyMessage(message);
			}

			/// <summary>
			/// Exception notifications leave msgNotified unset, so ClearMessage blanks the
			/// messenger only after a string message.
			/// </summary>
			protected void NotifyMessage(NlsException e){
				Messenger.Notify(e);
			}
			protected void NotifyMessage(Exception e){
				Messenger.Notify(e);
			}
			protected void NotifyMessage(string message){
				this.message = message;
				Messenger.Notify(message);
				msgNotified = true;
			}
			/// <summary>
			/// Sends an empty string only while a string message is outstanding, then resets the
			/// flag.
			/// </summary>
			protected void ClearMessage(){
				if(msgNotified){
					Messenger.Notify(string.Empty);
					msgNotified = false;
				}
			}
			#endregion

			/// <summary>
			/// Listens to ItemSelected only while the field has focus; InActivate removes the same
			/// handler.
			/// </summary>
			private void Activate(){
				AttachRotaryKnob();
				itemizer.ItemSelected += new EventHandler(Item_Selected);
				ShowCandidates(); selectionField.Highlight();
			}
			
			private void InActivate(){
				DetachRotaryKnob();
				itemizer.ItemSelected -= new EventHandler(Item_Selected);
				HideCandidates();	ClearMessage();
			}

			/// <summary>
			/// Splits text on commas and removes every space, including spaces inside names. The
			/// last piece is added at the final character unless that character is a comma. So "a,
			/// b c," gives "a" and "bc", "a,,b" gives "a", "" and "b", and empty text gives an
			/// empty set.
			/// </summary>
			protected DescriptorSet ParseToDescriptorSet(string text){
				DescriptorSet dscSet = new DescriptorSet();
				string dscText = string.Empty;
				for(int i = 0; i < text.Length; i++){
					if(text.Substring(i, 1) == ","){
						dscSet.Add(new Descriptor(dscText)); dscText = string.Empty;
					}else{
						if(text.Substring(i, 1) != " ") dscText += text[i];
						if(i == text.Length - 1) dscSet.Add(new Descriptor(dscText));
					}
				}
				return dscSet;
			}

			/// <summary>
			/// Activation runs before GotFocus subscribers are told; on leave, InActivate runs
			/// before LostFocus.
			/// </summary>
			protected void EnableCoordinator(object sender, EventArgs e){
				Activate();	onGotFocus(this, e);
			}
			protected void DisableCoordinator(object sender, EventArgs e){
				InActivate();	onLostFocus(this, e);
			}

			/// <summary>
			/// Any exception from ValidateField is swallowed, so a value change raised by the field
			/// never passes a failure on.
			/// </summary>
			protected void NotifySelectionChange(object sender, System.EventArgs e){
				try{
					ValidateField();
				}
				catch(Exception){ }
			}

			private void selectionField_TextChanged(object sender, EventArgs e) {
				onTextChanged(this, e);
			}

			private void selectionField_KeyPress(object sender, KeyPressEventArgs e) {
				// Escape restores the last committed text, and marking it handled keeps the control
				// from acting on the key too.
				if (e.KeyChar == (char)Keys.Escape) { selectionField.Text = currentValue; selectionField.Highlight(); e.Handled = true; }
			}

			/// <summary>
			/// A value change reported by the proxy reloads the field text.
			/// </summary>
			protected void Value_Changed(object sender, EventArgs e){
				UpdateFieldText();
			}
			/// <summary>
			/// New candidates reset the page to 1. The itemizer is refreshed only while the field
			/// has focus; otherwise only the field's own item list is reloaded.
			/// </summary>
			protected void Candidates_Changed(object sender, EventArgs e){
				pageOfItemizer = 1;
				if(selectionField.Focused) UpdateCandidates();
				else GetCandidates();
			}

			protected static void Fallback(object sender, EventArgs args){}
	}
}
