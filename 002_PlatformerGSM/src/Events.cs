/*
 * Routes named events through one static table: Subscribe chains each Handler onto a multicast
 * delegate stored under a string or enum name, Unsubscribe takes it off and drops the name once
 * none remain, and Publish wraps sender and data in an Event and calls that name's handlers in the
 * order they were added.
 */
using System;
using System.Collections.Generic;

/// this is an implementation of an event router

public class EventRouter
{
    /// <summary>
    /// Enum overloads key by ToString, so an enum member and a string of the same text share one
    /// set of handlers.
    /// </summary>
    static Dictionary <string, Delegate> handlers = new Dictionary<string, Delegate>();
    public delegate void Handler( Event e );
    public class Event
    {
        public string Type;
        public object Sender;
        public object[] Data;
    }
    public static void Subscribe( Enum evt, Handler h )
    {
        Subscribe( evt.ToString(), h );
    }

    public static void Subscribe( string evt, Handler h )
    {
        if( !handlers.ContainsKey( evt ) ) handlers.Add( evt, null );
        handlers[evt] = handlers[evt] as Handler + h;
    }

    public static void Unsubscribe( Enum evt, Handler h )
    {
        Unsubscribe( evt.ToString(), h );
    }

    public static void Unsubscribe( string evt, Handler h )
    {
        if( handlers.ContainsKey( evt ) )
        {
            handlers[evt] = handlers[evt] as Handler - h;
            if( handlers[evt] == null ) handlers.Remove( evt );
        }
    }

    public static void Publish( Enum evt, object sender )
    {
        Publish( evt.ToString(), sender, null );
    }

    public static void Publish( Enum evt, object sender, params object[] data )
    {
        Publish( evt.ToString(), sender, data );
    }

    public static void Publish( string evt, object sender )
    {
        Publish( evt, sender, null );
    }

    public static void Publish( string evt, object sender, params object[] data )
    {
        Delegate h;
        // Publishing a name with no subscribers finds no entry and does nothing.
        if( handlers.TryGetValue( evt, out h ) )
        {
            Event e = new Event();
            e.Type = evt;
            e.Sender = sender;
            // Missing or empty data leaves Data null, never a zero-length array.
            if (data != null && data.Length>0) e.Data  = data;
            Handler h2 = h as Handler;
            h2( e );
        }
    }

    public static void Clear()
    {
        handlers.Clear();
    }
}
