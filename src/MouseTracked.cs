/*
 * Stages of a tracked mouse gesture, including drag start, move, end and abort, and its handler.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
    public enum MouseTrackState
    {
        None,
        Down,
        Up,
        Clicked,
        Move,
        DragStart,
        DragMove,
        DragEnd,
        DragAbort
    }

    public delegate void MouseTrackedEventHandler(Object sender, MouseTrackedEventArgs args);
}
