/*
 * Base control for selection fields whose setters may be called from any thread. Setters,
 * Highlight and Focus call through private delegate fields: with no window handle they call the
 * protected virtual hooks directly, from OnHandleCreated they go through Control.Invoke, and after
 * OnHandleDestroyed they go direct again. Getters and hooks here return fixed defaults or do
 * nothing, so subclasses override both. Events live in protected fields seeded with no-op
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels {

  public class SelectionFieldBase : UserControl, ISelectionField {
    private Container components = null;
    /// <summary>
    /// Dispatch delegates read by the setters, Highlight and Focus; the constructor and both handle
    /// callbacks replace all eight together, so they always share one routing.
    /// </summary>
    private SettingTextMethod settingText;
    private SettingItemsMethod settingItems;
    private SettingIntegerMethod settingSelectedIndex;
    private SettingIntegerMethod settingSelectionStart;
    private SettingIntegerMethod settingSelectionLength;
    private SelectingAllMethod selectingAll;
    private FocusingMethod focusing;
    private SettingDrawModeMethod settingDrawMode;

    /// <summary>
    /// Backing fields for the events below; each starts as a Fallback delegate, so code that raises
    /// one needs no null check.
    /// </summary>
    protected EventHandler onFocusEntered;
    protected EventHandler onFocusLeft;
    protected EventHandler onSelectionChanged;
    protected CancelEventHandler onValueValidating;
    protected EventHandler onTextChanged;
    protected KeyPressEventHandler onKeyPress;
    protected DrawItemEventHandler onDrawItem;

    protected override void Dispose(bool disposing){
      if( disposing ){
	if(components != null){
	  components.Dispose();
	}
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent(){
      this.SuspendLayout();
	// SelectionFieldBase
      this.Name = "SelectionFieldBase";
      this.ResumeLayout(false);
    }

    public SelectionFieldBase(){
      InitializeComponent();
      onFocusEntered = new EventHandler(Fallback);
      onFocusLeft = new EventHandler(Fallback);
      onSelectionChanged = new EventHandler(Fallback);
      onValueValidating = new CancelEventHandler(Fallback);
      onTextChanged = new EventHandler(Fallback);
      onKeyPress = new KeyPressEventHandler(Fallback);
      onDrawItem = new DrawItemEventHandler(Fallback);
      // Routing is direct here, since no handle exists yet and Control.Invoke cannot marshal
      // without one.
      settingText = new SettingTextMethod(SetText);
      settingItems = new SettingItemsMethod(SetItems);
      settingSelectedIndex = new SettingIntegerMethod(SetSelectedIndex);
      settingSelectionStart = new SettingIntegerMethod(SetSelectionStart);
      settingSelectionLength = new SettingIntegerMethod(SetSelectionLength);
      selectingAll = new SelectingAllMethod(SetHighlight);
      focusing = new FocusingMethod(FocusField);      
      settingDrawMode = new SettingDrawModeMethod(SetDrawMode);
    }

    // Events.
    public event EventHandler Enter{
      // These declarations hide the inherited Control events of the same name, so handlers added
      // through this type land in the fields above rather than in the base events.
      add{onFocusEntered += value;}
      remove{onFocusEntered -= value;}
    }
    public event EventHandler Leave{
      add{onFocusLeft += value;}
      remove{onFocusLeft -= value;}
    }
    public event EventHandler ValueChanged{
      add{onSelectionChanged += value;}
      remove{onSelectionChanged -= value;}
    }
    public event CancelEventHandler Validating{
      add{onValueValidating += value;}
      remove{onValueValidating -= value;}
    }

    public event System.EventHandler TextChanged{
      add{onTextChanged += value;}
      remove{onTextChanged -= value;}
    }
    public event KeyPressEventHandler KeyPress{
      add{onKeyPress += value;}
      remove{onKeyPress -= value;}
    }
    public event DrawItemEventHandler DrawItem{
      add{onDrawItem += value;}
      remove{onDrawItem -= value;}
    }

    // Properties.
    public override string Text{
      // Reads always give an empty string; writes only reach SetText, which ignores the value
      // unless it is overridden.
      get{return string.Empty;}
      set{settingText(value);}
    }
    public virtual int SelectedIndex{
      // Until overridden the integer getters give -1; a setter called from another thread after
      // handle creation blocks until the UI thread has run the hook.
      get{return -1;}
      set{settingSelectedIndex(value);}
    }
    public virtual int SelectionStart{
      get{return -1;}
      set{settingSelectionStart(value);}
    }
    public virtual int SelectionLength{
      get{return -1;}
      set{settingSelectionLength(value);}
    }
    public virtual bool SelectionOnly{
      get{return false;}
      set{}
    }
    public virtual DrawMode DrawMode{
      get{return DrawMode.Normal;}
      set{settingDrawMode(value);}
    }
    public virtual object[] Items{
      get{return new object[0];}
      set{settingItems(value);}
    }
    public Control Control{
      get{return this;}
    }

    // Methods.
    public virtual void ValidateValue(){}
    public void Highlight(){
      selectingAll();
    }
    public virtual void ChangeSelectedItem(int step){}
    /// <summary>
    /// Hides Control.Focus for calls made through this type and returns what FocusField reports,
    /// which is false unless overridden.
    /// </summary>
    public bool Focus(){
      return focusing();
    }

    // Invoked by the main thread.
    protected virtual bool FocusField(){return false;}
    /// <summary>
    /// Hooks for subclasses; before handle creation or after its destruction they run on the
    /// caller's thread, otherwise on the thread that owns the handle.
    /// </summary>
    protected virtual void SetText(string text){}
    protected virtual void SetItems(object[] items){}
    protected virtual void SetSelectedIndex(int index){}
    protected virtual void SetSelectionStart(int index){}
    protected virtual void SetSelectionLength(int length){}
    protected virtual void SetHighlight(){}
    protected virtual void SetDrawMode(DrawMode mode){}
    // Invoked by the non-main thread.
    private void InvokeSetText(string text){
      // Invoke blocks until the call has run on the handle's thread, or runs it at once when
      // already there; the argument travels in an object array.
      Invoke(new SettingTextMethod(SetText), new object[] { text });
    }
    private bool InvokeFocus(){
      // Invoke hands back FocusField's result boxed as object, hence the cast.
      return (bool)Invoke(new FocusingMethod(FocusField));
    }
    private void InvokeSetItems(object[] items){
      Invoke(new SettingItemsMethod(SetItems), new object[] { items });
    }
    private void InvokeSetSelectedIndex(int index){
      Invoke(new SettingIntegerMethod(SetSelectedIndex), new object[] { index });
    }
    private void InvokeSetSelectionStart(int index){
      Invoke(new SettingIntegerMethod(SetSelectionStart), new object[] { index });
    }
    private void InvokeSetSelectionLength(int length){
      Invoke(new SettingIntegerMethod(SetSelectionLength), new object[] { length });
    }
    private void InvokeSetHighlight(){
      Invoke(new SelectingAllMethod(SetHighlight));
    }
    private void InvokeSetDrawMode(DrawMode mode){
      Invoke(new SettingDrawModeMethod(SetDrawMode), new object[] { mode });
    }
    protected static void Fallback(object sender, EventArgs args){}
    protected static void Fallback(object sender, CancelEventArgs args){}
    protected static void Fallback(object sender, MouseEventArgs args){}
    private static void Fallback(object sender, KeyPressEventArgs args){}
    private static void Fallback(object sender, DrawItemEventArgs args){}

    // Delegation on delegates -
    protected override void OnHandleCreated(EventArgs e){
      base.OnHandleCreated(e);
      // The handle now exists, so every dispatch delegate switches to its Invoke wrapper.
      settingText = new SettingTextMethod(InvokeSetText);
      settingItems = new SettingItemsMethod(InvokeSetItems);
      settingSelectedIndex = new SettingIntegerMethod(InvokeSetSelectedIndex);
      settingSelectionStart = new SettingIntegerMethod(InvokeSetSelectionStart);
      settingSelectionLength = new SettingIntegerMethod(InvokeSetSelectionLength);
      selectingAll = new SelectingAllMethod(InvokeSetHighlight);
      focusing = new FocusingMethod(InvokeFocus);
      settingDrawMode = new SettingDrawModeMethod(InvokeSetDrawMode);
    }
    protected override void OnHandleDestroyed(EventArgs e){
      base.OnHandleDestroyed(e);      
      // Invoke would fail without a handle, so routing returns to direct calls; if the handle is
      // created again, OnHandleCreated switches it back.
      settingText = new SettingTextMethod(SetText);
      settingItems = new SettingItemsMethod(SetItems);
      settingSelectedIndex = new SettingIntegerMethod(SetSelectedIndex);
      settingSelectionStart = new SettingIntegerMethod(SetSelectionStart);
      settingSelectionLength = new SettingIntegerMethod(SetSelectionLength);
      selectingAll = new SelectingAllMethod(SetHighlight);
      focusing = new FocusingMethod(FocusField);
      settingDrawMode = new SettingDrawModeMethod(SetDrawMode);
    }

    // Implementation of ISelectionField interface.
    bool ISelectionField.Enabled{
      get{return Enabled;}
      set{Enabled = value;}
    }
    bool ISelectionField.Visible{
      get{return Visible;}
    }
    Form ISelectionField.ParentForm{
      get{return ParentForm;}
    }

    private delegate bool FocusingMethod();
    private delegate void SelectingAllMethod();
    private delegate void SettingDrawModeMethod(DrawMode mode);
    private delegate void SettingIntegerMethod(int i);
    private delegate void SettingItemsMethod(object[] items);
    private delegate void SettingTextMethod(string text);
  }
} // End of Namespace.
