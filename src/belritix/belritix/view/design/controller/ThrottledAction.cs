/*
 * Runs a callback through a QueuingCallbackThrottle built with the given interval in milliseconds.
 * Every invoke overload ends in invoke(Action), which offers a closure to the throttle's
 * processFwd; when that returns true, fireImmediate has the throttle force doImmediateCallback.
 * The callback can be set in the constructor or later through the write-only property.
 */
using jalrofen.apps.view;
using jalrofen.system;
using System;

namespace ixsavo.view.design.controller
{
	/// <summary>
	/// Delegates additional scrubber move actions so as the throttle processor doesn't overload the main thread.
	/// </summary>
	class ThrottledAction<T>
	{
		readonly QueuingCallbackThrottle throttle;

		public Action<T> callback
		{
			set { this.throttleCallback = value; }
		}
		Action<T> throttleCallback;

		public ThrottledAction( int millis )
		{
			this.throttle = new QueuingCallbackThrottle( millis );
		}

		public ThrottledAction( int millis, Action<T> callback ) : this( millis ) { this.throttleCallback = callback; }

		public void call( T data ) => this.invoke( data );

		/// <summary>
		/// forceImmediate skips processFwd and goes straight to the forced run.
		/// </summary>
		public void invoke( bool forceImmediate = false )
		{
			if( forceImmediate ) // properties panel .. hacky.
			{
				this.fireImmediate();
				return;
			}

			// Without data the callback receives default(T).
			this.invoke( () => this.throttleCallback( default(T) ) );
		}

		public void invoke( T data )
		{
			this.invoke( () => this.throttleCallback( data ) );
		}

		public void invoke( Action a )
		{
			bool invoked = this.throttle.processFwd( a );

			if( invoked )
				this.fireImmediate();
		}

		public void fireImmediate()
		{
			this.throttle.force( this.doImmediateCallback );
		}

		/// <summary>
		/// A null callback makes the forced run a no-op.
		/// </summary>
		void doImmediateCallback()
		{
			// Callback
			if( this.throttleCallback != null )
			{
			    this.throttleCallback( default(T) );
			}
		}
	}
}
