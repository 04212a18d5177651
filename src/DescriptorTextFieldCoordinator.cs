/*
 * Keeps a single-descriptor text field in step with a descriptor proxy, with the value edited as
 * script text. Committing sends the typed text to the proxy as a script; the field then shows the
 * proxy's script, or the descriptor's text when the proxy returns no script. The proxy's
 * ValueChanged event refreshes the field the same way. While focused, the itemizer shows two fixed
 * commands, Copy and Select All, instead of candidates, and the rotary knob moves the cursor or
 * commits.
 */
using System;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.Nls;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
[Serializable()]
public class DescriptorTextFieldCoordinator:FieldCoordinator,IDescriptorFieldCoordinator, ITextFieldCoordinator
	{
	/// <summary>
	/// The constants are compile-time values, so this array gets both strings even though they are
	/// declared after it.
	/// </summary>
	private static readonly string[] copyGroup =new string[]{Copy,SelectAll};
	private const string Copy ="Copy";
	private const string SelectAll ="Select All";

	/// <summary>
	/// The event delegates start as the no-op Fallback, so they can be raised with no null check.
	/// </summary>
	public DescriptorTextFieldCoordinator(ITextField textField):base(textField.Control)
		{
		if(textField == null) throw new ArgumentNullException();

		this.textField =textField;
		this.textField.Enter += new EventHandler(this.EnableCoordinator);
		this.textField.Leave +=new EventHandler(this.DisableCoordinator);
		this.textField.TextChanged += new EventHandler(this.textField_TextChanged);
		
		this.proxy = new DescriptorProxy();
		this.itemizer = new ItemizerBase();
		this.pageOfItemizer =1;
		this.msgNotified = false;

		this.onGotFocus = new EventHandler(Fallback);
		this.onLostFocus = new EventHandler(Fallback);
		this.onValueChanged = new EventHandler(Fallback);
		this.onTextChanged = new EventHandler(Fallback);
		}
	
	public event EventHandler GotFocus
			{
			add{this.onGotFocus+=value;}
			remove{this.onGotFocus-= value;}
			}
		
	public event EventHandler LostFocus
			{
			add{this.onLostFocus+=value;}
			remove{this.onLostFocus-= value;}
			}
			
	public event EventHandler ValueChanged
			{
			add{this.onValueChanged+= value;}
			remove{this.onValueChanged-=value;}
			}
	
	public event EventHandler TextChanged
			{
			add{this.onTextChanged+=value;}
			remove{this.onTextChanged -= value;}
			}
	
	IDescriptorProxy IDescriptorFieldCoordinator.Proxy
		{
		get
			{
			return this.proxy;
			}
		
		set
			{
			// A null value installs a fresh unsubscribed DescriptorProxy and returns early, so the
			// field text is not refreshed in that case.
			if(this.proxy != null){this.proxy.ValueChanged -=this.Value_Changed;}
			if(value == null) {this.proxy = new DescriptorProxy(); return;}
			else 
				{
				this.proxy = value;
				this.proxy.ValueChanged += new EventHandler(this.Value_Changed);
				}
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
		get {
			return this.textField.Enabled;
			}
		
		set {
			this.textField.Enabled = value;
			}
		}
		
	bool ITextFieldCoordinator.FieldFocused
		{
		get {
			return this.textField.Focused;
			}
		}
		
	bool ITextFieldCoordinator.FocusField()
		{
		return this.textField.Focus();
		}
		
	/// <summary>
	/// Passes the typed text to the proxy as a script and raises ValueChanged; on failure the
	/// message is sent and the exception propagates.
	/// </summary>
	public void ValidateField()
		{
		this.SetScript(textField.Text);
		this.onValueChanged(this, EventArgs.Empty);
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
	
	/// <summary>
	/// The field is refreshed only after the proxy accepts the script. A rejection posts the
	/// message and propagates to ValidateField, so ValueChanged is not raised.
	/// </summary>
	private void SetScript(string text)
		{
		try
			{
			this.proxy.SetScript(text); 
			this.UpdateFieldText();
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
	
	private void SetValue(IDescriptor dsc)
		{
		try
			{
			this.proxy.SetValue(dsc); 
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
	/// A null script falls back to the descriptor's own text. Errors here are posted but not
	/// rethrown, so refreshes from ValueChanged never throw.
	/// </summary>
	private void GetScript()
		{
		try
			{
			string script = this.proxy.GetScript();
			if(script == null)this.GetValue();
			else this.textField.Text = script;
			}
		 catch(NlsException ex)
			{
			this.NotifyMessage(ex);
			}
		 catch(Exception ex)
			{
			this.NotifyMessage(ex);
			}
		}
	private void GetValue()
		{
		IDescriptor dsc = this.proxy.GetValue();
		this.textField.Text = dsc.ToString();
		}
	
	private void UpdateFieldText()
		{
		this.GetScript();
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
		
	private void ClearMessage()
		{
		if(this.msgNotified)
			{
			this.Messenger.Notify(String.Empty);
			this.msgNotified = false;
			}
		}
		
	/// <summary>
	/// The page is restored from the last session, but the items are always the same two commands.
	/// </summary>
	private void ShowCandidates()
		{
		this.itemizer.CurrentPage =this.pageOfItemizer;
		this.itemizer.Items = copyGroup;
		}
		
	private void HideCandidates()
		{
		this.pageOfItemizer = this.itemizer.CurrentPage;
		this.itemizer.Items = null;
		}
	private void Activate()
		{
		this.AttachRotaryKnob();
		this.itemizer.ItemSelected += new EventHandler(this.Item_Selected);
		this.ShowCandidates();
		}
	
	private void InActivate()
		{
		this.DetachRotaryKnob();
		// A new delegate for the same method compares equal, so this removes the handler added in
		// Activate.
		this.itemizer.ItemSelected -=new EventHandler(this.Item_Selected);
		this.HideCandidates();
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
		
	private void textField_TextChanged(object sender, EventArgs e)
		{
		this.onTextChanged(this, e);
		}
		
	private void Value_Changed(object sender, EventArgs e)
		{
		this.UpdateFieldText();
		}
	
	/// <summary>
	/// Picks are matched on their text against the two command strings; any other item is ignored.
	/// </summary>
	private void Item_Selected(object sender, EventArgs e)
		{
		if(this.itemizer.SelectedItems !=null && this.itemizer.SelectedItems.Length >0)
			{
			switch(this.itemizer.SelectedItems[0].ToString())
				{
				case Copy:
				this.textField.Copy();
				break;
				
				case SelectAll:
				this.textField.Highlight();
				break;
				}
			}
		}
	
	protected static void Fallback(object sender, EventArgs args)
		{
		
		}
	
	
	
	private ITextField textField;
	private IDescriptorProxy proxy;
	private IItemizer itemizer;
	private int pageOfItemizer;
	
	private bool msgNotified;
	
	protected EventHandler onGotFocus;
	protected EventHandler onLostFocus;
	protected EventHandler onValueChanged;
	protected EventHandler onTextChanged;	
	}

}
