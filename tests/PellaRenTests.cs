/*
 * Checks that games are registered once, how smoothness reaches the presets, and the size of the
 * display's image.
 */
using System;
using PellaRen;
using Xunit;

public class GamesManagerTests
{
    [Fact]
    public void NewGameIsAddedOnceAndFoundAgain()
    {
        GamesManager manager = new GamesManager();
        Game game = manager.AddGame("Quake");

        Assert.Equal("Quake", game.Name);
        // A new game has no preset yet, shown as -1.
        Assert.Equal(-1, game.PresetID);
        // Adding a name already known returns the stored game instead of adding a second one.
        Assert.Same(game, manager.AddGame("Quake"));
        Assert.Single(manager.ListOfGame);
    }

    [Fact]
    public void NameInOwnAssemblyFileIsRefused()
    {
        GamesManager manager = new GamesManager();

        // A refused name gives null and is not stored.
        Assert.Null(manager.AddGame("pellaren"));
        Assert.Empty(manager.ListOfGame);
    }
}

public class ParametersTests
{
    [Fact]
    public void ActiveSmoothnessReachesEveryPresetAndActivatesTheActiveOne()
    {
        Preset first = new Preset();
        Preset third = new Preset();
        Parameters parameters = new Parameters();
        parameters.PresetManager = new PresetManager { Preset1 = first, Preset3 = third };
        parameters.ActivePresetID = 3;

        // Only Preset1 and Preset3 are set here, so slots 2 and 4 are null during this call.
        parameters.ActiveSmoothness(0.42);

        Assert.Equal(0.42, first.Smoothness);
        Assert.Equal(0.42, third.Smoothness);
        Assert.Equal(0.42, Preset.CurrentSmoothness);

        first.SetSmoothness(0.9);
        // A Parameters with no PresetManager changes nothing, and because CurrentSmoothness is
        // static, the 0.42 set above must still be there.
        new Parameters().ActiveSmoothness(0.1);
        Assert.Equal(0.9, first.Smoothness);
        Assert.Equal(0.42, Preset.CurrentSmoothness);
    }
}

public class SonicMapperDisplayTests
{
    [Fact]
    public void CurrentImageHasTheTargetSize()
    {
        SonicMapperDisplay.SMDisplaySetTarget(IntPtr.Zero, IntPtr.Zero, 8, 6);
        int bytes = 0, width = 0, height = 0;
        SonicMapperDisplay.SMDisplayGetCurrentImageBytes(ref bytes);
        // The image takes four bytes a pixel, so 8 * 6 * 4 = 192.
        Assert.Equal(8 * 6 * 4, bytes);

        IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes);
        SonicMapperDisplay.SMDisplayGetCurrentImage(ref width, ref height, buffer);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
        Assert.Equal(8, width);
        Assert.Equal(6, height);
    }
}
