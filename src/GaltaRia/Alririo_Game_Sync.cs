/*
 * Holds the app names, install path and launch argument for a game-sync overlay app, plus two
 * static install flags, which start as false.
 */
using System.Windows;

using System.Management;
namespace GaltaRia
{
    class Alririo_Game_Sync
    {
        public const string APP_OVERWOLF_NAME = "Overwolf";
        public const string APP_CALDEVAN_NAME = "RGB Light Sense - LOL";
        public const string OVERWOLF_INSTALL_PATH = "C:\\Program Files (x86)\\Overwolf\\OverwolfLauncher.exe";
        public const string RGB_LIGHT_SENSE_LAUNCH_COMMAND = "-launchapp <OVERWOLF_APP_ID>";
        public static bool IsInstalled_Overwolf;
        public static bool IsInstalled_CaldeVan;
    } }
