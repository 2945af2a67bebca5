/*
 * Plays a demo video as the window background and fires lighting effects at fixed playback times,
 * some on the main window and some on a game lighting demo object. A MediaTimeline drives a
 * MediaPlayer whose clock starts stopped, and a button begins, pauses or resumes it. Each time the
 * clock's time changes, a handler walks the cue times in order and runs a cue, setting its flag so
 * it fires once. Completion stops the lighting thread and closes the window; closing stops the
 * clock and lighting if still playing and closes the demo devices.
 */
using CalleVik;
using GaltaRia;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Forms;

namespace CaldeVan.Page
{
    /// <summary>
    /// Window_Demo_Video.xaml 的互動邏輯
    /// </summary>
    public partial class Window_Demo_Video: System.Windows.Window
    {
        /// <summary>
        /// The application's first window, cast with as, so it is null if that window is not a
        /// MainWindow; all main window effects go through it.
        /// </summary>
        MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;
        private MediaTimeline timeline;
        private MediaPlayer player;
        /// <summary>
        /// Devices are opened by Init_Devices in the constructor and closed by Close_Devices when
        /// the window closes.
        /// </summary>
        Alririo_LOL_Lighting_Demo Gaming_demo = new Alririo_LOL_Lighting_Demo();
        /// <summary>
        /// Used here only to stop its effect when playback completes.
        /// </summary>
        Alririo_Lighting_Demo_Effect Demo_Lighting_Thread = new Alririo_Lighting_Demo_Effect();
        /// <summary>
        /// One-shot cue flags, all false at start; each is set when its cue runs so later ticks
        /// skip it, and none is ever reset.
        /// </summary>
        private bool IsEnable_Demo_Opening, IsEnable_Demo_End, IsEnable_Color_Cycle, IsEnable_Color_Zoom, Is1st_Disable, Is2nd_Disable, Is3rd_Disable, Is4th_Disable,
                      Is5th_Disable, IsEnable_Music_song1, IsEnable_Music_song2, IsEnable_Music_song3, IsGame_Opening, Is_LOL_Event_Ability_1,
                      Is_LOL_Event_Ability_2, Is_LOL_Event_Death, Is_CS_Event_Opening, Is_CS_Fire_and_Kill_short, Is_CS_BombPlanted_and_Exploded;
        public Window_Demo_Video()
        {
            InitializeComponent();

            timeline = new MediaTimeline(new Uri("Demo_20190304.wmv", UriKind.Relative));
            // Handlers go on the timeline before CreateClock below, which is when a WPF clock
            // takes the timeline's handlers.
            timeline.Completed += MTimeline_Completed;
            timeline.CurrentTimeInvalidated += MTimeline_CurrentTimeInvalidated;

            this.player = new MediaPlayer();
            // CreateClock(true) makes a controllable clock, whose Controller the code needs for
            // Stop, Begin, Pause and Resume; stopping right away keeps the video from playing
            // until the button is clicked.
            this.player.Clock = timeline.CreateClock(true) as MediaClock;
            this.player.Clock.Controller.Stop();
            this.player.Volume = 1.0;

            // The 1920 by 1080 video drawing is painted through a brush, which by default
            // stretches it to fill the window background.
            DrawingBrush db = new DrawingBrush(new VideoDrawing() { Rect = new Rect(0, 0, 1920, 1080), Player = this.player });

            this.Background = db;
            this.Closed += MainWindow_Closed;
            Gaming_demo.Init_Devices();
        }

