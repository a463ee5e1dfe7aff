// Stand-in for the audio driver's settings service (NahimicSettingsIPCLib): it holds the settings
// in memory and plays no sound. Only the members that ZaldeNix calls are here.
using System;
using System.Collections.Generic;

namespace NahimicSettingsIPCLib
{
	public enum ENahimicSetting
	{
		NSEF_AUDIO_FRONT_LEFT_SPEAKER_ANGLE,
		NSEF_AUDIO_FRONT_RIGHT_SPEAKER_ANGLE,
		NSEF_AUDIO_FRONT_CENTER_SPEAKER_ANGLE,
		NSEF_AUDIO_REAR_LEFT_SPEAKER_ANGLE,
		NSEF_AUDIO_REAR_RIGHT_SPEAKER_ANGLE,
		NSEF_AUDIO_SIDE_LEFT_SPEAKER_ANGLE,
		NSEF_AUDIO_SIDE_RIGHT_SPEAKER_ANGLE
	}

	/// <summary>
	/// One bit a speaker channel.
	/// </summary>
	[Flags]
	public enum EAudioMask
	{
		FRONT_LEFT = 0x1,
		FRONT_RIGHT = 0x2,
		FRONT_CENTER = 0x4,
		REAR_LEFT = 0x10,
		REAR_RIGHT = 0x20,
		SIDE_LEFT = 0x200,
		SIDE_RIGHT = 0x400
	}

	public class NahimicSettings
	{
		// Speaker angles in degrees, positive to the left.
		readonly Dictionary<ENahimicSetting, float> _floatSettings = new Dictionary<ENahimicSetting, float>
		{
			{ ENahimicSetting.NSEF_AUDIO_FRONT_LEFT_SPEAKER_ANGLE, 30 },
			{ ENahimicSetting.NSEF_AUDIO_FRONT_RIGHT_SPEAKER_ANGLE, -30 },
			{ ENahimicSetting.NSEF_AUDIO_FRONT_CENTER_SPEAKER_ANGLE, 0 },
			{ ENahimicSetting.NSEF_AUDIO_SIDE_LEFT_SPEAKER_ANGLE, 90 },
			{ ENahimicSetting.NSEF_AUDIO_SIDE_RIGHT_SPEAKER_ANGLE, -90 },
			{ ENahimicSetting.NSEF_AUDIO_REAR_LEFT_SPEAKER_ANGLE, 150 },
			{ ENahimicSetting.NSEF_AUDIO_REAR_RIGHT_SPEAKER_ANGLE, -150 }
		};

		/// <summary>
		/// Raised with the setting that a write changed.
		/// </summary>
		public event Action<ENahimicSetting> SettingChanged;

		public void GetFloatSetting(ENahimicSetting eSetting, out float value)
		{
			_floatSettings.TryGetValue(eSetting, out value);
		}

		public void SetFloatSetting(ENahimicSetting eSetting, float value)
		{
			_floatSettings[eSetting] = value;
			SettingChanged?.Invoke(eSetting);
		}

		/// <summary>
		/// The settings live in memory only, so there is nothing to serialize.
		/// </summary>
		public void SerializeOnWrite(bool serialize)
		{
		}
	}

	/// <summary>
	/// Stand-in for the device that plays a speaker's test sound; it plays nothing.
	/// </summary>
	public class NahimicSpeakerTestSound
	{
		public void Play(string deviceId, EAudioMask channel, bool loop)
		{
		}

		public void Stop(string deviceId, EAudioMask channel)
		{
		}
	}
}
