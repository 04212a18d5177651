/*
 * Tells when a control has fully gained or lost focus by recording its Enter, Leave, Validating
 * and Validated events on a stack. Each Leave or Validated checks the most recent events against
 * the expected lost-focus order, which depends on CausesValidation. A match clears the stack and
 * raises LostFocusSequenceCompleted. An Enter raises GotFocusSequenceCompleted the first time; an
 * Enter while focus is still held raises ValidationCanceled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Agilent.BELDEREX.GuiModels
{
public class FocusEventSequenceWatcher
	{
	public enum FocusingEvent{ Enter, Leave, Validating, Validated}
	
	private static  readonly FocusingEvent[] gotFocusSeq ={FocusingEvent.Enter};
	/// <summary>
	/// Stack.ToArray lists the newest event first, so this matches the events Leave, Validating and
	/// Validated fired in that order.
	/// </summary>
	private static  readonly FocusingEvent[] lostFocusSeq ={FocusingEvent.Validated, FocusingEvent.Validating,FocusingEvent.Leave};
	private static  readonly FocusingEvent[] lostFocusSeqWithoutValidation ={FocusingEvent.Leave};
	
	public FocusEventSequenceWatcher(Control target)
		{
		if(target == null) throw new ArgumentNullException();
		this.target = target;
		
		this.target.Enter += new EventHandler(this.target_Enter);
		this.target.Leave += new EventHandler(this.target_Leave);
		this.target.Validating += new CancelEventHandler(this.target_Validating);
		this.target.Validated += new EventHandler(this.target_Validated);
		
		this.hasFocused = false;
		this.eventSeq = new Stack<FocusingEvent>();
		
		this.onGotFocus = new EventHandler(FocusEventSequenceWatcher.Fallback);
		this.onLostFocus = new EventHandler(FocusEventSequenceWatcher.Fallback);
		this.onValidationCanceled = new EventHandler(FocusEventSequenceWatcher.Fallback);
		}

	public event EventHandler GotFocusSequenceCompleted
		{
		add
			{
			this.onGotFocus += value;
			}
		
		remove
			{
			this.onGotFocus -= value;
			}
		}
	
	public event EventHandler LostFocusSequenceCompleted
		{
		add
			{
			this.onLostFocus += value;
			}
		
		remove
			{
			this.onLostFocus -= value;
			}
		}
	
	public event EventHandler ValidationCanceled
		{
		add
			{
			this.onValidationCanceled += value;
			}
		
		remove
			{
			this.onValidationCanceled -= value;
			}
		}
		
	/// <summary>
	/// Resets the watcher so the next Enter counts as a fresh gain of focus.
	/// </summary>
	public void EventSeqClear()
		{
		this.eventSeq.Clear();
		this.hasFocused = false;
		}
		
	private void JudgeGotFocus()
		{
		// The stack is not cleared when focus is gained, so Enter must be the newest entry. For
		// example, if the stack holds Leave then Enter with no completed loss, hasFocused is still
		// true and ValidationCanceled is raised.
		if(this.IsGotFocusSequenceEqual())
			{
			if(!this.hasFocused)
				{
				this.hasFocused = true;
				this.onGotFocus(this,EventArgs.Empty);
				}
			else
				{
				this.onValidationCanceled(this,EventArgs.Empty);
				}
			}
		}
	
	private void JudgeLostFocus()
		{
		if(this.IsLostFocusSequenceEqual(GetLostFocusSequence()))
			{
			this.eventSeq.Clear();
			this.hasFocused = false;
			this.onLostFocus(this, EventArgs.Empty);
			}
		}

	private FocusingEvent[] GetLostFocusSequence()

		{
		// With validation, Leave alone does not match, because Validated must be newest. The loss
		// completes on Validated, so a cancelled Validating never completes it.
		return this.target.CausesValidation?lostFocusSeq:lostFocusSeqWithoutValidation;
		}
	
	private bool IsGotFocusSequenceEqual()
		{
		FocusingEvent[] currentSeq = this.eventSeq.ToArray();
		
		// Compares only the newest entries. For example, pushes of Enter, Leave, Validating and
		// Validated give [Validated, Validating, Leave, Enter], and its first three entries match
		// lostFocusSeq.
		if(currentSeq.Length >= gotFocusSeq.Length)
			{
			for(int i=0;i< gotFocusSeq.Length;i++)
				{
				if(!currentSeq[i].Equals(gotFocusSeq[i]))
					{
					return false;
					}
				}
			return true;
			}
		return false;
		}
	
	private bool IsLostFocusSequenceEqual(FocusingEvent[] lostSeq)
		{
		FocusingEvent[] currentSeq = this.eventSeq.ToArray();
		
		if(currentSeq.Length >= lostSeq.Length)
			{
			for(int i=0;i< lostSeq.Length;i++)
				{
				if(!currentSeq[i].Equals(lostSeq[i]))
					{
					return false;
					}
				}
			return true;
			}
		return false;
		}
	
	
	private void target_Enter(object sender, EventArgs args)
		{
		this.eventSeq.Push(FocusingEvent.Enter);
		this.JudgeGotFocus();
		}
	
	private void target_Leave(object sender, EventArgs args)
		{
		this.eventSeq.Push(FocusingEvent.Leave); 
		this.JudgeLostFocus();
		}
	
	private void target_Validating(object sender, CancelEventArgs args)
		{
		this.eventSeq.Push(FocusingEvent.Validating);
		}
	
	private void target_Validated(object sender, EventArgs args)
		{
		this.eventSeq.Push(FocusingEvent.Validated);
		this.JudgeLostFocus();
		}
	
	
	private static void Fallback(object sender ,EventArgs args)
		{
		
		}
		
	private  Control target;	
	private bool hasFocused;
	private Stack<FocusingEvent> eventSeq;

	private EventHandler onGotFocus;
	private EventHandler onLostFocus;
	private EventHandler onValidationCanceled;

	}

}