        /// <summary>
        /// Close below raises Closed, so MainWindow_Closed still runs its cleanup after completion.
        /// </summary>
        private void MTimeline_Completed(object sender, EventArgs e)
        {
            Demo_Lighting_Thread.Stop_Light_Demo_Proc();
            this.Close();
        }
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // Stop the clock and the demo lighting on close so neither outlives the window;
            // skipped when the clock is already stopped.
            if (player.Clock.CurrentState != ClockState.Stopped)
            {
                this.player.Clock.Controller.Stop();
                Form.Demo_Stop_Lighting();
            }
            // Devices are closed whatever state the clock was in.
            Gaming_demo.Close_Devices();
        }
        /// <summary>
        /// Called on each time change while the clock runs. The opening check stands alone, but the
        /// rest form an else-if chain, so at most one of those cues runs per tick and an unfired
        /// earlier cue blocks later ones. At 7.2 s the 7 s cue fires; at the next tick past 35.8 s
        /// the 7 s flag is set, so the chain falls through to the 35.8 s stop cue.
        /// </summary>
        private void MTimeline_CurrentTimeInvalidated(object sender, EventArgs e)
        {
            if (player.Clock.CurrentState != ClockState.Stopped)
            {
                // Writes each tick's playback position in seconds to the console.
                Console.WriteLine(player.Clock.CurrentTime.Value.TotalSeconds);

                if (player.Clock.CurrentTime.Value.TotalSeconds >= 0 && IsEnable_Demo_Opening == false)
                {
                    IsEnable_Demo_Opening = true;
                    Form.Demo_3D_Lighting(0, 177, 198, 5);
                }
                if (player.Clock.CurrentTime.Value.TotalSeconds > 7 && IsEnable_Color_Cycle == false)
                {
                    // The current effect is stopped before the next one starts.
                    Form.Demo_Stop_Lighting();
                    IsEnable_Color_Cycle = true;
                    Form.Demo_All_Sync_Breath();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 35.8 && Is1st_Disable == false)
                {
                    Is1st_Disable = true;
                    Form.Demo_Stop_Lighting();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 38.5 && IsEnable_Color_Zoom == false)
                {
                    IsEnable_Color_Zoom = true;
                    Form.Demo_3D_Lighting(255, 80, 0, 3);
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 48.5 && Is2nd_Disable == false)
                {
                    Is2nd_Disable = true;
                    Form.Demo_Stop_Lighting();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 51 && IsEnable_Music_song1 == false)
                {
                    IsEnable_Music_song1 = true;
                    Form.Demo_Music_Sync();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 100 && Is3rd_Disable == false)
                {
                    Is3rd_Disable = true;
                    Form.Demo_Stop_Lighting();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 100.5 && IsEnable_Music_song2 == false)
                {
                    IsEnable_Music_song2 = true;
                    Form.Demo_All_Sync_Music_Breath();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 158 && Is4th_Disable == false)
                {
                    Is4th_Disable = true;
                    Form.Demo_Stop_Lighting();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 159 && IsEnable_Music_song3 == false)
                {
                    IsEnable_Music_song3 = true;
                    Form.Demo_Music_Sync();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 221 && Is5th_Disable == false)
                {
                    Is5th_Disable = true;
                    Form.Demo_Stop_Lighting();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 227 && IsGame_Opening == false)
                {
                    IsGame_Opening = true;
                    Form.Demo_3D_Lighting(215, 148, 67, 1);
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 241 && Is_LOL_Event_Ability_1 == false)
                {
                    Is_LOL_Event_Ability_1 = true;
                    Gaming_demo.LOL_Event_Ability_Gangplank();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 266.1 && Is_LOL_Event_Ability_2 == false)
                {
                    Is_LOL_Event_Ability_2 = true;
                    Form.Demo_3D_Lighting(80, 225, 255, 6);
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 286.9 && Is_LOL_Event_Death == false)
                {
                    Is_LOL_Event_Death = true;
                    Gaming_demo.LOL_Event_Death_and_Respawn();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 318 && Is_CS_Event_Opening == false)
                {
                    Is_CS_Event_Opening = true;
                    Form.Demo_3D_Lighting(29, 44, 73, 1);
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 334.5 && Is_CS_Fire_and_Kill_short == false)
                {
                    Is_CS_Fire_and_Kill_short = true;
                    Gaming_demo.CSGO_Event_Shoot_and_Kill();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 360 && Is_CS_BombPlanted_and_Exploded == false)
                {
                    Is_CS_BombPlanted_and_Exploded = true;
                    Gaming_demo.CSGO_Event_BombPlanted_and_Exploded();
                }
                else if (player.Clock.CurrentTime.Value.TotalSeconds > 371.8 && IsEnable_Demo_End == false)
                {
                    IsEnable_Demo_End = true;
                    Form.Demo_3D_Lighting(133, 183, 26, 4);
                }
            }
        }

        /// <summary>
        /// Toggles playback. An active clock at speed 0 is paused, so it resumes; otherwise it
        /// pauses. A stopped clock, as the constructor leaves it, begins. Any other state, such as
        /// Filling, gets no action.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (player.Clock.CurrentState == ClockState.Active)
            {
                if (player.Clock.CurrentGlobalSpeed == 0)
                {
                    player.Clock.Controller.Resume();
                }
                else
                {
                    player.Clock.Controller.Pause();
                }
            }
            else if (player.Clock.CurrentState == ClockState.Stopped)
            {
                this.player.Clock.Controller.Begin();
            }
        }
    }
}
