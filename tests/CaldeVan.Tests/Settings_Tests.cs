/*
 * Exercises AlririoReadWriteRegistry against a scratch key under HKEY_CURRENT_USER. The
 * constructor points Registry_Path there and wipes it, each test writes and reads through the
 * static setters and getters, and Dispose wipes the key again and restores the saved path. Getters
 * take ref arguments and leave them unchanged when a value is absent; those returning bool report
 * whether it was found. The final theory covers Check_Input_String_Validate, which cleans the text
 * of a number box.
 */
using System;
using GaltaRia;
using Microsoft.Win32;
using Xunit;

namespace CaldeVan.Tests
{
    /// <summary>
    /// Runs against a key of its own, removed after each test.
    /// </summary>
    public class Settings_Tests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the path the
        /// constructor is about to replace, letting Dispose put it back.
        /// </summary>
        private readonly string Saved_Path = AlririoReadWriteRegistry.Registry_Path;

        public Settings_Tests()
        {
            AlririoReadWriteRegistry.Registry_Path = @"Software\RGB Light Sense Tests";
            // Passing false makes deleting an absent key a no-op, so a run with no leftover key
            // does not throw.
            Registry.CurrentUser.DeleteSubKeyTree(AlririoReadWriteRegistry.Registry_Path, false);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(AlririoReadWriteRegistry.Registry_Path, false);
            AlririoReadWriteRegistry.Registry_Path = Saved_Path;
        }

        [Fact]
        public void Missing_values_leave_the_callers_defaults()
        {
            // Each variable starts at a distinct value so that an overwrite by any getter shows up
            // in the combined comparison below.
            int led_num = 15, profile = 0, index = 3;
            bool port = true, status = true;
            string device = "null", effect = "Static";
            int effect_index = 1, R = 2, G = 3, B = 4, brightness = 5, speed = 6, button = 7;
            var recent = new[] { 255, 255, 255, 255, 255, 255, 255 };

            AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry("GH300", 1, ref led_num);
            AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry("GH300", 0, ref port);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_LED_Num_from_Registry(Alririo_NamePiped_API.POSITION_LEFT_NUM, ref led_num);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Profile_from_Registry(ref profile);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Device_from_Registry(Alririo_NamePiped_API.POSITION_TOP_DEVICE, ref device);
            Assert.False(AlririoReadWriteRegistry.Alririo_Get_Recent_ColorIndex_from_Registry(ref index));
            Assert.False(AlririoReadWriteRegistry.Alririo_Get_RecentColor_from_Registry(recent, recent, recent));
            Assert.False(AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("GB100", ref status));
            Assert.False(AlririoReadWriteRegistry.AlririoGetBasicControl_from_Registry(ref effect, ref effect_index, ref R, ref G, ref B, ref brightness, ref speed, ref button));

            Assert.Equal(new object[] { 15, 0, 3, true, true, "null", "Static", 1, 2, 3, 4, 5, 6, 7 },
                         new object[] { led_num, profile, index, port, status, device, effect, effect_index, R, G, B, brightness, speed, button });
            Assert.All(recent, value => Assert.Equal(255, value));
        }

