/*
 * Keeps a descriptor-set text field in step with a descriptor-set proxy and offers the proxy's
 * candidates for picking. When the field gets focus, the rotary knob is attached, the itemizer's
 * ItemSelected is hooked and the candidates are shown on the remembered page. Losing focus undoes
 * each of these and clears any posted text message. A choice made in the itemizer or in the
 * selector dialog goes into selectedItems, is mapped onto the candidates, sent to the proxy with
 * SetValues, and read back into the field text. The proxy's ValueChanged and CandidatesChanged
 * events refresh the text and the candidate cache.
 */
using System;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.Nls;
using System.Windows.Forms;
namespace Agilent.BELDEREX.GuiModels
{
[Serializable()]
public class DescriptorSetTextFieldCoordinator:FieldCoordinator,IDescriptorSetFieldCoordinator, ITextFieldCoordinator
	{
	/// <summary>
	/// The delegates start as the no-op Fallback so they can be raised without a null check. The
	/// default proxy is not subscribed to here; only the Proxy setter wires its events.
	/// </summary>
	public DescriptorSetTextFieldCoordinator(IDescriptorSetTextField textField):base(textField.Control)
		{
		if(textField == null) throw new ArgumentNullException();

		this.textField =textField;
		this.textField.Enter += this.EnableCoordinator;
		this.textField.Leave +=this.DisableCoordinator;
		this.textField.ButtonClicked += this.Button_Clicked;
		this.textField.TextChanged += this.textField_TextChanged;
		
		this.proxy = new DescriptorSetProxy();
		this.itemizer = new ItemizerBase();

		this.pageOfItemizer =1;
		this.msgNotified = false;

		this.selector = null;
		
		this.items = new object[0];
		this.selectedItems = new object[0];
		
		this.onGotFocus = new EventHandler(Fallback);
		this.onLostFocus = new EventHandler(Fallback);
		this.onValueChanged = new EventHandler(Fallback);
		this.onTextChanged = new EventHandler(Fallback);
		}
	
	public event EventHandler GotFocus
			{
			add{this.onGotFocus +=value;}
			remove{this.onGotFocus -= value;}
			}
		
	public event EventHandler LostFocus
			{
			add{this.onLostFocus +=value;}
			remove{this.onLostFocus -= value;}
			}
			
	public event EventHandler ValueChanged
			{
			add{this.onValueChanged += value;}
			remove{this.onValueChanged -=value;}
			}
	
	public event EventHandler TextChanged
			{
			add{this.onTextChanged +=value;}
			remove{this.onTextChanged -=value;}
			}
	
	IDescriptorSetProxy IDescriptorSetFieldCoordinator.Proxy
		{
		get
			{
			return this.proxy;
			}
		
		set
			{
			// Unhooks the old proxy so it no longer refreshes this field. The new value must not
			// be null, because it is subscribed to right away.
			if(this.proxy != null)
				{
				this.proxy.ValueChanged -= this.Value_Changed;
				this.proxy.CandidatesChanged -= this.Candidates_Changed;
				}
			this.proxy = value;
			this.proxy.ValueChanged += this.Value_Changed;
			this.proxy.CandidatesChanged += this.Candidates_Changed;
			// Loads the cache from the new proxy first, so the dialog and the itemizer see its
			// candidates; then shows the new proxy's value in the field.
			this.GetCandidates();
			this.UpdateFieldText();
			}
		}
		
	IMessenger ITextFieldCoordinator.Messenger
		{
		get
			{
			return this.Messenger;
			}
		
		set 
			{
			if(value != null) this.Messenger = value;
			}
		}
	
	IItemizer ITextFieldCoordinator.Itemizer
		{
		get
			{
			return this.itemizer;
			}
		
		set
			{
			if(value != null) this.itemizer = value;
			}
		}
	
	string ITextFieldCoordinator.FieldText
		{
		get {
			return this.textField.Text;
			}
		}
	
	bool ITextFieldCoordinator.FieldEnabled
		{
		get 
			{
			return this.textField.Enabled;
			}
		set
			{
			textField.Enabled = value;
			}
		}
		
	bool ITextFieldCoordinator.FieldFocused
		{
		get{
			return this.textField.Focused;
			}
		}
		
	bool ITextFieldCoordinator.FocusField()
		{
		return this.textField.Focus();
		}
		
	protected override System.Windows.Forms.Control GetFieldControl()
		{
		return this.textField.Control;
		}
	
