/*
 * Exercises preset files on disk and lookups in the support list. Each test gets a fresh instance,
 * so the constructor makes a new folder under the temp path and Dispose deletes it with its
 * contents, keeping the tests apart.
 */
using System;
using System.IO;
using NahimicSettingsIPCLib;
using Xunit;
using ZaldeNix;

public class NSPresetTests : IDisposable
{
    readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public NSPresetTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void MissingFileIsCreatedAndExistingOneKept()
    {
        string file = Path.Combine(_folder, "Movie.nsx");
        NSPreset preset = new NSPreset(file);

        Assert.Equal("Movie", preset.Name);
        // The name is the file name without its extension, and a missing file is written as an
        // empty settings document.
        Assert.Equal("<?xml version=\"1.0\" ?><nhBriveriaU7Settings><Settings></Settings></nhBriveriaU7Settings>\n", File.ReadAllText(file));

        File.WriteAllText(file, "kept");
        // A file that already exists is left as it is.
        new NSPreset(file);
        Assert.Equal("kept", File.ReadAllText(file));
    }

    [Fact]
    public void RenameFileMovesToNameInSameFolder()
    {
        NSPreset preset = new NSPreset(Path.Combine(_folder, "Old.nsx"));
        preset.Name = "New";
        preset.RenameFile();

        // GetFullPath normalizes FileName so the check does not depend on how the path was formed.
        Assert.Equal(Path.Combine(_folder, "New.nsx"), Path.GetFullPath(preset.FileName));
        Assert.True(File.Exists(preset.FileName));
        Assert.False(File.Exists(Path.Combine(_folder, "Old.nsx")));
    }

    [Fact]
    public void RenameOntoExistingFileMovesNothing()
    {
        string taken = Path.Combine(_folder, "Taken.nsx");
        File.WriteAllText(taken, "other");
        NSPreset preset = new NSPreset(Path.Combine(_folder, "Mine.nsx"));
        preset.Name = "Taken";
        // The target exists, so nothing moves: FileName points at Taken.nsx, yet that file keeps
        // its content and Mine.nsx stays on disk.
        preset.RenameFile();

        Assert.Equal(taken, Path.GetFullPath(preset.FileName));
        Assert.Equal("other", File.ReadAllText(taken));
        Assert.True(File.Exists(Path.Combine(_folder, "Mine.nsx")));
    }
}

public class NSPresetSupportListTests
{
    [Fact]
    public void EntryIsFoundBySettingWhateverTheInstance()
    {
        NSPresetSupportList list = new NSPresetSupportList();
        list.Add(new NSPresetSupportEntry { NSetting = ENahimicSetting.NSEF_AUDIO_FRONT_LEFT_SPEAKER_ANGLE });
        list.Add(new NSPresetSupportEntry { NSetting = ENahimicSetting.NSEF_AUDIO_SIDE_RIGHT_SPEAKER_ANGLE });

        NSPresetSupportEntry probe = new NSPresetSupportEntry { NSetting = ENahimicSetting.NSEF_AUDIO_SIDE_RIGHT_SPEAKER_ANGLE };
        // The match goes by equality on NSetting, not by reference, so a new probe matches the
        // second entry at index 1.
        Assert.Contains(probe, list);
        Assert.Equal(1, list.IndexOf(probe));
        Assert.DoesNotContain(new NSPresetSupportEntry { NSetting = ENahimicSetting.NSEF_AUDIO_REAR_LEFT_SPEAKER_ANGLE }, list);
    }
}
