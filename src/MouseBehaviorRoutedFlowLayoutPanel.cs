/*
 * A double-buffered flow layout panel that passes its mouse up, down, move and capture-change
 * events to its parent whenever the parent implements IMouseBehaviorRouter. Before forwarding,
 * each mouse position is converted from this panel's client coordinates to the parent's, by way of
 * screen coordinates. A new MouseEventArgs is then built with the button, click count and wheel
 * delta copied over. The same routing methods also implement IMouseBehaviorRouter for this panel,
 * so an event routed up from a child is passed on up the chain, with the point translated again at
 * each level. The original sender is kept throughout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMouseBehaviorRouter = Agilent.BELDEREX.GuiModels.IMouseBehaviorRouter;

namespace Agilent.BELDEREX.GuiModels {

  /// <summary>
  /// The implementation of Panel which behaves the same as one for Mouse event related behavior but 
  /// has an auto layout feature and explicite mouse event palgate facility to the parent control.
  /// </summary>
  public class MouseBehaviorRoutedFlowLayoutPanel : FlowLayoutPanel, IMouseBehaviorRouter {

    public MouseBehaviorRoutedFlowLayoutPanel() : base() {

      InitializeComponent();

      // Lets the panel paint through an off-screen buffer.
      DoubleBuffered = true;

    }

    /// <summary>
    /// Interface calls from a child arrive in this panel's client coordinates and continue upward
    /// through the same path as the panel's own events.
    /// </summary>
    void IMouseBehaviorRouter.RouteMouseUpToUpper( object sender, MouseEventArgs args ) {

      RouteMouseUpToUpper( sender, args );

    }

    void IMouseBehaviorRouter.RouteMouseDownToUpper( object sender, MouseEventArgs args ) {

      RouteMouseDownToUpper( sender, args );

    }

    void IMouseBehaviorRouter.RouteMouseMoveToUpper( object sender, MouseEventArgs args ) {
      
      RouteMouseMoveToUpper( sender, args );
      
    }
    
    /// <summary>
    /// The misspelled interface member name must stay as it is, because it is the name the
    /// interface declares.
    /// </summary>
    void IMouseBehaviorRouter.RouteMouseCpatureChangeToUpper( object sender, EventArgs args ) {
      
      RouteMouseCaptureChangeToUpper( sender, args );

    }

    protected void RouteMouseUpToUpper( object sender, MouseEventArgs args ) {
      
      // If the parent does not implement the interface, the chain ends here without error, and
      // only this panel's base handling runs.
      IMouseBehaviorRouter mediumRouter = Parent as IMouseBehaviorRouter;
            
      if ( mediumRouter != null ) {
        
        // Example: the point (10, 5) in a panel whose client origin is at screen (100, 200)
        // becomes screen (110, 205). If the parent's client origin is at screen (90, 180), the
        // forwarded point is (20, 25).
        Point screenPositionOfMouse = PointToScreen( new Point( args.X, args.Y ) );
        Point pointOnParentClient = Parent.PointToClient( screenPositionOfMouse );

        // The sender is passed on unchanged, so the top-level receiver still knows which control
        // started the event.
        mediumRouter.RouteMouseUpToUpper( sender, new MouseEventArgs( args.Button, args.Clicks, pointOnParentClient.X, pointOnParentClient.Y, args.Delta ) );
        
      }
      
    }
    
    protected void RouteMouseDownToUpper( object sender, MouseEventArgs args ) {
      
      IMouseBehaviorRouter mediumRouter = Parent as IMouseBehaviorRouter;
      
      if ( mediumRouter != null ) {
        
        Point screenPositionOfMouse = PointToScreen( new Point( args.X, args.Y ) );
        Point pointOnParentClient = Parent.PointToClient( screenPositionOfMouse );

        mediumRouter.RouteMouseDownToUpper( sender, new MouseEventArgs( args.Button, args.Clicks, pointOnParentClient.X, pointOnParentClient.Y, args.Delta ) );

      }

    }
    
    protected void RouteMouseMoveToUpper( object sender, MouseEventArgs args ) {
      
      IMouseBehaviorRouter mediumRouter = Parent as IMouseBehaviorRouter;
      
      if ( mediumRouter != null ) {
        
        Point screenPositionOfMouse = PointToScreen( new Point( args.X, args.Y ) );
        Point pointOnParentClient = Parent.PointToClient( screenPositionOfMouse );

        mediumRouter.RouteMouseMoveToUpper( sender, new MouseEventArgs( args.Button, args.Clicks, pointOnParentClient.X, pointOnParentClient.Y, args.Delta ) );

      }
      
    }
    
    protected void RouteMouseCaptureChangeToUpper( object sender, EventArgs args ) {
      
      IMouseBehaviorRouter mediumRouter = Parent as IMouseBehaviorRouter;
      
      if ( mediumRouter != null ) {
        
        // A capture change has no position, so EventArgs.Empty is sent in place of the original
        // arguments.
        mediumRouter.RouteMouseCpatureChangeToUpper( sender, EventArgs.Empty );

      }
      
    }

    protected override void OnMouseUp( MouseEventArgs args ) {
      // Routing runs before the base handler, so the parent chain sees the event before this
      // panel's own MouseUp subscribers.
      RouteMouseUpToUpper( this, args );
      base.OnMouseUp( args );
    }

    protected override void OnMouseDown( MouseEventArgs args ) {
      // The parent is notified of the press before this panel raises MouseDown.
      RouteMouseDownToUpper( this, args );
      base.OnMouseDown( args );
    }

    protected override void OnMouseMove( MouseEventArgs args ) {
      // Each move is translated and forwarded before the base handler raises MouseMove.
      RouteMouseMoveToUpper( this, args );
      base.OnMouseMove( args );
    }
    
    protected override void OnMouseCaptureChanged( EventArgs args ) {
      // Forwards the capture change first, then raises this panel's own event.
      RouteMouseCaptureChangeToUpper( this, args );
      base.OnMouseCaptureChanged( args );
    }

    /// <summary>
    /// Disposes the designer container, when present, before the base panel.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      
      if ( disposing && ( components != null ) ) {
        
        components.Dispose();
      
      }

      base.Dispose( disposing );
      
    }


    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
    }
    #endregion

    private System.ComponentModel.IContainer components;
  }
}
