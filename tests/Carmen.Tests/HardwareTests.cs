/*
 * Checks hardware mapping with a station configuration. An X-keys key bound to "Start JinglePad 2"
 * is detected from a raw report only on its first press, and it resolves to a start-player action;
 * a key with no binding gives no action. The Velleman outputs keep digital channels as bits and
 * clamp analog values.
 */
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Hardware;
using JalleRio.Alnofen.CarmenSystem.Hardware.Velleman;
using JalleRio.Alnofen.CarmenSystem.Hardware.XKeys;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// Hardware input and output: X-keys keys turn into the configured actions, Velleman outputs are kept.
/// </summary>
[Collection("Station")]
public class HardwareTests
{
    [Fact]
    public void XKeys_keys_turn_into_their_configured_actions_and_outputs_are_set()
    {
        using (var station = new TestStation())
        {
            ServerConfiguration.Default.XKeysSection.SetKeyValue(9, "Start JinglePad 2");

            var xkeys = new XKeysControl();
            Assert.Equal(new[] { 9 }, xkeys.PressedKeys(new byte[] { 0, 0, 0, 0, 0x02, 0 }));
            // The same report again yields no keys: only keys newly pressed since the previous
            // report are returned.
            Assert.Empty(xkeys.PressedKeys(new byte[] { 0, 0, 0, 0, 0x02, 0 }));
            HardwareActionData action = XKeysControl.GetAction(9);
            Assert.Equal(HardwareActionData.TypeChannel.StartPlayer, action.Type);
            // JinglePad 2 gives player number 1, so player numbers count from zero.
            Assert.Equal(1, action.PlayerNumber);
            Assert.Null(XKeysControl.GetAction(10));

            var velleman = new VellemanHardware();
            velleman.Init();
            velleman.SetDigitalChannel(3, true);
            velleman.SetDigitalChannel(1, true);
            velleman.SetDigitalChannel(3, false);
            velleman.SetAnalogChannel(2, 300);
            // Channel 3 is switched on and off again while channel 1 stays on, leaving only the
            // lowest bit: 0x01.
            Assert.Equal(0x01, velleman.DigitalOutputs);
            // Analog channel 2 is stored at index 1, and 300 is clamped to 255.
            Assert.Equal(255, velleman.AnalogOutputs[1]);
            Assert.Equal("Uitgeschakeld", velleman.GetStatus());
        }
    }
}