	/// <summary>
	/// A knob press commits the field; each step moves the cursor by the step count, to the right
	/// as positive and to the left as negative.
	/// </summary>
	protected override void OnRotaryKnobClicked(object sender, EventArgs e)
		{
		this.textField.ValidateValue();
		}
	
	protected override void OnRotaryKnobSteppedRight(object sender, RotaryKnob.StepEventArgs e)
		{
		this.textField.MoveCursol((int)e.Step);
		}
		
	protected override void OnRotaryKnobSteppedLeft(object sender, RotaryKnob.StepEventArgs e)
		{
		this.textField.MoveCursol(-(int)e.Step);
		}
	
	protected void SetValues(IDescriptorSet dscSet)
		{
		// If the proxy rejects the set, the message is posted and the field text is reloaded from
		// the proxy's current value before rethrowing, so the field never keeps a rejected value.
		try
			{
			this.proxy.SetValues(dscSet);
			}
		catch(NlsException ex)
			{
			this.NotifyMessage(ex);
			this.UpdateFieldText();
			throw ex;
			}
		catch(Exception ex)
			{
			this.NotifyMessage(ex);
			this.UpdateFieldText();
			throw ex;
			}
		}
		
		protected void GetValues()
		{
		try
			{
			// The field text and selectedItems are both taken from the proxy's stored set, so the
			// next dialog opens with what the proxy accepted.
			IDescriptorSet dscSet = this.proxy.GetValues();
			this.selectedItems =	dscSet.ToArray();
			this.textField.Text = dscSet.ToString();
			}
		 catch(NlsException ex)
			{
			this.NotifyMessage(ex);
			throw ex;
			}
		 catch(Exception ex)
			{
			this.NotifyMessage(ex);
			throw ex;
			}
		}
		
		/// <summary>
		/// Only refreshes the items cache that the selector dialog uses; the itemizer is left
		/// alone.
		/// </summary>
		protected IDescriptorSet GetCandidates()
		{
		IDescriptorSet dscSet = this.proxy.GetCandidates();
		this.items = dscSet.ToArray();
		return dscSet;
		}
		
		private void ShowCandidates()
		{
		IDescriptorSet dscSet = this.GetCandidates();
		this.itemizer.CurrentPage = this.pageOfItemizer;
		this.itemizer.Items = dscSet.ToArray();
		}
		
		private void UpdateCandidates()
		{
		IDescriptorSet dscSet = this.GetCandidates();
		// The chained assignment sets both the itemizer and the remembered page back to 1.
		this.itemizer.CurrentPage = this.pageOfItemizer =1;
		this.itemizer.Items = dscSet.ToArray();
		}
		
		private void HideCandidates()
		{
		// Saves the page the user was on so the next activation shows it again.
		this.pageOfItemizer = this.itemizer.CurrentPage;
		this.itemizer.Items = null;
		}
	
	protected void UpdateFieldText()
		{
		this.GetValues();
		}
		
	private void NotifyMessage(NlsException e)
		{
		this.Messenger.Notify(e);
		}
		
	private void NotifyMessage(Exception e)
		{
		this.Messenger.Notify(e);
		}
		
	private void NotifyMessage(string message)
		{
		this.Messenger.Notify(message);
		this.msgNotified = true;
		}
		
	/// <summary>
	/// Sends an empty message only when a string message was posted since the last clear.
	/// </summary>
	private void ClearMessage()
		{
		if(this.msgNotified)
			{
			this.Messenger.Notify(String.Empty);
			this.msgNotified = false;
			}
		}
		
	private void Activate()
		{
		this.AttachRotaryKnob();
		this.itemizer.ItemSelected +=this.Item_Selected;
		
		this.ShowCandidates();
		
		}
	
	private void InActivate()
		{
		this.DetachRotaryKnob();
		this.itemizer.ItemSelected -=this.Item_Selected;
		
		this.HideCandidates();
		this.ClearMessage();
		}
		
	private void OpenItemSelector()
		{
		// Any earlier selector is disposed before a new one is built from the cached candidates
		// and current selection.
		if(this.selector != null) this.selector.Dispose();
		this.selector = new SeparatedItemSelector(this.items,this.selectedItems);
		try
			{
			this.selector.Owner = this.textField.ParentForm;
			this.selector.SetMessenger(this.Messenger);
			// Only OK commits: the picks are validated and the candidate list restarts on page 1.
			// The finally block disposes the dialog whether or not it was accepted.
			if(this.selector.ShowDialog() == DialogResult.OK)
				{
				this.selectedItems = this.selector.GetSelectedItems();
				this.ValidateValue();
				this.UpdateCandidates();
				}
			}
		finally
			{
			this.selector.Dispose();
			this.selector = null;
			}
		}
	
