using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CalleVik;
using GaltaRia;

namespace CaldeVan
{
    /// <summary>
    /// The language lists, applying a setting to the devices, switching one device and the demo
    /// window's lighting cues.
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string LANGUAGE_DICTIONARY = "pack://application:,,,/Language/en-US.xaml";
        private Alririo_Lighting_Demo_Effect Demo_Lighting_Effect;

        /// <summary>
        /// Loads the language dictionary into the window's resources and publishes it for the
        /// pages, which merge it.
        /// </summary>
        private void SetAppLanguage()
        {
            // ResourceDic is assigned before the merge so the pages can merge the same instance.
            // Each call adds another merged dictionary, and the one added last wins any key
            // lookup.
            ResourceDic = new ResourceDictionary { Source = new Uri(LANGUAGE_DICTIONARY) };
            this.Resources.MergedDictionaries.Add(ResourceDic);
        }

        private List<string> Get_Language_List(params string[] keys)
        {
            var list = new List<string>();
            foreach (string key in keys)
            {
                // The lookup also searches the merged dictionaries. A key missing from them gives
                // null, and ToString then throws a NullReferenceException.
                list.Add(this.Resources[key].ToString());
            }
            return list;
        }

        /// <summary>
        /// Gives the list to the combobox, keeping its selection; the first entry when it had none.
        /// </summary>
        private static void Set_Combobox_List(ComboBox combobox, List<string> list)
        {
            // The index is read before ItemsSource is replaced, because replacing the source can
            // reset the selection. For example, an old index of 5 against the 2-item music list
            // becomes 0.
            int selected_index = combobox.SelectedIndex;
            combobox.ItemsSource = list;
            combobox.SelectedIndex = (selected_index >= 0 && selected_index < list.Count) ? selected_index : 0;
        }

        private void Alririo_Set_Lighting_Mode_Language()
        {
            Lighting_Mode_List = Get_Language_List("Mode_Basic", "Mode_Music", "Mode_Screen", "Mode_Game");
            Set_Combobox_List(combobox_Lighting_Mode, Lighting_Mode_List);
        }

        /// <summary>
        /// The basic effects in the order of the GB100 effect codes.
        /// </summary>
        private void Alririo_Set_Basic_Light_Effect_List_Language()
        {
            Lighting_Effect_List = Get_Language_List("Effect_Static", "Effect_Breathing", "Effect_Filling", "Effect_Motion_Point",
                "Effect_Shifting", "Effect_Spectrum", "Effect_Star", "Effect_Wave", "Effect_Zoom");
            Set_Combobox_List(LightingEffect_combobox, Lighting_Effect_List);
        }

        /// <summary>
        /// The light-bar styles of music sync, in the order of Alririo_Music_Sync's MUSIC_STYLE_
        /// constants.
        /// </summary>
        private void Alririo_Set_Music_LightBar_Effect_List_Language()
        {
            Set_Combobox_List(LightingEffect_combobox, Get_Language_List("Music_Effect_Light_Bar", "Music_Effect_Breathing"));
        }

        private void Alririo_Set_Music_Style_List_Language()
        {
            Music_Style_List = Get_Language_List("Music_Style_Pop", "Music_Style_Rock", "Music_Style_Classical");
            Set_Combobox_List(combobox_Music_Style, Music_Style_List);
        }

        /// <summary>
        /// Stops whatever lights the devices, then applies the applied mode: 0 the basic effect,
        /// 1 music sync, 2 screen sync; in 3 the game companion drives the devices.
        /// </summary>
        private void Apply_Current_Setting_to_Connected_Devices()
        {
            // Every source that can drive the lights is stopped first, so only one of them runs
            // afterwards. With mode 3 or any unknown mode, nothing is restarted here.
            _Alririo_KB_Mouse_LightEffect.Stop_Light_Proc();
            _Alririo_Audio_Spectrum_Analyzer_API.Alririo_Stop_Audio_Spectrum_Capture();
            _Alririo_Music_Sync.All_Sync_Music_Control_Thread_Stop();
            DXGI_Histogram.Disable_DXGI_Process();
            Alririo_NamePiped_API.Stop_Lighting_Control_Proc();

            if (Current_Apply_lighting_mode == LIGHTING_MODE_BASIC)
            {
                Set_Basic_Control_Parameters_to_Device();
            }
            else if (Current_Apply_lighting_mode == LIGHTING_MODE_MUSIC)
            {
                Start_Music_Sync();
            }
            else if (Current_Apply_lighting_mode == LIGHTING_MODE_SCREEN)
            {
                // Screen sync needs both the named-pipe server and the DXGI process; both were
                // stopped above.
                Alririo_NamePiped_API.Start_NamePiped_Server();
                DXGI_Histogram.Enable_DXGI_Process();
            }
        }

