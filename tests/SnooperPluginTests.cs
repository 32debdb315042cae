/*
 * Checks that StandardPlugin's members do nothing unless overridden. Also checks that
 * RenamingPlugin renames a kept recording through RecordingDone's ref parameter.
 */
using SnooperPlugin.Interface;
using SnooperPluginExample;
using Xunit;

public class SnooperPluginTests
{
    /// <summary>
    /// Only Info is overridden, so every other call below runs StandardPlugin's own implementation.
    /// </summary>
    class BarePlugin : StandardPlugin
    {
        public override ProgInfo Info()
        {
            return new ProgInfo { Name = "bare" };
        }
    }

    [Fact]
    public void StandardPluginDoesNothingByDefault()
    {
        IPlugin plugin = new BarePlugin();
        plugin.Activate();
        plugin.Enable(RecordingMode.VoiceMail, ChannelMode.Mono, 8000, "/tmp");
        plugin.TriggLevelChanged(1);
        plugin.Triggered(2);
        plugin.RecordingStart();
        plugin.ReccordingFileCreated();
        var filename = "/tmp/a.wav";
        // The default leaves the ref argument as passed, which the first assertion after the calls
        // checks.
        plugin.RecordingDone(ref filename, false);
        plugin.RecordingStop();
        plugin.Ping();
        plugin.Command("x", "y");
        plugin.Configure();
        plugin.Disable();
        plugin.Deactivate();

        Assert.Equal("/tmp/a.wav", filename);
        Assert.True(((StandardPlugin)plugin).UnInstallable);
        Assert.Equal("{1B452CEE-8C48-4C80-8F38-0121D6251645}", plugin.PluginLicenseGuid);
    }

    [Fact]
    public void RecordingDoneRenamesThroughTheRef()
    {
        IPlugin plugin = new RenamingPlugin();
        // Sets "test" as the prefix of the new file name.
        plugin.Command("prefix", "test");
        plugin.RecordingStart();

        var kept = "/rec/a.wav";
        plugin.RecordingDone(ref kept, false);
        // Keeps the directory and extension and builds the name from the prefix, an 8-digit and a
        // 6-digit number, for example /rec/test-12345678-123456.wav.
        Assert.Matches(@"^/rec/test-\d{8}-\d{6}\.wav$", kept);

        var discarded = "/rec/b.wav";
        // With the discard flag set, the name is left unchanged.
        plugin.RecordingDone(ref discarded, true);
        Assert.Equal("/rec/b.wav", discarded);
    }
}
