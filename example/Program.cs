/*
 * Drives both libraries from the command line. It creates a preset file in FOLDER and renames it
 * to PRESET_NAME, then adds each GAME and prints its preset id or refusal. It spreads SMOOTHNESS
 * over two presets, then takes the display through init, target, start, paint, image read and
 * stop, printing each result.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using PellaRen;
using ZaldeNix;

// Usage: Example.exe FOLDER PRESET_NAME SMOOTHNESS WIDTH HEIGHT GAME [GAME ...]
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 6)
        {
            Console.Error.WriteLine("usage: Example.exe FOLDER PRESET_NAME SMOOTHNESS WIDTH HEIGHT GAME [GAME ...]");
            // Fewer than six arguments means no game was given; exit code 2 marks this usage
            // error, 0 a finished run.
            return 2;
        }

        NSPreset preset = new NSPreset(System.IO.Path.Combine(args[0], "New preset.nsx"));
        preset.Name = args[1];
        preset.RenameFile();
        Console.WriteLine("preset file: " + preset.FileName);

        GamesManager gamesManager = new GamesManager();
        // Games start at index 5 because the five fixed arguments come first.
        for (int i = 5; i < args.Length; i++)
        {
            Game game = gamesManager.AddGame(args[i]);
            Console.WriteLine(game == null ? "game " + args[i] + ": refused" : "game " + game.Name + ": preset " + game.PresetID);
        }

        Parameters parameters = new Parameters();
        parameters.PresetManager = new PresetManager { Preset1 = new Preset(), Preset2 = new Preset() };
        // Parsing with the invariant culture reads "0.5" the same on every locale, and text that
        // is not a number throws.
        parameters.ActiveSmoothness(double.Parse(args[2], CultureInfo.InvariantCulture));
        Console.WriteLine("smoothness in effect: " + Preset.CurrentSmoothness.ToString(CultureInfo.InvariantCulture));

        Console.WriteLine("Init: " + SonicMapperDisplay.SMDisplayInit());
        Console.WriteLine("SetTarget: " + SonicMapperDisplay.SMDisplaySetTarget(IntPtr.Zero, IntPtr.Zero, int.Parse(args[3]), int.Parse(args[4])));
        Console.WriteLine("Start: " + SonicMapperDisplay.SMDisplayStart());
        Console.WriteLine("OnPaint: " + SonicMapperDisplay.SMDisplayOnPaint());
        int bytes = 0, width = 0, height = 0;
        // The size is asked for before allocating so the buffer fits the image, so 8 x 6 gives 192
        // bytes.
        Console.WriteLine("GetCurrentImageBytes: " + SonicMapperDisplay.SMDisplayGetCurrentImageBytes(ref bytes) + ", " + bytes + " bytes");
        IntPtr image = Marshal.AllocHGlobal(bytes);
        Console.WriteLine("GetCurrentImage: " + SonicMapperDisplay.SMDisplayGetCurrentImage(ref width, ref height, image) + ", " + width + " x " + height);
        Marshal.FreeHGlobal(image);
        Console.WriteLine("Stop: " + SonicMapperDisplay.SMDisplayStop());
        return 0;
    }
}
