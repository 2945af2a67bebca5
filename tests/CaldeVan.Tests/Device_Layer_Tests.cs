/*
 * Tests the device layer in three ways. Some tests set which models the driver reports through
 * Driver_Setting, run detection or lighting code, then compare the static results or the driver's
 * logged command strings, in call order, with exact expectations. The mapping and colour tests
 * need no driver and call the converters directly on fixed inputs. Driver_Setting clears the
 * command log when it is created, so each log assertion sees only the commands sent inside its own
 * using block.
 */
using GaltaRia;
using Xunit;

namespace CaldeVan.Tests
{
    public class Device_Layer_Tests
    {
        [Fact]
        public void Detection_reports_the_attached_models_and_their_count()
        {
            // The setting is a comma-separated model list that may repeat a model. Both ", " here
            // and "," in the keyboard test are accepted, since GK300 is detected either way.
            using (new Driver_Setting("GB100, GB100, GK300, ENE6K7752UA0"))
            {
                // Detection reads the setting and refreshes the static IsConnected_ flags and the
                // device count, so the asserts that follow read the state this call left behind.
                Alririo_Detect_Lighting_Device.Do_All_Lighting_Device_Detection();

                Assert.True(Alririo_Detect_Lighting_Device.IsConnected_GB100);
                Assert.True(Alririo_Detect_Lighting_Device.IsConnected_GK300);
                Assert.True(Alririo_Detect_Lighting_Device.IsConnected_ENE6K7752UA0);
                Assert.False(Alririo_Detect_Lighting_Device.IsConnected_GM310);
                Assert.False(Alririo_Detect_Lighting_Device.IsConnected_CG437K);
                // Two GB100 bars are one device of the strip.
                Assert.Equal(3, Alririo_Detect_Lighting_Device.Connected_Device_Number);
            }
            // A null setting means nothing is attached. Detection must reset the count to 0 rather
            // than keep the 3 left by the previous block.
            using (new Driver_Setting(null))
            {
                Alririo_Detect_Lighting_Device.Do_All_Lighting_Device_Detection();
                Assert.Equal(0, Alririo_Detect_Lighting_Device.Connected_Device_Number);
            }
        }

        [Fact]
        public void Level_mappings_at_both_ends_of_the_UI_range()
        {
            // Each mapping turns a UI level from 1 to 10 into a device value. Level 10 is expected
            // to equal that device's maximum constant.
            var control = new Alririo_Basic_Lighting_Control();

            Assert.Equal(25, control.Lumic_Brightness_Level_Mapping(1));
            Assert.Equal(Alririo_Basic_Lighting_Control.MAX_USB_BRIGHTNESS, control.Lumic_Brightness_Level_Mapping(10));
            Assert.Equal(20, control.HUB_Brightness_Level_Mapping(1));
            Assert.Equal(Alririo_Basic_Lighting_Control.MAX_HUB_BRIGHTNESS, control.HUB_Brightness_Level_Mapping(10));
            Assert.Equal(15, control.ENE_External_Brightness_Level_Mapping(1));
            Assert.Equal(Alririo_Basic_Lighting_Control.MAX_ENE_EX_BRIGHTNESS, control.ENE_External_Brightness_Level_Mapping(10));
            Assert.Equal(Alririo_Basic_Lighting_Control.MAX_ENE_IN_BRIGHTNESS, control.ENE_Internal_Brightness_Level_Mapping(10));
            // GK300 brightness starts at 0 at level 1, unlike the other brightness curves, which
            // start above zero.
            Assert.Equal(0, control.GK300_Brightness_Level_Mapping(1));
            Assert.Equal(Alririo_Basic_Lighting_Control.GK300_MAX_BRIGHTNESS_LEVEL, control.GK300_Brightness_Level_Mapping(10));
            Assert.Equal(4, control.GM310_Brightness_Level_Mapping(1));
            Assert.Equal(Alririo_Basic_Lighting_Control.GM310_MAX_BRIGHTNESS_LEVEL, control.GM310_Brightness_Level_Mapping(10));

            // Speed values fall as the level rises: HUB goes from 235 at level 1 down to 10 at
            // level 10. Level 11, outside the UI range, gives 0.
            Assert.Equal(235, control.HUB_Speed_Level_Mapping(1));
            Assert.Equal(10, control.HUB_Speed_Level_Mapping(10));
            Assert.Equal(0, control.HUB_Speed_Level_Mapping(11));
            Assert.Equal(2, control.GM310_Speed_Level_Mapping(1));
            Assert.Equal(0, control.GM310_Speed_Level_Mapping(10));
            Assert.Equal(41, control.ENE6K7752UA0_Speed_Level_Mapping(1));
            Assert.Equal(5, control.ENE6K7752UA0_Speed_Level_Mapping(10));
            // The GB100 speed curve depends on the effect.
            Assert.Equal(237, control.Lumic_Speed_Level_Mapping(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Breathing, 1));
            Assert.Equal(75, control.Lumic_Speed_Level_Mapping(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Spectrum, 10));
            Assert.Equal(20, control.Lumic_Speed_Level_Mapping(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Star, 10));
            Assert.Equal(2, control.Lumic_Speed_Level_Mapping(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Filling, 10));
            Assert.Equal(23, control.Lumic_Speed_Level_Mapping(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Static, 1));
        }

