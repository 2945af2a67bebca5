/*
 * Holds one set of lighting values (effect index, red, green, blue, brightness and speed) plus a
 * flag, all public and mutable, which Reset_Restore_Info returns to zero and false.
 */
using System.Net.Sockets;
using System.Windows;
using GaltaRia;

#pragma warning disable IDE1006 // Naming Styles
namespace GaltaRia
{
    class Alririo_Lighting_Hub_Restore_Info
    {
        public int Restore_Light_Effect_Index;
        public int Restore_R;
        public int Restore_G;
        public int Restore_B;
        public int Restore_Brightness;
        public int Restore_Speed;
        public bool Is_Loss_Control;

        /// <summary>
        /// Gives every field the same value a new instance starts with, so a reused object keeps
        /// nothing from earlier settings.
        /// </summary>
        public void Reset_Restore_Info()
        {
            Restore_Light_Effect_Index = 0;
            Restore_R = 0;
            Restore_G = 0;
            Restore_B = 0;
            Restore_Brightness = 0;
            Restore_Speed = 0;
            Is_Loss_Control = false;
        }
    }
}