	/// <summary>
	/// Maps each selected object back onto the proxy's candidates so that matching candidate
	/// instances are used. For example, a descriptor equal to candidates[2] adds candidates[2]; a
	/// descriptor with no match is added as is; a non-descriptor object is wrapped as a new
	/// Descriptor built from its text.
	/// </summary>
	private IDescriptorSet GetSelectedItems()
		{
		IDescriptorSet candidates = this.proxy.GetCandidates();
		DescriptorSet result = new DescriptorSet();
		
		for(int i=0;i <this.selectedItems.Length;i++)
			{
			if(this.selectedItems[i] is IDescriptor)
				{
				int index = candidates.IndexOf(this.selectedItems[i] as IDescriptor);
				if(index >= 0) result.Add(candidates[index]);
				else result.Add(this.selectedItems[i] as IDescriptor);
				}
			else
				{
				result.Add(new Descriptor(this.selectedItems[i].ToString()));
				}
			}
			
		return result;
		}
	
	private void EnableCoordinator(object sender, EventArgs e)
		{
		this.Activate();
		this.onGotFocus(this,e);
		}
		
	private void DisableCoordinator(object sender, EventArgs e)
		{
		this.InActivate();
		this.onLostFocus(this, e);
		}
		
	protected void ValidateValue()
		{
		// Failures are already posted to the Messenger by SetValues and GetValues, so they are
		// swallowed here. ValidateField lets them propagate instead.
		try
			{
			this.ValidateField();
			}
		catch(Exception)
			{ 
			}
		}
		
	/// <summary>
	/// ValueChanged is raised only when the set and the read-back both succeed.
	/// </summary>
	public void ValidateField()
		{
		this.SetValues(this.GetSelectedItems());
		this.UpdateFieldText();
		this.onValueChanged(this, EventArgs.Empty);
		}
		
	private void Button_Clicked(object sender, EventArgs e)
		{
		// Taking focus first runs Enter and activation. If focus is refused, the dialog is not
		// opened.
		this.textField.Focus();	
		if(this.textField.Focused)
			{
			this.OpenItemSelector();
			}
		}
			
	private void textField_TextChanged(object sender, EventArgs e)
		{
		this.onTextChanged(this, e);
		}
		
	private void Value_Changed(object sender, EventArgs e)
		{
		this.UpdateFieldText();
		}
		
	/// <summary>
	/// Resets the page in both cases. A focused field updates the visible list now; an unfocused
	/// one only refreshes its cache until the next activation.
	/// </summary>
	private void Candidates_Changed(object sender, EventArgs e)
		{
		this.pageOfItemizer = 1;
		if(this.textField.Focused)this.UpdateCandidates();
		else this.GetCandidates();
		}
		
	protected void Item_Selected(object sender, EventArgs e)
		{
		// Only the first selected item is used, and it must be an IDescriptor or the cast throws.
		// The text is written before validation, and a successful validation then replaces it with
		// the proxy's value.
		if(this.itemizer.SelectedItems != null && this.itemizer.SelectedItems.Length >0)
			{
			IDescriptor dsc = (IDescriptor) this.itemizer.SelectedItems[0];
			this.textField.Text = dsc.ToString();
			this.selectedItems = new object[1]{dsc};
			this.ValidateValue();
			}
		}
	
	
	protected static void Fallback(object sender, EventArgs args)
		{
		
		}
	
	
	private IDescriptorSetTextField textField;
	private IDescriptorSetProxy proxy;
	private IItemizer itemizer;
	/// <summary>
	/// Itemizer page remembered across focus sessions, starting at 1.
	/// </summary>
	private int pageOfItemizer;
	private bool msgNotified;
	
	private SeparatedItemSelector selector;
	
	
	/// <summary>
	/// Cached candidates from the proxy, passed to the selector dialog.
	/// </summary>
	private object[] items;
	private object[] selectedItems;
	
	
	protected EventHandler onGotFocus;
	protected EventHandler onLostFocus;
	protected EventHandler onValueChanged;
	protected EventHandler onTextChanged;
	}

}
