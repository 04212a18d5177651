/*
 * Declares two grid types. The first is a read-only event-argument pair holding a collection
 * change action and the index of the affected item. The second is a serializable NlsException that
 * carries a size. The exception writes its size under a qualified key when serialized, reads it
 * back in its serialization constructor, and passes it as the only argument of its message.
 */
using System;

using System.ComponentModel;

using Agilent.BELDEREX.Nls;



namespace Agilent.BELDEREX.GuiModels {



  public class GridCollectionChangeEventArgs {

    public GridCollectionChangeEventArgs( CollectionChangeAction action, int changeItemIndex ) {

      this.action = action;

      this.changeItemIndex = changeItemIndex;

    }



    public CollectionChangeAction Action {

      get {

        return action;

      }

    }



    public int ChangeItemIndex {

      get {

        return changeItemIndex;

      }

    }
    

    private CollectionChangeAction action;

    private int changeItemIndex;

  }



  [ Serializable ]
  public class GridDataOutOfSizeException : NlsException {

    public GridDataOutOfSizeException( int size ) {

      this.size = size;

    }



    public GridDataOutOfSizeException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context ) {

      // Must use the same qualified key as GetObjectData, or the stored size cannot be found
      // during deserialization.
      size = info.GetInt32( Qualify( "size" ) );

    }



    public int Size {

      get {

        return size;

      }

    }



    public override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) {

      base.GetObjectData( info, context );

      info.AddValue( Qualify( "size" ), size );

    }

    

    protected override NlsMessage CreateNlsMessage( string key ) {

      // The size is the single message argument; for example, a size of 10 is handed to NlsMessage
      // as { 10 }.
      return new NlsMessage( key, new object[] { size } );

    }

    

    private int size;

  }

}
