using System;
using GaltaRia;
using Xunit;

// The driver stand-in and the settings are shared statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CaldeVan.Tests
{
    /// <summary>
    /// Attaches the given models through the driver stand-in's setting and clears its command log;
    /// disposing detaches them again.
    /// </summary>
    sealed class Driver_Setting : IDisposable
    {
        public Driver_Setting(string models)
        {
            Environment.SetEnvironmentVariable(LED_Control_API.DEVICES_SETTING, models);
            LED_Control_API.Clear_Sent_Commands();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(LED_Control_API.DEVICES_SETTING, null);
        }
    }
}
