/*
 * Describes one speaker channel for the speaker-placement controls. NSAudioChannelSetting picks
 * the channel bit, and that bit sets both the angle range the speaker may take and the channel its
 * test sound plays on. SetSpeakerAngleSetting writes to the shared settings service, which raises
 * SettingChanged for each subscribed control that is not blind.
 */
using System;
using System.Collections.Generic;
using NahimicSettingsIPCLib;

namespace ZaldeNix
{
	public class NSSpeakerList : List<NSSpeaker>
	{
	}

	public class NSSpeaker
	{
		/// <summary>
		/// One player serves every speaker, and calls differ only by device id and channel.
		/// </summary>
		static readonly NahimicSpeakerTestSound s_TestSound = new NahimicSpeakerTestSound();

		const int LeftMask = (int)(EAudioMask.FRONT_LEFT | EAudioMask.REAR_LEFT | EAudioMask.SIDE_LEFT);
		const int RightMask = (int)(EAudioMask.FRONT_RIGHT | EAudioMask.REAR_RIGHT | EAudioMask.SIDE_RIGHT);

		public ENahimicSetting NSAudioChannelSetting { get; set; }
		public string MMDeviceId { get; set; }
		public NahimicSettingsSpeakerButton NSSpeakerButton { get; set; }

		/// <summary>
		/// In radians, positive to the left; the setting holds it in degrees.
		/// </summary>
		public double NSAngle { get; set; }

		/// <summary>
		/// The channel bit of NSAudioChannelSetting.
		/// </summary>
		public int NSAudioMask
		{
			get
			{
				switch (NSAudioChannelSetting)
				{
					case ENahimicSetting.NSEF_AUDIO_FRONT_LEFT_SPEAKER_ANGLE: return (int)EAudioMask.FRONT_LEFT;
					case ENahimicSetting.NSEF_AUDIO_FRONT_RIGHT_SPEAKER_ANGLE: return (int)EAudioMask.FRONT_RIGHT;
					case ENahimicSetting.NSEF_AUDIO_FRONT_CENTER_SPEAKER_ANGLE: return (int)EAudioMask.FRONT_CENTER;
					case ENahimicSetting.NSEF_AUDIO_REAR_LEFT_SPEAKER_ANGLE: return (int)EAudioMask.REAR_LEFT;
					case ENahimicSetting.NSEF_AUDIO_REAR_RIGHT_SPEAKER_ANGLE: return (int)EAudioMask.REAR_RIGHT;
					case ENahimicSetting.NSEF_AUDIO_SIDE_LEFT_SPEAKER_ANGLE: return (int)EAudioMask.SIDE_LEFT;
					case ENahimicSetting.NSEF_AUDIO_SIDE_RIGHT_SPEAKER_ANGLE: return (int)EAudioMask.SIDE_RIGHT;
				}
				// A setting not listed gives 0, which falls in neither side mask, so such a
				// speaker gets the full -pi to pi range.
				return 0;
			}
		}

		// Left-hand speakers move from 0 to pi, right-hand ones from -pi to 0, the centre all round.
		public double NSMinimumAngle
		{
			// For front left, 0x1 & LeftMask is nonzero, so the minimum is 0.0, and since 0x1
			// misses RightMask its maximum is pi.
			get { return (NSAudioMask & LeftMask) != 0 ? 0.0 : -Math.PI; }
		}

		public double NSMaximumAngle
		{
			get { return (NSAudioMask & RightMask) != 0 ? 0.0 : Math.PI; }
		}

		public void SetSpeakerAngleSetting(double angle)
		{
			// Radians become degrees here, so pi/6 is stored as 30, the front-left default.
			NahimicSettingsBaseControl.s_NahimicSettings.SetFloatSetting(NSAudioChannelSetting, (float)(angle * 180.0 / Math.PI));
		}

		public void Play()
		{
			s_TestSound.Play(MMDeviceId, (EAudioMask)NSAudioMask, false);
		}

		public void StartLoopAudio()
		{
			s_TestSound.Play(MMDeviceId, (EAudioMask)NSAudioMask, true);
		}

		public void StopLoopAudio()
		{
			// Passes the same device and channel as StartLoopAudio so that it stops that loop.
			s_TestSound.Stop(MMDeviceId, (EAudioMask)NSAudioMask);
		}
	}
}
