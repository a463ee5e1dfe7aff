/*
 * Holds the application's settings as public fields: feature flags, references to the game and
 * preset managers, overlay smoothness, opacity, size and position, key combinations, shape, and
 * the bar model's opacity and color. ActiveSmoothness is the only method and forwards a smoothness
 * value into the presets.
 */
using System.Windows.Media.Effects;
using System.Windows;

using Microsoft.Win32;

namespace PellaRen
{
    public class Parameters
    {
        public bool GameDetectionActivated = false;
        public bool EnableAudioFiltering = false;
        public GamesManager GamesManager = null;
        public PresetManager PresetManager = null;


        public int ActivePresetID = 1;

        public double Smoothness = 0.1;
        public double Opacity = 0.8;
        public float Size = 0.16f;

        public Point Position = new Point (0.5, 0.7);

        /// <summary>
        /// Each key setting is a four-int array, and all-zero arrays are the defaults for actions
        /// with no combination set.
        /// </summary>
        public int[] HideKey = new int [] { 163, 0, 0, 96 };
        public int[] OpacityPlusKey = new int[] { 162, 164, 0, 109 };
        public int[] OpacityMinusKey = new int[] { 162, 164, 0, 107 };
        public int[] SwitchOverlayPosKey = new int[] { 0, 0, 0, 0 };
        public int[] AdjustOverlaySizeKey = new int[] { 0, 0, 0, 0 };
        public int[] SwitchEnhancerKey = new int[] { 0, 0, 0, 0 };
        public int[] ActivateAudiodFilteringKey = new int[] { 0, 0, 0, 0 };
        public EModel GeometricShape = EModel.kModel_Diamond;

        public void ActiveSmoothness(double smoothness)
        {
            // Nothing happens while PresetManager is null, which is its default. Otherwise each of
            // the four preset slots that exists gets the value, then the preset picked by
            // ActivePresetID applies it.
            if (this.PresetManager != null)
            {
                if (this.PresetManager.Preset1 != null) { this.PresetManager.Preset1.SetSmoothness(smoothness); }
                if (this.PresetManager.Preset2 != null) { this.PresetManager.Preset2.SetSmoothness(smoothness); }
                if (this.PresetManager.Preset3 != null) { this.PresetManager.Preset3.SetSmoothness(smoothness); }
                if (this.PresetManager.Preset4 != null) { this.PresetManager.Preset4.SetSmoothness(smoothness); }
                PresetManager.GetPresetFromID(ActivePresetID).ActiveSmoothness();
            }
        }

            //We store here the parameters of the barmodel
        public EModel BarModel;
        public double BarOpacity = 0.8;
        public bool UseEnhancerColor = true;
        public int[] BarRGBColor = new int[] { 255, 255, 255 };
    }
}
