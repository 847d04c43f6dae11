/*
 * Declares the event callback type that receives an array of string parameters.
 */
using System;

namespace LANTEBEX.GManager.Components {
    [Serializable()]
    public delegate void LantebexEventHandler(string[] parameters);
}
