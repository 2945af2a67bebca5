/*
 * Signature for handlers that receive a sender object and RawKeyEventArgs.
 */
using System;

namespace RGB_Light_Sense.GaltaRia.Alririo_Library
{
    public delegate void RawKeyEventHandler(Object sender, RawKeyEventArgs args); 
}
