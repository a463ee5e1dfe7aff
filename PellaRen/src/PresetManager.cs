namespace PellaRen
{
    public class PresetManager
    {
        public Preset Preset1 = null;
        public Preset Preset2 = null;
        public Preset Preset3 = null;
        public Preset Preset4 = null;

        /// <summary>
        /// Returns the slot numbered id, 1 to 4, or null for any other id.
        /// </summary>
        public Preset GetPresetFromID(int id)
        {
            switch (id)
            {
                case 1: return Preset1;
                case 2: return Preset2;
                case 3: return Preset3;
                case 4: return Preset4;
                default: return null;
            }
        }
    }

    public class Preset
    {
        /// <summary>
        /// The smoothness the overlay is drawn with; only ActiveSmoothness sets it.
        /// </summary>
        public static double CurrentSmoothness { get; private set; }

        public double Smoothness;

        public void SetSmoothness(double smoothness)
        {
            Smoothness = smoothness;
        }

        public void ActiveSmoothness()
        {
            CurrentSmoothness = Smoothness;
        }
    }
}
