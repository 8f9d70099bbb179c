// The menu's settings, under its view: the sound toggle, the graphics tier button, the language list and the version label.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the Settings child under the given menu object; buildShop calls it with the main menu
	/// view.
	/// </summary>
	static partial void buildSettings(GameObject menu)
	{
		GameObject settings = Wire.child(menu, "Settings");

		GameObject sound = Wire.child(settings, "Sound");
		ValvorioTogglePEvent toggle = sound.AddComponent<ValvorioTogglePEvent>();
		toggle.sendWhenChecking = PEvent.ToggleAudioOn;
		// The toggle sends ToggleAudioOn when checked and ToggleAudioOff when unchecked. The
		// button click below calls its toggle method.
		toggle.sendWhenUnchecking = PEvent.ToggleAudioOff;
		Wire.set(toggle, "checkmarkSprite", Wire.add<UISprite>(sound, "Checkmark"));
		sound.AddComponent<MuteButton>();
		sound.AddComponent<UIButton>().onClick.Add(new EventDelegate(toggle, "toggle"));

		GameObject tier = Wire.child(settings, "Graphics");
		// The Graphics button calls togglePerfomanceTier on theDevice by name.
		tier.AddComponent<UIButton>().onClick.Add(new EventDelegate(theDevice, "togglePerfomanceTier"));

		GameObject language = Wire.child(settings, "Language");
		language.AddComponent<UIPopupList>();
		language.AddComponent<LanguageSelection>();

		UILabel versionLabel = Wire.add<UILabel>(settings, "Version");
		Wire.set(versionLabel.gameObject.AddComponent<VersionUI>(), "label", versionLabel);
		// The version object is built on demand and reports "1.0" to whatever loads it.
		Engine.registerResource("VersionDataObject", () =>
		{
			GameObject data = new GameObject("VersionDataObject");
			data.AddComponent<VersionDataObject>().version = "1.0";
			return data;
		});
	}
}