        private void Start_Music_Sync()
        {
            // The colour is read from the UI first, so music sync starts with the colour currently
            // shown.
            Get_Current_Color_Setting_from_UI();
            // Capture starts before music sync, which is handed the running analyzer.
            _Alririo_Audio_Spectrum_Analyzer_API.Alririo_Start_Audio_Spectrum_Capture();
            _Alririo_Music_Sync.Alririo_Start_Music_Sync(_Alririo_Audio_Spectrum_Analyzer_API, Current_R, Current_G, Current_B);
        }

        private bool Is_Any_UI_Setting_Change()
        {
            // The slider values are doubles and are compared exactly with the applied levels, so
            // any slider movement counts as a change.
            return (Current_Select_lighting_mode != Current_Apply_lighting_mode)
                || (Current_Select_basic_light_effect != Current_Apply_basic_light_effect)
                || (Current_Select_music_light_effect != Current_Apply_music_light_effect)
                || (Current_Select_Color_Button != Current_Apply_Color_Button)
                || (slider_Brightness.Value != Current_Apply_brightness_level)
                || (slider_Speed.Value != Current_Apply_speed_level);
        }

        private bool Check_Any_Device_Connected()
        {
            return Alririo_Detect_Lighting_Device.Connected_Device_Number > 0;
        }

        /// <summary>
        /// Switches the device named by the slot label on or off, in MainWindow, on its
        /// Current_Device_List entry and in the effect and music engines, and sends the applied
        /// setting again while the lights are on.
        /// </summary>
        private void Set_Current_Device_ON_OFF_by_UI(string model, bool on)
        {
            int device_code;
            // Comparisons ignore case. The slot labels are mapped to the device codes here;
            // several labels differ from their code's name, such as GK300 with
            // LIGHTING_DEVICE_K92, so keep each pair together.
            if (string.Compare(model, "GB100", true) == 0)
            {
                // The chained assignment gives MainWindow and both engines the same flag.
                IsEnable_GB100 = _Alririo_KB_Mouse_LightEffect.IsEnable_GB100 = _Alririo_Music_Sync.Enable_GB100 = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC;
            }
            else if (string.Compare(model, "GM310", true) == 0)
            {
                IsEnable_GM310 = _Alririo_KB_Mouse_LightEffect.IsEnable_GM310 = _Alririo_Music_Sync.Enable_GM310 = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_GM310;
            }
            else if (string.Compare(model, "GM300", true) == 0)
            {
                IsEnable_GM300 = _Alririo_KB_Mouse_LightEffect.IsEnable_GM300 = _Alririo_Music_Sync.Enable_GM300 = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_GM300;
            }
            else if (string.Compare(model, "GK300", true) == 0)
            {
                IsEnable_GK300 = _Alririo_KB_Mouse_LightEffect.IsEnable_GK300 = _Alririo_Music_Sync.Enable_GK300 = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_K92;
            }
            else if (string.Compare(model, "GH300", true) == 0)
            {
                IsEnable_GH300 = _Alririo_KB_Mouse_LightEffect.IsEnable_GH300 = _Alririo_Music_Sync.Enable_GH300 = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_GH300;
            }
            else if (string.Compare(model, "X35", true) == 0)
            {
                IsEnable_X35 = _Alririo_KB_Mouse_LightEffect.IsEnable_X35 = _Alririo_Music_Sync.Enable_X35 = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_X35;
            }
            else if (string.Compare(model, "GB300", true) == 0)
            {
                IsEnable_GB300 = _Alririo_KB_Mouse_LightEffect.IsEnable_GB300 = _Alririo_Music_Sync.Enable_GB300 = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_GB300;
            }
            else if (string.Compare(model, "CG437K P", true) == 0)
            {
                IsEnable_CG437K = _Alririo_KB_Mouse_LightEffect.IsEnable_CG437K = _Alririo_Music_Sync.Enable_CG437K = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_CG437K;
            }
            else if (string.Compare(model, Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0)
            {
                IsEnable_XBXV273U = _Alririo_KB_Mouse_LightEffect.IsEnable_XBXV273U = _Alririo_Music_Sync.Enable_XBXV273U = on;
                device_code = AlririoMainLightingApplication.LIGHTING_DEVICE_XV273U;
            }
            else
            {
                // For an unknown label, nothing changes and nothing is sent again.
                return;
            }

            // Every entry whose name matches, ignoring case, is updated, including duplicates.
            foreach (var device in Current_Device_List)
            {
                if (string.Compare(device.Device_Name, model, true) == 0)
                {
                    device.IsChecked = on;
                }
            }

            if (on)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(device_code);
            }
            else
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(device_code);
            }

