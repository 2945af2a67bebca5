/*
 * Lets the user pick a color in three ways and keeps the swatch, the three RGB text boxes, the
 * chart marker and the slider's gradient in agreement. The three ways are clicking or dragging on
 * a hue and saturation chart, moving a lightness slider, or typing red, green and blue values.
 * Chart picks map the cursor to hue and saturation at a fixed lightness of 0.5. The slider
 * rebuilds RGB from the last picked hue and saturation, and typed values go back through an
 * RGB-to-HSL conversion to place the marker and slider. The Alririo_current_H/S/I fields carry the
 * last pick between these paths, and IsUpdated_by_Textbox keeps the slider handler from
 * overwriting typed values. OK stores the typed RGB in static MainWindow fields, sets its changed
 * flag and navigates back, while Cancel and close only clear the flag and navigate back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using GaltaRia;
using Color = System.Windows.Media.Color;
using Mouse = System.Windows.Input.Mouse;
using Point = System.Windows.Point;

namespace CaldeVan.Page
{
    /// <summary>
    /// Lógica de interacción para Color_Customized.xaml
    /// </summary>
    public partial class Color_Customized : System.Windows.Controls.Page
    {
        /// <summary>
        /// The main window, taken as the application's first window and null if that window is not
        /// a MainWindow; the Loaded handler and the OK, Cancel and close buttons all read it.
        /// </summary>
        private MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;
        public Color_Customized()
        {
            DataContext = this;
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(MainWindow.ResourceDic);
            // Set before the handler is attached, so BrightnessSliderValueChanged does not run
            // while the text boxes are still empty.
            brightnessSlider.Value = 0.5;
            brightnessSlider.ValueChanged += BrightnessSliderValueChanged;
            colorMarker.RenderTransform = _markerTransform;
            // The origin only affects scaling or rotation, so the plain translation applied to the
            // marker moves it the same way whatever this value is.
            colorMarker.RenderTransformOrigin = new Point(1f, 1f);
            borderColorChart.Cursor = Cursors.Cross;

            // Runs after layout, so the chart's ActualWidth and ActualHeight read by
            // Update_RGB_UI_by_TextBox are set; the boxes are filled first because that method
            // parses all three and would throw on an empty one.
            this.Loaded += (a, b) =>
            {
                Form.Get_Current_Color_Setting_from_UI();
                TextBox_R.Text = Form.Current_R.ToString();
                TextBox_G.Text = Form.Current_G.ToString();
                TextBox_B.Text = Form.Current_B.ToString();
                Update_RGB_UI_by_TextBox();
            };
        }
        /// <summary>
        /// Forwards a thumb drag to Drag subscribers, raising nothing when none is attached.
        /// </summary>
        private void OnDragDelta(DragDeltaEventArgs e)
        {
            if (this.Drag != null)
            {
                this.Drag(this, e);
            }
        }
        private void moveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            OnDragDelta(e);
        }
        public event EventHandler DialogResultEvent;
        /// <summary>
        /// Hue, saturation and intensity are kept on a 0 to 1 scale; hue is multiplied by 360 only
        /// when passed to HlsToRgb.
        /// </summary>
        private const double MAX_Hue = 1.0;
        private const double MAX_Sat = 1.0;
        private const double MAX_Intensity = 1.0;

        #region "RGB Max Value"
        /// <summary>
        /// Bounds handed to the text box validator on each key release.
        /// </summary>
        private const int MIN_RGB = 0;
        private const int MAX_RGB = 255;
        #endregion
        public SolidColorBrush SelectedColor { get; set; }
        public event DragDeltaEventHandler Drag;
        private GaltaRia.Alririo_ColorSpace_Convert Color_Space_Convert = new GaltaRia.Alririo_ColorSpace_Convert();
        private bool IsUpdated_by_Textbox = false;
        /// <summary>
        /// Last hue, saturation and lightness picked on the chart or derived from the boxes; the
        /// slider handler takes hue and saturation from here.
        /// </summary>
        private double Alririo_current_H = 0.5;
        private double Alririo_current_S = 0.5;
        private double Alririo_current_I = 0.5;
        public Color CurrentColor = Colors.Gray;
        /// <summary>
        /// Moves the marker by an offset from the chart's centre, since both UpdateMarkerPosition
        /// and Update_RGB_UI_by_TextBox subtract half the chart size.
        /// </summary>
        private readonly TranslateTransform _markerTransform = new TranslateTransform();

        /// <summary>
        /// The delegate is copied to a local before the null check, so a subscriber removed between
        /// the check and the call cannot cause a null invocation.
        /// </summary>
        private void OnDialogResultEvent(DialogEventArgs e)
        {
            var handler = DialogResultEvent;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Hue grows along x and saturation along y, with saturation 1 at the top; on a 200 by 100
        /// image, x 50 gives H 0.25 and y 25 gives S 0.75.
        /// </summary>
        private void Convert_Cursor_Position_To_HSI(int Image_x, int Image_y, int Image_Width, int Image_Height, out double H, out double S)
        {
            H = ((double)Image_x / Image_Width) * MAX_Hue;
            S = (1.0 - ((double)Image_y / Image_Height)) * MAX_Sat;
        }
        /// <summary>
        /// Inverse of Convert_Cursor_Position_To_HSI, truncating to whole pixels: H 0.25 and S 0.75
        /// on a 200 by 100 chart give x 50 and y 100 - 75 = 25.
        /// </summary>
        private void Convert_HSI_To_Cursor_Position(double H, double S, int Actual_Image_Width, int Actual_Image_Height, out int Image_x, out int Image_y)
        {
            Image_x = (int)((H / MAX_Hue) * Actual_Image_Width);
            Image_y = Actual_Image_Height - (int)((S / MAX_Sat) * Actual_Image_Height);
        }
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int Cursor_PositionX = 0;
            int Cursor_PositionY = 0;
            double H = 0;
            double S = 0;
            double I = 0;

            try
            {
                // Only clicks whose source is exactly an Image are handled; any other source
                // leaves everything unchanged.
                if (e.Source.GetType().Equals(typeof(Image)))
                {
                    // A position at or past the right edge is reduced by one, so a click at 200 on
                    // a 200-wide image becomes 199 and hue stays below 1.
                    if (((int)Mouse.GetPosition(e.Source as Image).X) >= Image_Color_Picker.ActualWidth)
                    {
                        Cursor_PositionX = ((int)Mouse.GetPosition(e.Source as Image).X) - 1;
                    }
                    else
                    {
                        Cursor_PositionX = ((int)Mouse.GetPosition(e.Source as Image).X);
                    }
                    if (((int)Mouse.GetPosition(e.Source as Image).Y) >= Image_Color_Picker.ActualHeight)
                    {
                        Cursor_PositionY = ((int)Mouse.GetPosition(e.Source as Image).Y) - 1;
                    }
                    else
                    {
                        Cursor_PositionY = ((int)Mouse.GetPosition(e.Source as Image).Y);
                    }
                    Convert_Cursor_Position_To_HSI(Cursor_PositionX, Cursor_PositionY, (int)Image_Color_Picker.ActualWidth, (int)Image_Color_Picker.ActualHeight, out H, out S);

                    // Chart picks fix lightness at 0.5, the same value UpdateCurrentColor resets
                    // the slider to.
                    I = 0.5;
                    // The fields are set before UpdateCurrentColor because its slider reset can
                    // raise BrightnessSliderValueChanged, which rebuilds the color from these
                    // fields; stale values would replace the new pick with the previous hue.
                    Alririo_current_H = H;
                    Alririo_current_S = S;
                    Alririo_current_I = I;
                    // Failures while updating the swatch and marker are swallowed so the slider
                    // gradient below is still redrawn.
                    try
                    {
                        UpdateCurrentColor(H, S, I);
                        UpdateMarkerPosition();
                    }
                    catch
                    {
                    }

                    UpdateSlider(H, S, I);
                }
            }
            catch (Exception) { }

        }
        private void Image_MouseMove(object sender, MouseEventArgs e)
        {
            int Cursor_PositionX = 0;
            int Cursor_PositionY = 0;
            double H = 0;
            double S = 0;
            double I = 0;

            // Drags are followed only while the left button is held, with the same edge clamp and
            // 0.5 lightness as Image_MouseDown.
            if (Mouse.LeftButton == MouseButtonState.Pressed && e.Source.GetType().Equals(typeof(Image)))
            {
                if (((int)Mouse.GetPosition(e.Source as Image).X) >= Image_Color_Picker.ActualWidth)
                {
                    Cursor_PositionX = ((int)Mouse.GetPosition(e.Source as Image).X) - 1;
                }
                else
                {
                    Cursor_PositionX = ((int)Mouse.GetPosition(e.Source as Image).X);
                }
                if (((int)Mouse.GetPosition(e.Source as Image).Y) >= Image_Color_Picker.ActualHeight)
                {
                    Cursor_PositionY = ((int)Mouse.GetPosition(e.Source as Image).Y) - 1;
                }
                else
                {
                    Cursor_PositionY = ((int)Mouse.GetPosition(e.Source as Image).Y);
                }
                Convert_Cursor_Position_To_HSI(Cursor_PositionX, Cursor_PositionY, (int)Image_Color_Picker.ActualWidth, (int)Image_Color_Picker.ActualHeight, out H, out S);

                I = 0.5;
                Alririo_current_H = H;
                Alririo_current_S = S;
                Alririo_current_I = I;
                try
                {
                    UpdateMarkerPosition();
                    UpdateCurrentColor(H, S, I);

                    // Forces WPF to resynchronize mouse state after the marker has moved under the
                    // cursor.
                    Mouse.Synchronize();
                }
                catch
                {
                }

                UpdateSlider(H, S, I);
            }
        }



        /// <summary>
        /// Turns hue, saturation and lightness, each 0 to 1, into the swatch color and box texts;
        /// HlsToRgb takes hue in degrees, so 0.25 is passed as 90.
        /// </summary>
        private void UpdateCurrentColor(double Hue, double Sat, double Intensity)
        {
            int R = 0, G = 0, B = 0;
            Color_Space_Convert.HSL2RGB(Hue, Sat, Intensity, out R, out G, out B);

            Color_Space_Convert.HlsToRgb(Hue * 360, Intensity, Sat, out R, out G, out B);
            CurrentColor = Color.FromRgb((byte)R, (byte)G, (byte)B);
            currentColorBorder.Background = new SolidColorBrush(Color.FromRgb((byte)R, (byte)G, (byte)B));
            // If the slider was elsewhere this raises BrightnessSliderValueChanged, which
            // recomputes the same color from the stored hue and saturation at 0.5.
            brightnessSlider.Value = 0.5;
            TextBox_R.Text = R.ToString();
            TextBox_G.Text = G.ToString();
            TextBox_B.Text = B.ToString();
        }

        private void UpdateMarkerPosition()
        {
            _markerTransform.X = Mouse.GetPosition(borderColorChart).X - (borderColorChart.ActualWidth / 2);
            _markerTransform.Y = Mouse.GetPosition(borderColorChart).Y - (borderColorChart.ActualHeight / 2);
        }

        /// <summary>
        /// Repaints the slider's track as a gradient from black through the given hue and
        /// saturation at its middle to white.
        /// </summary>
        private void UpdateSlider(double Hue, double Sat, double Intensity)
        {
            int R = 0, G = 0, B = 0;
            Color_Space_Convert.HSL2RGB(Hue, Sat, Intensity, out R, out G, out B);
            Color_Space_Convert.HlsToRgb((Hue * 360), Intensity, Sat, out R, out G, out B);
            Color Base_Color = Color.FromRgb((byte)R, (byte)G, (byte)B);
            float UI_R, UI_G, UI_B;
            // ScR, ScG and ScB are the linear scRGB channels that FromScRgb expects, so the middle
            // stop matches the sRGB base color.
            UI_R = 1f * Base_Color.ScR;
            UI_G = 1f * Base_Color.ScG;
            UI_B = 1f * Base_Color.ScB;
            LinearGradientBrush gradient = new LinearGradientBrush();
            // Starting at (0,1) and ending at (0,0) runs the gradient upward, with black at the
            // bottom.
            gradient.StartPoint = new Point(0, 1);
            gradient.EndPoint = new Point(0, 0);
            gradient.GradientStops.Add(new GradientStop() { Color = Color.FromScRgb(1.0f, 0, 0, 0), Offset = 0.0 });
            gradient.GradientStops.Add(new GradientStop() { Color = Color.FromScRgb(1.0f, UI_R, UI_G, UI_B), Offset = 0.5 });
            gradient.GradientStops.Add(new GradientStop() { Color = Color.FromScRgb(1.0f, 1.0f, 1.0f, 1.0f), Offset = 1.0 });
            brightnessSliderBorder.Background = gradient;
        }

        private void BrightnessSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!IsUpdated_by_Textbox)
            {
                int R, G, B;

                // The slider value becomes the lightness while hue and saturation stay as last
                // picked, so the boxes are not read: one may be empty while it has focus.
                Color_Space_Convert.HlsToRgb((Alririo_current_H * 360), (float)e.NewValue, Alririo_current_S, out R, out G, out B);
                CurrentColor = Color.FromRgb((byte)R, (byte)G, (byte)B);
                currentColorBorder.Background = new SolidColorBrush(CurrentColor);
                TextBox_R.Text = CurrentColor.R.ToString();
                TextBox_G.Text = CurrentColor.G.ToString();
                TextBox_B.Text = CurrentColor.B.ToString();
            }
            // The flag is cleared after every change so only the one slider update caused by
            // Update_RGB_UI_by_TextBox is skipped; without it, setting the slider there would
            // recompute RGB from lightness and overwrite the typed values. Update_RGB_UI_by_TextBox
            // also clears it itself, for when the value does not change and no event is raised.
            IsUpdated_by_Textbox = false;
        }
        /// <summary>
        /// Reads the three boxes and brings swatch, marker, slider and stored HSL in line with
        /// them; Convert.ToUInt16 throws on an empty or non-numeric box, so the key and focus
        /// handlers call this only with text present.
        /// </summary>
        private void Update_RGB_UI_by_TextBox()
        {
            IsUpdated_by_Textbox = true;
            int R = Convert.ToUInt16(TextBox_R.Text);
            int G = Convert.ToUInt16(TextBox_G.Text);
            int B = Convert.ToUInt16(TextBox_B.Text);

            double H = 0;
            double S = 0;
            double I = 0;
            Color_Space_Convert.RGB2HSL(R, G, B, out H, out S, out I);
            CurrentColor = Color.FromRgb((byte)R, (byte)G, (byte)B);
            currentColorBorder.Background = new SolidColorBrush(Color.FromRgb((byte)R, (byte)G, (byte)B));

            int x = 0;
            int y = 0;
            // Sized by borderColorChart, as UpdateMarkerPosition is, and then turned into an
            // offset from its centre.
            Convert_HSI_To_Cursor_Position(H, S, (int)borderColorChart.ActualWidth, (int)borderColorChart.ActualHeight, out x, out y);
            _markerTransform.X = x - ((double)borderColorChart.ActualWidth / 2);
            _markerTransform.Y = y - ((double)borderColorChart.ActualHeight / 2);
            // Setting the value here raises BrightnessSliderValueChanged, which ignores this
            // change because IsUpdated_by_Textbox is set. An equal value raises nothing, so the
            // flag is cleared here too, or the user's next slider change would be skipped.
            brightnessSlider.Value = I;
            IsUpdated_by_Textbox = false;
            // Built at lightness 0.5 so the middle stop shows the pure hue and saturation whatever
            // lightness was typed.
            UpdateSlider(H, S, 0.5);

            // Stored last so the next slider change keeps the typed color's hue and saturation.
            Alririo_current_H = H;
            Alririo_current_S = S;
            Alririo_current_I = I;
        }

        private void TextBox_R_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void TextBox_G_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void TextBox_B_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Reports only whether the text parses as a 32-bit integer; the parsed value is discarded.
        /// </summary>
        private bool Check_String_Is_Integer(string input_string)
        {
            int output_int;
            return Int32.TryParse(input_string, out output_int);
        }
        private void TextBox_R_KeyUp(object sender, KeyEventArgs e)
        {
            // Only allow value range between 0 ~ 255
            TextBox_R.Text = GaltaRia.Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_R.Text, MAX_RGB, MIN_RGB);
            // Text is often empty mid-edit after digits are deleted; skipping it keeps the parse
            // from throwing, and focus loss later fills in 0.
            if (TextBox_R.Text != "")
            {
                Update_RGB_UI_by_TextBox();
            }
        }

        private void TextBox_G_KeyUp(object sender, KeyEventArgs e)
        {
            // Only allow value range between 0 ~ 255
            TextBox_G.Text = GaltaRia.Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_G.Text, MAX_RGB, MIN_RGB);
            if (TextBox_G.Text != "")
            {
                Update_RGB_UI_by_TextBox();
            }
        }

        private void TextBox_B_KeyUp(object sender, KeyEventArgs e)
        {
            // Only allow value range between 0 ~ 255
            TextBox_B.Text = GaltaRia.Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_B.Text, MAX_RGB, MIN_RGB);
            if (TextBox_B.Text != "")
            {
                Update_RGB_UI_by_TextBox();
            }
        }

        /// <summary>
        /// Acts only when there is a page to return to; the boxes are parsed again and stored with
        /// the changed flag set.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
                MainWindow.Color_Picker_R = Convert.ToUInt16(TextBox_R.Text);
                MainWindow.Color_Picker_G = Convert.ToUInt16(TextBox_G.Text);
                MainWindow.Color_Picker_B = Convert.ToUInt16(TextBox_B.Text);
                MainWindow.Color_Picker_IsChanged = true;
                // With LED control on, Apply and Discard are enabled; otherwise Apply is shown but
                // disabled and dimmed.
                if (MainWindow.IsEnable_LED_Control == true)
                {
                    Form.Apply_Button_Grid.IsEnabled = true;
                    Form.Apply_Button_Grid.Opacity = MainWindow.OPACITY_ENABLE_UI;
                    Form.button_Light_Effect_Discard.IsEnabled = true;
                    Form.button_Light_Effect_Discard.Opacity = MainWindow.OPACITY_ENABLE_UI;
                }
                else
                {
                    Form.Apply_Button_Grid.IsEnabled = false;
                    Form.Apply_Button_Grid.Opacity = MainWindow.OPACITY_DISABLE_UI;
                    Form.Apply_Button_Grid.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Leaves without storing the typed values and clears the changed flag.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
                MainWindow.Color_Picker_IsChanged = false;
            }
        }

        /// <summary>
        /// Behaves exactly like Cancel.
        /// </summary>
        private void button_close_app_Click(object sender, RoutedEventArgs e)
        {
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
                MainWindow.Color_Picker_IsChanged = false;
            }
        }

        /// <summary>
        /// An empty box becomes 0 on leaving it, so the parses in Update_RGB_UI_by_TextBox and
        /// OK_Click get a number.
        /// </summary>
        private void TextBox_R_LostFocus(object sender, RoutedEventArgs e)
        {
            if(TextBox_R.Text == "")
            {
                TextBox_R.Text = "0";
                Update_RGB_UI_by_TextBox();
            }
        }

        private void TextBox_G_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_G.Text == "")
            {
                TextBox_G.Text = "0";
                Update_RGB_UI_by_TextBox();
            }
        }

        private void TextBox_B_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_B.Text == "")
            {
                TextBox_B.Text = "0";
                Update_RGB_UI_by_TextBox();
            }
        }
    }

    /// <summary>
    /// Carries a dialog result and the chosen brush to DialogResultEvent subscribers.
    /// </summary>
    public class DialogEventArgs : EventArgs
    {
        public DialogResult DialogResult { get; set; }
        public SolidColorBrush SelectedColor { get; set; }
    }
}
