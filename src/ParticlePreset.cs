/// <summary>
/// Holds a named set of six float settings for a particle effect, plus a static table of six
/// presets that the static constructor builds before first use, with each name looked up from
/// StringTable by a fixed key.
/// </summary>
public sealed class ParticlePreset {
	public readonly string Name;
	public float Spread;
	public float Duration;
	public float Width;
	public float Height;
	public float Opacity;
	public float Brightness;
	public ParticlePreset(string name, float spread, float duration, float width, float height, float opacity, float brightness) {
		Name = name;
		Spread = spread;
		Duration = duration;
		Width = width;
		Height = height;
		Opacity = opacity;
		Brightness = brightness;
	}
	/// <summary>
	/// Public and writable, so entries and all fields except Name can be changed at run time.
	/// </summary>
	public static ParticlePreset[] Presets;
	static ParticlePreset() {
		Presets = new[] {
(new ParticlePreset(StringTable.GetString(-1576641389), 0.25f, 2, 1.25f, 1, 1, 1)),
(new ParticlePreset(StringTable.GetString(-1576648183), 0, 2, 1, 1, 1, 1)),
(new ParticlePreset(StringTable.GetString(-1576648172), 0.3f, 4, 1, 1, 0, 1)),
(new ParticlePreset(StringTable.GetString(-1576648150), 0.25f, 2, 1, 1, 1, 0)),
(new ParticlePreset(StringTable.GetString(-1576648134), 0, 2, 1, 0.1f, 1, 1)),
(new ParticlePreset(StringTable.GetString(-1576648121), 0.5f, 2, 1, 1, 1, 1))
		};
	}
}
