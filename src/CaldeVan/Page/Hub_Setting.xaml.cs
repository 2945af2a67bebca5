/*
 * Hub settings page for the currently selected lighting hub. It loads each port's on/off state and
 * LED count from the registry into checkboxes and text boxes, and adjusts which controls show for
 * the hub model. On Apply it writes those values back, updates the main window's buttons and
 * navigates back. The check handlers dim or enable each port's label and count box, while the key
 * and focus handlers keep the count boxes holding text that Apply can convert to a number.
 */
using GaltaRia;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CaldeVan.Page
{
    public partial class Hub_Setting : System.Windows.Controls.Page
    {
        /// <summary>
        /// The main window is taken as the application's first open window; the cast gives null if
        /// that window is not a MainWindow, and the button handlers below would then fail when they
        /// use Form.
        /// </summary>
        MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;
        public Hub_Setting()
        {
            InitializeComponent();


            // 소재 변경 메인 윈도우에서 설정
            Resources.MergedDictionaries.Add(MainWindow.ResourceDic);

            // All reads and writes on this page are keyed by Current_Lighting_Hub_Name, so it must
            // already be set before the page is built.
            label_Hub_Strip.Content = Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name + ": ";
            Get_Hub_Port_Status(Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name);

            // Both loaders run before the model checks below, so the model branch can override
            // values that were just read from the registry.
            Get_Hub_LED_Num(Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name);
            // For this model, the port 1 count comes from the fixed XBXV273U_LED_Num_Port1 value
            // rather than the stored one, and its box is locked. Port 4 and the logo controls are
            // hidden.
            if (Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name.Contains(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0))
            {
                TextBox_LED_Num_1.Text = Convert.ToString(Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1);
                TextBox_LED_Num_1.IsEnabled = false;
                TextBox_LED_Num_1.Opacity = MainWindow.OPACITY_DISABLE_UI;

                label_LED_Num_4.Visibility = Visibility.Hidden;
                TextBox_LED_Num_4.Visibility = Visibility.Hidden;
                label_Hub_Strip_Index_4.Visibility = Visibility.Hidden;
                CheckBox_Port4.Visibility = Visibility.Hidden;
                label_Hub_Strip_Index_logo.Visibility = Visibility.Hidden;
                CheckBox_LOGO.Visibility = Visibility.Hidden;
            }
            else if(Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name.Contains("GH300"))
            {
                label_Hub_Strip_Index_logo.Visibility = Visibility.Visible;
                CheckBox_LOGO.Visibility = Visibility.Visible;
            }
            else
            {
                label_Hub_Strip_Index_logo.Visibility = Visibility.Hidden;
                CheckBox_LOGO.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Leaves without saving: registry values stay as they were and the main window buttons are
        /// untouched. If there is no back entry, the click does nothing.
        /// </summary>
        private void Button_close_hub_setting_Click(object sender, RoutedEventArgs e)
        {
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Apply happens only when back navigation is possible; otherwise the click does nothing
        /// and nothing is written.
        /// </summary>
        private void Button_apply_Click(object sender, RoutedEventArgs e)
        {
            if (NavigationService.CanGoBack)
            {
                // Port states are written before LED counts. Hidden controls are saved too, so a
                // hidden logo or port 4 checkbox still writes its current state.
                Set_Hub_Port_Status(Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name);
                Set_Hub_LED_Num(Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name);

                // The main window's Apply area is enabled and its discard button disabled, so the
                // saved hub settings still have to be applied from the main window.
                Form.Apply_Button_Grid.IsEnabled = true;
                Form.Apply_Button_Grid.Opacity = MainWindow.OPACITY_ENABLE_UI;
                Form.button_Light_Effect_Discard.IsEnabled = false;
                Form.button_Light_Effect_Discard.Opacity = MainWindow.OPACITY_DISABLE_UI;


                Form.Grid_Screen_Button.Visibility = Visibility.Hidden;

                NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
            }
        }

      

        /// <summary>
        /// Re-enables the port 1 labels. The count box stays locked for the model whose port 1
        /// count is fixed, matching the constructor.
        /// </summary>
        private void CheckBox_Port1_Checked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_1.Opacity = MainWindow.OPACITY_ENABLE_UI;
            label_LED_Num_1.Opacity = MainWindow.OPACITY_ENABLE_UI;
            

            if (Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name.Contains(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0))
            {
                TextBox_LED_Num_1.IsEnabled = false;
                TextBox_LED_Num_1.Opacity = MainWindow.OPACITY_DISABLE_UI;
            }
            else
            {
                TextBox_LED_Num_1.IsEnabled = true;
                TextBox_LED_Num_1.Opacity = MainWindow.OPACITY_ENABLE_UI;
            }
            
        }

        /// <summary>
        /// Ports 1 to 4 follow the same pattern: unchecking dims the labels and locks the count
        /// box, and checking restores them. A locked box keeps its text and is still saved on
        /// Apply.
        /// </summary>
        private void CheckBox_Port1_Unchecked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_1.Opacity = MainWindow.OPACITY_DISABLE_UI;
            label_LED_Num_1.Opacity = MainWindow.OPACITY_DISABLE_UI;

            TextBox_LED_Num_1.Opacity = MainWindow.OPACITY_DISABLE_UI;
            TextBox_LED_Num_1.IsEnabled = false;
        }

        private void CheckBox_Port2_Unchecked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_2.Opacity = MainWindow.OPACITY_DISABLE_UI;
            label_LED_Num_2.Opacity = MainWindow.OPACITY_DISABLE_UI;

            TextBox_LED_Num_2.Opacity = MainWindow.OPACITY_DISABLE_UI;
            TextBox_LED_Num_2.IsEnabled = false;
        }

        private void CheckBox_Port2_Checked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_2.Opacity = MainWindow.OPACITY_ENABLE_UI;
            label_LED_Num_2.Opacity = MainWindow.OPACITY_ENABLE_UI;
            
            TextBox_LED_Num_2.Opacity = MainWindow.OPACITY_ENABLE_UI;
            TextBox_LED_Num_2.IsEnabled = true;
        }

        private void CheckBox_Port3_Checked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_3.Opacity = MainWindow.OPACITY_ENABLE_UI;
            label_LED_Num_3.Opacity = MainWindow.OPACITY_ENABLE_UI;
            
            TextBox_LED_Num_3.Opacity = MainWindow.OPACITY_ENABLE_UI;
            TextBox_LED_Num_3.IsEnabled = true;
        }

        private void CheckBox_Port3_Unchecked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_3.Opacity = MainWindow.OPACITY_DISABLE_UI;
            label_LED_Num_3.Opacity = MainWindow.OPACITY_DISABLE_UI;

            TextBox_LED_Num_3.Opacity = MainWindow.OPACITY_DISABLE_UI;
            TextBox_LED_Num_3.IsEnabled = false;
        }

        private void CheckBox_Port4_Checked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_4.Opacity = MainWindow.OPACITY_ENABLE_UI;
            label_LED_Num_4.Opacity = MainWindow.OPACITY_ENABLE_UI;
            
            TextBox_LED_Num_4.Opacity = MainWindow.OPACITY_ENABLE_UI;
            TextBox_LED_Num_4.IsEnabled = true;
        }

        private void CheckBox_Port4_Unchecked(object sender, RoutedEventArgs e)
        {
            label_Hub_Strip_Index_4.Opacity = MainWindow.OPACITY_DISABLE_UI;
            label_LED_Num_4.Opacity = MainWindow.OPACITY_DISABLE_UI;

         

            TextBox_LED_Num_4.Opacity = MainWindow.OPACITY_DISABLE_UI;
            TextBox_LED_Num_4.IsEnabled = false;
        }
        private void CheckBox_LOGO_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void CheckBox_LOGO_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// After each key release, the box text is replaced with whatever
        /// Check_Input_String_Validate returns for the current text and the arguments 120 and 0.
        /// The same call is made for all four ports.
        /// </summary>
        private void TextBox_LED_Num_1_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox_LED_Num_1.Text = Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_LED_Num_1.Text, 120, 0);
        }
        private void TextBox_LED_Num_2_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox_LED_Num_2.Text = Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_LED_Num_2.Text, 120, 0);
        }


        private void TextBox_LED_Num_3_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox_LED_Num_3.Text = Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_LED_Num_3.Text, 120, 0);
        }
 

        private void TextBox_LED_Num_4_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox_LED_Num_4.Text = Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_LED_Num_4.Text, 120, 0);
        }


        /// <summary>
        /// An emptied box is put back to "0" when it loses focus, because Convert.ToUInt16 in
        /// Set_Hub_LED_Num throws FormatException on an empty string. The same rule applies to
        /// ports 2 to 4.
        /// </summary>
        private void TextBox_LED_Num_1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_LED_Num_1.Text == "")
            {
                TextBox_LED_Num_1.Text = "0";
            }
        }

        private void TextBox_LED_Num_2_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_LED_Num_2.Text == "")
            {
                TextBox_LED_Num_2.Text = "0";
            }
        }

        private void TextBox_LED_Num_3_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_LED_Num_3.Text == "")
            {
                TextBox_LED_Num_3.Text = "0";
            }
        }

        private void TextBox_LED_Num_4_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_LED_Num_4.Text == "")
            {
                TextBox_LED_Num_4.Text = "0";
            }
        }

        /// <summary>
        /// Writes ports 1 to 4 in order. Convert.ToUInt16 throws FormatException on text that is
        /// not a number and OverflowException above 65535. In either case the exception leaves the
        /// handler, and ports after the failing one are not written.
        /// </summary>
        private void Set_Hub_LED_Num(string device_name)
        {
            
            AlririoReadWriteRegistry.Alririo_Set_Hub_LED_Num_to_Registry(device_name, 1, Convert.ToUInt16(TextBox_LED_Num_1.Text));
            AlririoReadWriteRegistry.Alririo_Set_Hub_LED_Num_to_Registry(device_name, 2, Convert.ToUInt16(TextBox_LED_Num_2.Text));
            AlririoReadWriteRegistry.Alririo_Set_Hub_LED_Num_to_Registry(device_name, 3, Convert.ToUInt16(TextBox_LED_Num_3.Text));
            AlririoReadWriteRegistry.Alririo_Set_Hub_LED_Num_to_Registry(device_name, 4, Convert.ToUInt16(TextBox_LED_Num_4.Text));
        }

        /// <summary>
        /// Example: if no count is stored for port 3, the ref value stays at its default and the
        /// box shows "15", whatever port 2 held.
        /// </summary>
        private void Get_Hub_LED_Num(string device_name)
        {
            // The value is reset to the default 15 before each read, so a port with no stored
            // count does not show the previous port's count.
            int value = 15;
            AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 1, ref value);
            TextBox_LED_Num_1.Text = value.ToString();

            value = 15;
            AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 2, ref value);
            TextBox_LED_Num_2.Text = value.ToString();

            value = 15;
            AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 3, ref value);
            TextBox_LED_Num_3.Text = value.ToString();

            value = 15;
            AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 4, ref value);
            TextBox_LED_Num_4.Text = value.ToString();
        }

        /// <summary>
        /// Port numbers 1 to 4 match the strip checkboxes, and number 0 holds the logo state.
        /// Casting IsChecked to bool throws InvalidOperationException if a checkbox is ever in the
        /// indeterminate (null) state.
        /// </summary>
        private void Set_Hub_Port_Status(string device_name)
        {
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(device_name, 1, (bool)CheckBox_Port1.IsChecked);
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(device_name, 2, (bool)CheckBox_Port2.IsChecked);
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(device_name, 3, (bool)CheckBox_Port3.IsChecked);
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(device_name, 4, (bool)CheckBox_Port4.IsChecked);
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(device_name, 0, (bool)CheckBox_LOGO.IsChecked);
        }

        /// <summary>
        /// Each read starts from true, so a port or logo with no stored state shows as enabled. The
        /// value is reset before every call so one port's result cannot carry over to the next.
        /// Number 0 is read into the logo checkbox, using the same numbering as
        /// Set_Hub_Port_Status.
        /// </summary>
        private void Get_Hub_Port_Status(string device_name)
        {
            bool status = true;
            AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 1, ref status);
            CheckBox_Port1.IsChecked = status;

            status = true;
            AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 2, ref status);
            CheckBox_Port2.IsChecked = status;

            status = true;
            AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 3, ref status);
            CheckBox_Port3.IsChecked = status;

            status = true;
            AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 4, ref status);
            CheckBox_Port4.IsChecked = status;

            status = true;
            AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 0, ref status);
            CheckBox_LOGO.IsChecked = status;
        }

       
    }
}