            // While LED control is off, only the flags change; the devices pick them up when the
            // setting is next applied.
            if (IsEnable_LED_Control)
            {
                Apply_Current_Setting_to_Connected_Devices();
            }
        }

        /// <summary>
        /// Saved where AlririoGetDeviceStatus_from_Registry reads it after a USB change.
        /// </summary>
        private void Save_Current_Device_Checked_Status(string model, bool on)
        {
            // The value is stored as 1 or 0 under Device Status, with the model string as the
            // value name.
            AlririoReadWriteRegistry.AlririoSetDeviceStatus_to_Registry(model, on);
        }

        #region Demo video cues
        /// <summary>
        /// Plays one of the demo modes (Alririo_Lighting_Demo_Effect.Demo_mode_ constants) on the
        /// one demo effect that MainWindow keeps.
        /// </summary>
        internal void Demo_3D_Lighting(int R, int G, int B, int mode)
        {
            // The effect and its background worker are created once, on first use, and then reused
            // by every later cue.
            if (Demo_Lighting_Effect == null)
            {
                Demo_Lighting_Effect = new Alririo_Lighting_Demo_Effect();
                Demo_Lighting_Effect.Init_Demo_Backgroundworker();
            }
            Demo_Lighting_Effect.Demo_Lighting_Proc(R, G, B, mode);
        }

        internal void Demo_Stop_Lighting()
        {
            if (Demo_Lighting_Effect != null)
            {
                Demo_Lighting_Effect.Stop_Light_Demo_Proc();
            }
            // This stops only the demo, effect, capture and music engines. The named-pipe server
            // and DXGI processing are left as they are.
            _Alririo_KB_Mouse_LightEffect.Stop_Light_Proc();
            _Alririo_Audio_Spectrum_Analyzer_API.Alririo_Stop_Audio_Spectrum_Capture();
            _Alririo_Music_Sync.All_Sync_Music_Control_Thread_Stop();
        }

        internal void Demo_All_Sync_Breath()
        {
            Get_Current_Color_Setting_from_UI();
            // The engine reads its colour from Color_R, Color_G and Color_B, so they are set
            // before the effect starts.
            _Alririo_KB_Mouse_LightEffect.Color_R = Current_R;
            _Alririo_KB_Mouse_LightEffect.Color_G = Current_G;
            _Alririo_KB_Mouse_LightEffect.Color_B = Current_B;
            _Alririo_KB_Mouse_LightEffect.KB_Mouse_Lighting_Effect((int)Light_Effect_Mode.Breathing);
        }

        internal void Demo_Music_Sync()
        {
            // The style is set before the sync starts, so the first frames already use it.
            _Alririo_Music_Sync.Light_Bar_Music_Lighting_Style = Alririo_Music_Sync.MUSIC_STYLE_LIGHT_BAR;
            Start_Music_Sync();
        }

        internal void Demo_All_Sync_Music_Breath()
        {
            _Alririo_Music_Sync.Light_Bar_Music_Lighting_Style = Alririo_Music_Sync.MUSIC_STYLE_BREATHING;
            Start_Music_Sync();
        }
        #endregion
    }
}