        [Fact]
        public void Colour_conversions_survive_the_round_trip_and_keep_black()
        {
            // Each sample colour goes into a colour space and back and must return exactly, so
            // rounding in either direction must not drift by one.
            var convert = new Alririo_ColorSpace_Convert();
            int[][] colours = { new[] { 255, 0, 0 }, new[] { 0, 150, 255 }, new[] { 100, 255, 0 }, new[] { 128, 128, 128 }, new[] { 0, 100, 50 } };
            foreach (int[] c in colours)
            {
                double h, s, v;
                int r, g, b;
                // RgbToHsv gives the hue in degrees and saturation and value from 0 to 1, as the
                // red and blue checks below confirm.
                convert.RgbToHsv(c[0], c[1], c[2], out h, out s, out v);
                convert.HsvToRgb(h, s, v, out r, out g, out b);
                Assert.Equal(c, new[] { r, g, b });

                double l;
                // RGB2HSL gives the hue as a fraction of a turn, which is why it is multiplied by
                // 360 before HlsToRgb.
                convert.RGB2HSL(c[0], c[1], c[2], out h, out s, out l);
                convert.HSL2RGB(h, s, l, out r, out g, out b);
                Assert.Equal(c, new[] { r, g, b });
                // The colour page passes the hue in degrees, lightness before saturation.
                convert.HlsToRgb(h * 360, l, s, out r, out g, out b);
                Assert.Equal(c, new[] { r, g, b });
            }

            double hue, sat, val;
            convert.RgbToHsv(255, 0, 0, out hue, out sat, out val);
            Assert.Equal(new[] { 0.0, 1.0, 1.0 }, new[] { hue, sat, val });
            convert.RgbToHsv(0, 0, 255, out hue, out sat, out val);
            Assert.Equal(240.0, hue);

            int R, G, B;
            // Brightness dimming scales V; at 0 the colour is black.
            convert.HsvToRgb(120, 1, 0, out R, out G, out B);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { R, G, B });
            // A hue of 360 must wrap to the same red as a hue of 0.
            convert.HsvToRgb(360, 1, 1, out R, out G, out B);
            Assert.Equal(new[] { 255, 0, 0 }, new[] { R, G, B });
            // Lightness 0 gives black whatever the hue and saturation.
            convert.HSL2RGB(0.5, 1, 0, out R, out G, out B);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { R, G, B });
        }

        [Fact]
        public void Keyboard_colour_reaches_the_driver_with_its_addresses_and_lengths()
        {
            using (new Driver_Setting("GM310,GK300"))
            {
                new Alririo_KB_Mouse_LightEffect().Set_K92_Color(10, 20, 30);

                // The last three numbers of each call are an offset split over two arguments and a
                // length. From the second call on, each offset is the previous one plus 54, and it
                // carries into the argument before it past 255: 225 + 54 = 279 becomes 1, 23, then
                // 23 + 54 = 77. The second call starts at 63 rather than 54, and the last call
                // sends the remaining 45, giving 6 × 54 + 45 = 369 in all.
                Assert.Equal(new[]
                {
                    "Alririo_Apply_K92_Lighting_Control(10, 20, 30, 0, 0, 54, 1)",
                    "Alririo_Apply_K92_Lighting_Control(10, 20, 30, 0, 63, 54, 1)",
                    "Alririo_Apply_K92_Lighting_Control(10, 20, 30, 0, 117, 54, 1)",
                    "Alririo_Apply_K92_Lighting_Control(10, 20, 30, 0, 171, 54, 1)",
                    "Alririo_Apply_K92_Lighting_Control(10, 20, 30, 0, 225, 54, 1)",
                    "Alririo_Apply_K92_Lighting_Control(10, 20, 30, 1, 23, 54, 1)",
                    "Alririo_Apply_K92_Lighting_Control(10, 20, 30, 1, 77, 45, 1)"
                }, LED_Control_API.Sent_Commands);
            }
        }

        [Fact]
        public void Game_demo_mouse_profile_is_sent_through_the_GM310_mappings()
        {
            using (new Driver_Setting("GM310"))
            {
                var effect = new Alririo_KB_Mouse_LightEffect();
                // The Mouse_AYY_ setters only store their values; the empty log checked below
                // shows that nothing reaches the driver before Mouse_AYY_Apply.
                effect.Mouse_AYY_ColorProfile(255, 0, 0);
                effect.Mouse_AYY_Brightness(10);
                effect.Mouse_AYY_StyleEffect(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Breathing);
                effect.Mouse_AYY_Speed(1);
                Assert.Empty(LED_Control_API.Sent_Commands);

                // Apply sends one command per stored setting, in the order effect, enable, colour,
                // brightness, speed. The Breathing effect is sent as 6, and speed level 1 goes out
                // as 2, the same value GM310_Speed_Level_Mapping(1) gives in the mapping test.
                effect.Mouse_AYY_Apply();

                Assert.Equal(new[]
                {
                    "Alririo_Apply_GM310_LED_Light_Effect_Control(6, 0)",
                    "Alririo_Apply_GM310_LED_Enable_Color_Control(0, 0)",
                    "Alririo_Apply_GM310_LED_Color_Control(255, 0, 0, 0)",
                    "Alririo_Apply_GM310_LED_Brightness_Control(3, 0)",
                    "Alririo_Apply_GM310_LED_Speed_Control(2, 0)"
                }, LED_Control_API.Sent_Commands);
            }
        }
    }
}
