/*
 * Wraps a single value of any type so an event can pass it to handlers.
 */
using System;
using System.ServiceModel;
using Microsoft.Win32;

namespace LANTEBEX.Util.Mtclwcp
{
  public class DataEventArgs<T> : EventArgs
  {
    private T _t;
    public DataEventArgs(T t) { _t = t; }

    public T Value { get { return _t; } }
  }
}
