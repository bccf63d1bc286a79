/*
 * Holds one named set of bloom parameters, and a static table of named presets that is read by
 * array index. The constructor sets every value once, and the readonly fields keep them fixed
 * afterwards. PresetSettings itself is a plain static array, so the table's contents are whatever
 * its initializer lists.
 */
namespace pongxbox
{
    /// <summary>
    /// Named set of bloom effect tweakable settings.
    /// </summary>
    public class BloomSettings
    {
        public readonly string Name;

        public readonly float BloomThreshold;
        public readonly float BlurAmount;
        public readonly float BloomIntensity;
        public readonly float BaseIntensity;
        public readonly float BloomSaturation;
        public readonly float BaseSaturation;

        /// <summary>
        /// Copies each argument straight into its matching field, with no range checks or clamping.
        /// </summary>
        public BloomSettings(string name, float bloomThreshold, float blurAmount,
                             float bloomIntensity, float baseIntensity,
                             float bloomSaturation, float baseSaturation)
        {
            Name = name;

            BloomThreshold = bloomThreshold;
            BlurAmount = blurAmount;
            BloomIntensity = bloomIntensity;
            BaseIntensity = baseIntensity;
            BloomSaturation = bloomSaturation;
            BaseSaturation = baseSaturation;
        }

        /// <summary>
        /// Index 1, "Menu", uses threshold 1, blur 0 and bloom intensity 0, with base intensity and
        /// both saturations at 1. Saturated3 through Saturated7 hold identical values and differ
        /// only by name.
        /// </summary>
        public static BloomSettings[] PresetSettings = 
        {
                                    // Name         Thresh  Blur Bloom  Base  BloomSat BaseSat
            new BloomSettings("Saturated1",         0.125f, 2.25f, 3.5f, 1f, 1f, 1f  ),
            new BloomSettings("Menu",               1, 0, 0, 1, 1, 1),
            new BloomSettings("Saturated3",         0.125f, 1.75f, 3.5f, 1f, 2.75f, 1f),
            new BloomSettings("Saturated4",         0.125f, 1.75f, 3.5f, 1f, 2.75f, 1f),
            new BloomSettings("Saturated5",         0.125f, 1.75f, 3.5f, 1f, 2.75f, 1f),
            new BloomSettings("Saturated6",         0.125f, 1.75f, 3.5f, 1f, 2.75f, 1f),
            new BloomSettings("Saturated7",         0.125f, 1.75f, 3.5f, 1f, 2.75f, 1f)
        };
    }
}
