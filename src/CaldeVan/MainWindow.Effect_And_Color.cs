/*
 * Keeps the window's lighting-effect panel and its color palette in step with what the user picks.
 * The effect handler reads the effect combo box and stores the selection for either music or basic
 * mode. In basic mode it enables or greys out the color, speed and direction grids to match the
 * effect, and it enables Apply only when a selection differs from the applied one and LED control
 * is on. The color-picker handler adds the picked RGB to a rolling list of recent colors,
 * refreshes the recent brushes and buttons, and writes the list and its fill index to the
 * registry. It then calls the color reader, which turns whichever palette button is checked into
 * Current_R, Current_G and Current_B.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Resources;
using Microsoft.Win32;
using System.Management;
using System.Windows.Interop;
using GaltaRia;
using CSCore;

namespace CaldeVan
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Only one selection field is updated, chosen by Current_Select_lighting_mode. The Apply
        /// check at the end compares both the basic and the music pairs, so a change still pending
        /// in the other mode also keeps Apply enabled.
        /// </summary>
        private void Set_Current_Lighting_Effect_Function()
        {
            // Set Music mode lighting effect
            if (Current_Select_lighting_mode == LIGHTING_MODE_MUSIC) //When Music Asyn Mode
            {
                // In music mode the index is stored and also passed straight to
                // _Alririo_Music_Sync. The basic-mode control grids keep whatever state they had.
                Current_Select_music_light_effect = this.LightingEffect_combobox.SelectedIndex;
                // The music sync object receives the raw combo-box index, so reordering the
                // combo-box items changes which style it is given.
                _Alririo_Music_Sync.Light_Bar_Music_Lighting_Style = this.LightingEffect_combobox.SelectedIndex;
            }
            // Set Basic mode lighting effect
            else
            {
                // Each branch below sets all three grids together. An index outside 0 to 8, such
                // as -1 when nothing is selected, matches no branch and leaves the grids as they
                // were.
                Current_Select_basic_light_effect = this.LightingEffect_combobox.SelectedIndex;

                // The pattern across the branches: color is off only for Rainbow (5) and Spectrum
                // (7), speed is off only for Static (0), and direction is on only for Wave (2) and
                // Snake (4).
                if (LightingEffect_combobox.SelectedIndex == 0) //Static
                {
                    // A static effect has a color but no motion, so only the color grid stays
                    // usable.
                    Basic_Color_Control_Grid.IsEnabled = true;
                    Basic_Color_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = false;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = false;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 1) //Breathing
                {

                    Basic_Color_Control_Grid.IsEnabled = true;
                    Basic_Color_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = false;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 2) //Wave
                {
                    // Wave is one of the two effects that use all three grids, direction included.
                    Basic_Color_Control_Grid.IsEnabled = true;
                    Basic_Color_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = true;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 3) //Lightning
                {
                    Basic_Color_Control_Grid.IsEnabled = true;
                    Basic_Color_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = false;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 4) //Snake
                {
                    Basic_Color_Control_Grid.IsEnabled = true;
                    Basic_Color_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = true;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 5) //Rainbow
                {
                    // Rainbow turns off the color grid and keeps only speed.
                    Basic_Color_Control_Grid.IsEnabled = false;
                    Basic_Color_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = false;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 6) //RGB
                {
                    Basic_Color_Control_Grid.IsEnabled = true;
                    Basic_Color_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = false;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 8) //Raindrop
                {
                    // Index 8 is tested before 7, but each branch matches exactly one index, so
                    // the order of these two branches has no effect.
                    Basic_Color_Control_Grid.IsEnabled = true;
                    Basic_Color_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = false;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                }
                else if (LightingEffect_combobox.SelectedIndex == 7) //Spectrum
                {
                    Basic_Color_Control_Grid.IsEnabled = false;
                    Basic_Color_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                    Basic_Speed_Control_Grid.IsEnabled = true;
                    Basic_Speed_Control_Grid.Opacity = OPACITY_ENABLE_UI;
                    Basic_Direction_Control_Grid.IsEnabled = false;
                    Basic_Direction_Control_Grid.Opacity = OPACITY_DISABLE_UI;
                }
            }

            // Enable or Disable Apply button
            if ((Current_Select_basic_light_effect != Current_Apply_basic_light_effect) || (Current_Select_music_light_effect != Current_Apply_music_light_effect))
            {
                // Apply and Discard are enabled only when a selection differs from its applied
                // value and LED control is on. The early return stops the code below from
                // disabling Apply again.
                if (IsEnable_LED_Control)
                {
                    Apply_Button_Grid.IsEnabled = true;
                    Apply_Button_Grid.Opacity = OPACITY_ENABLE_UI;
                    button_Light_Effect_Discard.IsEnabled = true;
                    button_Light_Effect_Discard.Opacity = OPACITY_ENABLE_UI;
                    return;
                }
            }
            // Reached when nothing differs or LED control is off. Only the Apply grid is greyed
            // here, and Discard keeps whatever state it had.
            Apply_Button_Grid.IsEnabled = false;
            Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
        }
        /// <summary>
        /// current_recent_color_index counts the filled recent slots. Until it passes
        /// MAX_RECENT_COLOR_INDEX, each pick fills the next slot; after that, each pick drops the
        /// oldest color. Example: a first pick with the index at 0 sets Recent_Color1, checks and
        /// enables only button 1, stores the RGB in slot 0 and moves the index to 1.
        /// </summary>
        private void Get_RGB_from_Color_Picker_for_UI()
        {
            // Add new color, and update the 7th color box
            if (current_recent_color_index > MAX_RECENT_COLOR_INDEX)
            {
                // shift recent color
                for (int i = 0; i < MAX_RECENT_COLOR_INDEX; i++)
                {
                    // When the list is full, each slot takes the next one's value. Slot 0, the
                    // oldest, is lost, and the last slot is freed for the new color.
                    Recent_R[i] = Recent_R[i + 1];
                    Recent_G[i] = Recent_G[i + 1];
                    Recent_B[i] = Recent_B[i + 1];
                }
                // Insert the latest color
                Recent_R[MAX_RECENT_COLOR_INDEX] = Color_Picker_R;
                // The index is not incremented on this path, so it stays above the maximum and
                // every later pick shifts again.
                Recent_G[MAX_RECENT_COLOR_INDEX] = Color_Picker_G;
                Recent_B[MAX_RECENT_COLOR_INDEX] = Color_Picker_B;

                // Every slot moved, so all seven brushes are rebuilt. Alpha 255 makes the brushes
                // opaque, and each (byte) cast keeps only the low 8 bits, so channel values are
                // expected to be in the range 0 to 255.
                Resources["Recent_Color1"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[0], (byte)Recent_G[0], (byte)Recent_B[0]));
                Resources["Recent_Color2"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[1], (byte)Recent_G[1], (byte)Recent_B[1]));
                Resources["Recent_Color3"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[2], (byte)Recent_G[2], (byte)Recent_B[2]));
                Resources["Recent_Color4"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[3], (byte)Recent_G[3], (byte)Recent_B[3]));
                Resources["Recent_Color5"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[4], (byte)Recent_G[4], (byte)Recent_B[4]));
                Resources["Recent_Color6"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[5], (byte)Recent_G[5], (byte)Recent_B[5]));
                Resources["Recent_Color7"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[6], (byte)Recent_G[6], (byte)Recent_B[6]));

                // The newest color always ends up under button 7 on this path, so that button is
                // checked and all seven are enabled.
                Color_Button7_Recent.IsChecked = true;
                Color_Button1_Recent.IsEnabled = true;
                Color_Button2_Recent.IsEnabled = true;
                Color_Button3_Recent.IsEnabled = true;
                Color_Button4_Recent.IsEnabled = true;
                Color_Button5_Recent.IsEnabled = true;
                Color_Button6_Recent.IsEnabled = true;
                Color_Button7_Recent.IsEnabled = true;

                AlririoReadWriteRegistry.Alririo_Set_Recent_ColorIndex_to_Registry(current_recent_color_index);
            }
            else
            {
                // For first color
                if (current_recent_color_index == 0)
                {
                    // While the list is filling, only the brush at the current index is replaced.
                    // Buttons up to and including that slot are enabled and the later ones
                    // disabled, so an empty slot cannot be picked.
                    Resources["Recent_Color1"] = new SolidColorBrush(Color.FromArgb(255, (byte)Color_Picker_R, (byte)Color_Picker_G, (byte)Color_Picker_B));
                    Color_Button1_Recent.IsChecked = true;
                    Color_Button1_Recent.IsEnabled = true;
                    Color_Button2_Recent.IsEnabled = false;
                    Color_Button3_Recent.IsEnabled = false;
                    Color_Button4_Recent.IsEnabled = false;
                    Color_Button5_Recent.IsEnabled = false;
                    Color_Button6_Recent.IsEnabled = false;
                    Color_Button7_Recent.IsEnabled = false;
                }
                // For second color
                else if (current_recent_color_index == 1)
                {
                    // The second pick goes into slot 1, and only buttons 1 and 2 are enabled.
                    Resources["Recent_Color2"] = new SolidColorBrush(Color.FromArgb(255, (byte)Color_Picker_R, (byte)Color_Picker_G, (byte)Color_Picker_B));
                    Color_Button2_Recent.IsChecked = true;
                    Color_Button1_Recent.IsEnabled = true;
                    Color_Button2_Recent.IsEnabled = true;
                    Color_Button3_Recent.IsEnabled = false;
                    Color_Button4_Recent.IsEnabled = false;
                    Color_Button5_Recent.IsEnabled = false;
                    Color_Button6_Recent.IsEnabled = false;
                    Color_Button7_Recent.IsEnabled = false;
                }
                // For third color
                else if (current_recent_color_index == 2)
                {
                    Resources["Recent_Color3"] = new SolidColorBrush(Color.FromArgb(255, (byte)Color_Picker_R, (byte)Color_Picker_G, (byte)Color_Picker_B));
                    Color_Button3_Recent.IsChecked = true;
                    Color_Button1_Recent.IsEnabled = true;
                    Color_Button2_Recent.IsEnabled = true;
                    Color_Button3_Recent.IsEnabled = true;
                    Color_Button4_Recent.IsEnabled = false;
                    Color_Button5_Recent.IsEnabled = false;
                    Color_Button6_Recent.IsEnabled = false;
                    Color_Button7_Recent.IsEnabled = false;
                }
                // For forth color
                else if (current_recent_color_index == 3)
                {
                    Resources["Recent_Color4"] = new SolidColorBrush(Color.FromArgb(255, (byte)Color_Picker_R, (byte)Color_Picker_G, (byte)Color_Picker_B));
                    Color_Button4_Recent.IsChecked = true;
                    Color_Button1_Recent.IsEnabled = true;
                    Color_Button2_Recent.IsEnabled = true;
                    Color_Button3_Recent.IsEnabled = true;
                    Color_Button4_Recent.IsEnabled = true;
                    Color_Button5_Recent.IsEnabled = false;
                    Color_Button6_Recent.IsEnabled = false;
                    Color_Button7_Recent.IsEnabled = false;
                }
                // For fifth color
                else if (current_recent_color_index == 4)
                {
                    Resources["Recent_Color5"] = new SolidColorBrush(Color.FromArgb(255, (byte)Color_Picker_R, (byte)Color_Picker_G, (byte)Color_Picker_B));
                    Color_Button5_Recent.IsChecked = true;
                    Color_Button1_Recent.IsEnabled = true;
                    Color_Button2_Recent.IsEnabled = true;
                    Color_Button3_Recent.IsEnabled = true;
                    Color_Button4_Recent.IsEnabled = true;
                    Color_Button5_Recent.IsEnabled = true;
                    Color_Button6_Recent.IsEnabled = false;
                    Color_Button7_Recent.IsEnabled = false;
                }
                // For sixth color
                else if (current_recent_color_index == 5)
                {
                    Resources["Recent_Color6"] = new SolidColorBrush(Color.FromArgb(255, (byte)Color_Picker_R, (byte)Color_Picker_G, (byte)Color_Picker_B));
                    Color_Button6_Recent.IsChecked = true;
                    Color_Button1_Recent.IsEnabled = true;
                    Color_Button2_Recent.IsEnabled = true;
                    Color_Button3_Recent.IsEnabled = true;
                    Color_Button4_Recent.IsEnabled = true;
                    Color_Button5_Recent.IsEnabled = true;
                    Color_Button6_Recent.IsEnabled = true;
                    Color_Button7_Recent.IsEnabled = false;
                }
                // For seventh color
                else if (current_recent_color_index == 6)
                {
                    // The branches stop at index 6, one for each of the seven Recent_Color
                    // brushes.
                    Resources["Recent_Color7"] = new SolidColorBrush(Color.FromArgb(255, (byte)Color_Picker_R, (byte)Color_Picker_G, (byte)Color_Picker_B));
                    Color_Button7_Recent.IsChecked = true;
                    Color_Button1_Recent.IsEnabled = true;
                    Color_Button2_Recent.IsEnabled = true;
                    Color_Button3_Recent.IsEnabled = true;
                    Color_Button4_Recent.IsEnabled = true;
                    Color_Button5_Recent.IsEnabled = true;
                    Color_Button6_Recent.IsEnabled = true;
                    Color_Button7_Recent.IsEnabled = true;
                }
                // The RGB is stored after the branch, then the increment marks the slot as filled
                // and points at the next free one.
                Recent_R[current_recent_color_index] = Color_Picker_R;
                Recent_G[current_recent_color_index] = Color_Picker_G;
                Recent_B[current_recent_color_index] = Color_Picker_B;
                current_recent_color_index++;
            }
            // Both paths end by writing the fill index and all three channel arrays, so the stored
            // list matches the one in memory.
            AlririoReadWriteRegistry.Alririo_Set_Recent_ColorIndex_to_Registry(current_recent_color_index);
            AlririoReadWriteRegistry.Alririo_Set_RecentColor_to_Registry(Recent_R, Recent_G, Recent_B);
            // Checking a recent button above changes the active color, so Current_R, Current_G and
            // Current_B are re-read from it here.
            Get_Current_Color_Setting_from_UI();
        }

        /// <summary>
        /// Uses the same index scheme as the picker: a default button at 0 to 6 reads
        /// Default_R/G/B, and a recent button at CURRENT_COLOR_INDEX_OFFSET plus its position reads
        /// Recent_R/G/B. The buttons are tested in order, so the first checked one wins if several
        /// are checked.
        /// </summary>
        public void Get_Current_Color_Setting_from_UI() // for Logo Led and Control bar button color display
        {
            // Starts at default color 0, which is also the result when no button is checked.
            int current_select_index = 0;
            // Check current select color index

            // Default color
            if (Color_Button1.IsChecked == true)
            {
                current_select_index = 0;
            }
            else if (Color_Button2.IsChecked == true)
            {
                current_select_index = 1;
            }
            else if (Color_Button3.IsChecked == true)
            {
                current_select_index = 2;
            }
            else if (Color_Button4.IsChecked == true)
            {
                current_select_index = 3;
            }
            else if (Color_Button5.IsChecked == true)
            {
                current_select_index = 4;
            }
            else if (Color_Button6.IsChecked == true)
            {
                current_select_index = 5;
            }
            else if (Color_Button7.IsChecked == true)
            {
                current_select_index = 6;
            }
            // Recent color
            else if (Color_Button1_Recent.IsChecked == true)
            {
                // Recent buttons are shifted by CURRENT_COLOR_INDEX_OFFSET so they cannot be
                // confused with the default indices 0 to 6.
                current_select_index = CURRENT_COLOR_INDEX_OFFSET;
            }
            else if (Color_Button2_Recent.IsChecked == true)
            {
                current_select_index = CURRENT_COLOR_INDEX_OFFSET + 1;
            }
            else if (Color_Button3_Recent.IsChecked == true)
            {
                current_select_index = CURRENT_COLOR_INDEX_OFFSET + 2;
            }
            else if (Color_Button4_Recent.IsChecked == true)
            {
                current_select_index = CURRENT_COLOR_INDEX_OFFSET + 3;
            }
            else if (Color_Button5_Recent.IsChecked == true)
            {
                current_select_index = CURRENT_COLOR_INDEX_OFFSET + 4;
            }
            else if (Color_Button6_Recent.IsChecked == true)
            {
                current_select_index = CURRENT_COLOR_INDEX_OFFSET + 5;
            }
            else if (Color_Button7_Recent.IsChecked == true)
            {
                current_select_index = CURRENT_COLOR_INDEX_OFFSET + 6;
            }
            else
            {
                // With no palette button checked, the code falls back to default color 0.
                current_select_index = 0;
            }

            // Get rgb color
            if (current_select_index >= 0 && current_select_index < CURRENT_COLOR_INDEX_OFFSET)
            {
                // Indices below the offset read the default arrays directly. Example:
                // Color_Button4 checked gives 3, which selects Default_R[3], Default_G[3] and
                // Default_B[3].
                Current_R = Default_R[current_select_index];
                Current_G = Default_G[current_select_index];
                Current_B = Default_B[current_select_index];
            }
            else if (current_select_index >= CURRENT_COLOR_INDEX_OFFSET && current_select_index <= CURRENT_COLOR_INDEX_OFFSET + MAX_RECENT_COLOR_INDEX)
            {
                // Subtracting the offset gives the recent slot back. Example: Color_Button3_Recent
                // gives CURRENT_COLOR_INDEX_OFFSET + 2, which reads Recent_R[2], Recent_G[2] and
                // Recent_B[2]. An index that fits neither range leaves the current color
                // unchanged.
                Current_R = Recent_R[current_select_index - CURRENT_COLOR_INDEX_OFFSET];
                Current_G = Recent_G[current_select_index - CURRENT_COLOR_INDEX_OFFSET];
                Current_B = Recent_B[current_select_index - CURRENT_COLOR_INDEX_OFFSET];
            }
        }
    }
}