        [Fact]
        public void Each_kind_of_value_round_trips()
        {
            AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_LED_Num_to_Registry(Alririo_NamePiped_API.POSITION_RIGHT_NUM, 42);
            AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_Profile_to_Registry(2);
            // The device is stored by model constant and read back by literal text, so the
            // constants must equal those strings: "XB/XV273U S" for the model and "XB/XV273U S:
            // Port3" for the port.
            AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_Device_to_Registry(Alririo_NamePiped_API.POSITION_RIGHT_DEVICE, Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3);
            AlririoReadWriteRegistry.AlririoSetDeviceStatus_to_Registry(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, false);
            AlririoReadWriteRegistry.Alririo_Set_Recent_ColorIndex_to_Registry(2);
            // Seven recent colours per channel. The check reads the last slot (7, 14, 21), so the
            // whole array must be written, not just the first entries.
            AlririoReadWriteRegistry.Alririo_Set_RecentColor_to_Registry(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { 8, 9, 10, 11, 12, 13, 14 }, new[] { 15, 16, 17, 18, 19, 20, 21 });
            AlririoReadWriteRegistry.AlririoSetBasicControl_to_Registry("Wave", 7, 10, 20, 30, 8, 3, 13);
            // Saved after the basic-control record with a different brightness (9 against 8), so
            // the test can tell which one the getter returns.
            AlririoReadWriteRegistry.AlririoSet_Brightness_to_Registry(9);

            int led_num = 15, profile = 0, index = 0;
            string device = "null";
            bool status = true;
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_LED_Num_from_Registry(Alririo_NamePiped_API.POSITION_RIGHT_NUM, ref led_num);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Profile_from_Registry(ref profile);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Device_from_Registry(Alririo_NamePiped_API.POSITION_RIGHT_DEVICE, ref device);
            Assert.Equal(42, led_num);
            Assert.Equal(2, profile);
            Assert.Equal("XB/XV273U S: Port3", device);
            Assert.True(AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("XB/XV273U S", ref status));
            Assert.False(status);

            // The getters fill the caller's arrays in place, so these are sized to the seven slots
            // that were written.
            var R = new int[7];
            var G = new int[7];
            var B = new int[7];
            Assert.True(AlririoReadWriteRegistry.Alririo_Get_Recent_ColorIndex_from_Registry(ref index));
            Assert.True(AlririoReadWriteRegistry.Alririo_Get_RecentColor_from_Registry(R, G, B));
            Assert.Equal(2, index);
            Assert.Equal(new[] { 7, 14, 21 }, new[] { R[6], G[6], B[6] });

            string effect = "";
            int effect_index = 0, r = 0, g = 0, b = 0, brightness = 0, speed = 0, button = 0;
            Assert.True(AlririoReadWriteRegistry.AlririoGetBasicControl_from_Registry(ref effect, ref effect_index, ref r, ref g, ref b, ref brightness, ref speed, ref button));
            // The brightness saved on its own replaces the record's.
            Assert.Equal(new object[] { "Wave", 7, 10, 20, 30, 9, 3, 13 }, new object[] { effect, effect_index, r, g, b, brightness, speed, button });
        }

        [Fact]
        public void The_hub_page_saves_what_the_lighting_control_reads()
        {
            // The hub readers store into static fields of Alririo_Basic_Lighting_Control, which
            // are shared by every instance and every test.
            var control = new Alririo_Basic_Lighting_Control();
            const string hub = "CG437K P";
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(hub, 1, false);
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(hub, 2, true);
            // Port 0 is the logo zone: its status lands in CG437K_IsLOGO_Enabled.
            AlririoReadWriteRegistry.Alririo_Set_Hub_Port_Status_to_Registry(hub, 0, false);
            AlririoReadWriteRegistry.Alririo_Set_Hub_LED_Num_to_Registry(hub, 1, (ushort)30);
            AlririoReadWriteRegistry.Alririo_Set_Hub_LED_Num_to_Registry(hub, 4, (ushort)120);
            // Another hub's ports stay apart.
            AlririoReadWriteRegistry.Alririo_Set_Hub_LED_Num_to_Registry("GH300", 1, (ushort)5);

            // These read only the named hub's values, so the GH300 count of 5 must not reach the
            // CG437K fields.
            control.Get_Hub_Port_Status_From_Registry(hub);
            control.Get_Hub_LED_Num_From_Registry(hub);

            Assert.False(Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled);
            Assert.True(Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled);
            Assert.False(Alririo_Basic_Lighting_Control.CG437K_IsLOGO_Enabled);
            Assert.Equal(30, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1);
            Assert.Equal(120, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4);

            // Resets the shared statics so the values this test wrote do not carry into other
            // tests.
            Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled = true;
            Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled = true;
            Alririo_Basic_Lighting_Control.CG437K_IsLOGO_Enabled = true;
            Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1 = 15;
            Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4 = 15;
        }

        /// <summary>
        /// Non-digits are dropped and leading zeros removed ("3a5" gives "35", "007" gives "7"). A
        /// value above max, even one too long for an integer, becomes max, and one below min
        /// becomes min. Text without any digit gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("300", 255, 0, "255")]
        [InlineData("3a5", 255, 0, "35")]
        [InlineData("007", 120, 0, "7")]
        [InlineData("abc", 120, 0, "")]
        [InlineData("99999999999999999999", 120, 0, "120")]
        [InlineData("2", 120, 5, "5")]
        public void Number_boxes_accept_digits_within_their_range(string text, int max, int min, string expected)
        {
            Assert.Equal(expected, Alririo_Check_Input_String_Validate.Check_Input_String_Validate(text, max, min));
        }
    }
}
