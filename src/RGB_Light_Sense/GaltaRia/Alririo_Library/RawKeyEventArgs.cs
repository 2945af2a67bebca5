using System;

namespace RGB_Light_Sense.GaltaRia.Alririo_Library
{
    /// <summary>
    /// Event data of RawKeyEventHandler; no member of it is read.
    /// </summary>
    public class RawKeyEventArgs : EventArgs
    {
    }
}
