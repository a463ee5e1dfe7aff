/*
 * Places up to seven speaker buttons on a circle of a canvas and lets the user read, drag and play
 * each speaker's angle setting. On Loaded it applies the template, sizes the canvas from the
 * radius and wires the mouse handlers. It then creates a default seven-speaker list if none is
 * set, and shows each speaker whose channel bit is in the audio mask at the angle read from the
 * settings store. Angles are stored in degrees and held in radians, with 0 at the top of the
 * circle and positive values toward the left. Loading, dragging and Notify all place buttons
 * through UpdateSpeakerAngle.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Xaml;
using System.Windows.Input;
using System.Windows.Media;
using NahimicSettingsIPCLib;

namespace ZaldeNix
{
	[TemplatePart(Name = "PART_NSSpeakerSL", Type = typeof(NahimicSettingsSpeakerButton))]
	[TemplatePart(Name = "PART_NSSpeakerRL", Type = typeof(NahimicSettingsSpeakerButton))]
	[TemplatePart(Name = "PART_NSSpeakerSR", Type = typeof(NahimicSettingsSpeakerButton))]
	[TemplatePart(Name = "PART_NSSpeakerRR", Type = typeof(NahimicSettingsSpeakerButton))]
	[TemplatePart(Name = "PART_NS3DCanvas", Type = typeof(Canvas))]
	[TemplatePart(Name = "PART_NSSpeakerFL", Type = typeof(NahimicSettingsSpeakerButton))]
	[TemplatePart(Name = "PART_NSSpeakerFR", Type = typeof(NahimicSettingsSpeakerButton))]
	[TemplatePart(Name = "PART_NSSpeakerFC", Type = typeof(NahimicSettingsSpeakerButton))]
	public partial class NahimicSettings3DSpeakers : NahimicSettingsBaseControl
	{
		/// <summary>
		/// Registered without a change callback, so the visibility refresh in the setter below runs
		/// only when code assigns the CLR property; bindings, styles and XAML set the value through
		/// the property system and skip it.
		/// </summary>
		public static readonly DependencyProperty NSAudioMaskProperty =
			DependencyProperty.Register(
				"NSAudioMask",
				typeof(EAudioMask),
				typeof(NahimicSettings3DSpeakers));

		public EAudioMask NSAudioMask
		{
			get {
				return (EAudioMask)GetValue(NSAudioMaskProperty);
			}
			set {
				SetValue(NSAudioMaskProperty, value);

				foreach (NSSpeaker speaker in NSSpeakers)
				{
					NahimicSettingsSpeakerButton speakerButton = speaker.NSSpeakerButton;
					if(speakerButton != null)
					{
						// A speaker is shown when its mask shares any bit with the control's mask.
						// For example, control mask 0x3 with speaker mask 0x2 gives 0x2 and shows
						// it, while speaker mask 0x4 gives 0 and hides it.
						if (((int)value & speaker.NSAudioMask) != 0)
						{
							speakerButton.Visibility = Visibility.Visible;
							speaker.MMDeviceId = MMDeviceID;
							float val = 0;
							s_NahimicSettings.GetFloatSetting(speaker.NSAudioChannelSetting, out val);
							double angle = val * Math.PI / 180.0;
							speaker.NSAngle = angle;
							UpdateSpeakerAngle(speaker);
						}
						else
						{
							speakerButton.Visibility = Visibility.Hidden;
						}
					}
				}

			}
		}

		public static readonly DependencyProperty NSSpeakersProperty =
			DependencyProperty.Register(
				"NSSpeakers",
				typeof(NSSpeakerList),
				typeof(NahimicSettings3DSpeakers));
		public NSSpeakerList NSSpeakers
		{
			get {
				return (NSSpeakerList)GetValue(NSSpeakersProperty);
			}
			set {
				SetValue(NSSpeakersProperty, value);
			}
		}

		/// <summary>
		/// Distance from the canvas center to each button's center; Loaded sizes the canvas to
		/// twice this plus 10, leaving 5 units around the circle.
		/// </summary>
		public static readonly DependencyProperty NSSpeakersRadiusProperty =
			DependencyProperty.Register(
				"NSSpeakersRadius",
				typeof(double),
				typeof(NahimicSettings3DSpeakers));

		public double NSSpeakersRadius
		{
			get {
				return (double)GetValue(NSSpeakersRadiusProperty);
			}
			set {
				SetValue(NSSpeakersRadiusProperty, value);
			}
		}

		/// <summary>
		/// Checked only on mouse down; when false no drag thread starts, but the press time is
		/// still stored so clicks keep playing sound.
		/// </summary>
		public static readonly DependencyProperty NSSpeakersDraggableProperty =
			DependencyProperty.Register(
				"NSSpeakersDraggable",
				typeof(bool),
				typeof(NahimicSettings3DSpeakers));

		public bool NSSpeakersDraggable
		{
			get { return (bool)GetValue(NSSpeakersDraggableProperty); }
			set { SetValue(NSSpeakersDraggableProperty, value); }
		}

		public static readonly DependencyProperty MMdeviceIDProperty =
			DependencyProperty.Register(
				"MMdeviceID",
				typeof(string),
				typeof(NahimicSettings3DSpeakers));

		public string MMDeviceID
		{
			get { return (string)GetValue(MMdeviceIDProperty); }
			// Speakers copy the device id when it is set. The getter path that binding uses does
			// not call UpdateSpeakersMMDevice.
			set { SetValue(MMdeviceIDProperty, value); UpdateSpeakersMMDevice(); }
		}

		public NahimicSettings3DSpeakers()
		{
			InitializeComponent();
			IsAcceptAllSettings = true;
			// Becomes true in OnApplyTemplate, so Loaded calls ApplyTemplate only when the
			// template parts have not been fetched yet.
			IsTemplateApplied = false;
		}

		private void NahimicSettingsBaseControl_Loaded(object sender, RoutedEventArgs e)
		{
			SubscribeToNSetting();
			// Serialization on write is switched off while the stored angles are read and written
			// back through UpdateSpeakerAngle. It is switched on again after the try block, also
			// after a swallowed COMException.
			s_NahimicSettings.SerializeOnWrite(false);

			IsBlind = true;

			try
			{
				if (!IsTemplateApplied)
				{
					this.ApplyTemplate();
				}

				// Example: radius 100 gives a 210 by 210 canvas with center (105, 105), the point
				// that both placement and mouse angles are measured from.
				PART_NS3DCanvas.Height = (NSSpeakersRadius * 2) + 10.0;
				PART_NS3DCanvas.Width = (NSSpeakersRadius * 2) + 10.0;
				canvasCenter = new Point(PART_NS3DCanvas.Width / 2.0, PART_NS3DCanvas.Height / 2.0);

				// The handlers are attached on every Loaded and detached on Unloaded.
				PART_NSSpeakerFL.PreviewMouseMove += new MouseEventHandler(NSSpeaker_MouseMove);
				PART_NSSpeakerFL.Click += new RoutedEventHandler(NSSpeaker_Click);
				PART_NSSpeakerFL.PreviewMouseDown += new MouseButtonEventHandler(NSSpeaker_MouseDown);
				PART_NSSpeakerFL.PreviewMouseUp += new MouseButtonEventHandler(NSSpeaker_MouseUp);

				PART_NSSpeakerFR.PreviewMouseMove += new MouseEventHandler(NSSpeaker_MouseMove);
				PART_NSSpeakerFR.Click += new RoutedEventHandler(NSSpeaker_Click);
				PART_NSSpeakerFR.PreviewMouseDown += new MouseButtonEventHandler(NSSpeaker_MouseDown);
				PART_NSSpeakerFR.PreviewMouseUp += new MouseButtonEventHandler(NSSpeaker_MouseUp);

				PART_NSSpeakerFC.PreviewMouseMove += new MouseEventHandler(NSSpeaker_MouseMove);
				PART_NSSpeakerFC.Click += new RoutedEventHandler(NSSpeaker_Click);
				PART_NSSpeakerFC.PreviewMouseDown += new MouseButtonEventHandler(NSSpeaker_MouseDown);
				PART_NSSpeakerFC.PreviewMouseUp += new MouseButtonEventHandler(NSSpeaker_MouseUp);

				PART_NSSpeakerRL.PreviewMouseMove += new MouseEventHandler(NSSpeaker_MouseMove);
				PART_NSSpeakerRL.Click += new RoutedEventHandler(NSSpeaker_Click);
				PART_NSSpeakerRL.PreviewMouseDown += new MouseButtonEventHandler(NSSpeaker_MouseDown);
				PART_NSSpeakerRL.PreviewMouseUp += new MouseButtonEventHandler(NSSpeaker_MouseUp);

				PART_NSSpeakerRR.PreviewMouseMove += new MouseEventHandler(NSSpeaker_MouseMove);
				PART_NSSpeakerRR.Click += new RoutedEventHandler(NSSpeaker_Click);
				PART_NSSpeakerRR.PreviewMouseDown += new MouseButtonEventHandler(NSSpeaker_MouseDown);
				PART_NSSpeakerRR.PreviewMouseUp += new MouseButtonEventHandler(NSSpeaker_MouseUp);

				PART_NSSpeakerSL.PreviewMouseMove += new MouseEventHandler(NSSpeaker_MouseMove);
				PART_NSSpeakerSL.Click += new RoutedEventHandler(NSSpeaker_Click);
				PART_NSSpeakerSL.PreviewMouseDown += new MouseButtonEventHandler(NSSpeaker_MouseDown);
				PART_NSSpeakerSL.PreviewMouseUp += new MouseButtonEventHandler(NSSpeaker_MouseUp);

				PART_NSSpeakerSR.PreviewMouseMove += new MouseEventHandler(NSSpeaker_MouseMove);
				PART_NSSpeakerSR.Click += new RoutedEventHandler(NSSpeaker_Click);
				PART_NSSpeakerSR.PreviewMouseDown += new MouseButtonEventHandler(NSSpeaker_MouseDown);
				PART_NSSpeakerSR.PreviewMouseUp += new MouseButtonEventHandler(NSSpeaker_MouseUp);

				// Without a bound list, one speaker is made for each of the seven angle settings,
				// matching the seven buttons getButtonFromSpeaker can return.
				if (NSSpeakers == null)
				{
					NSSpeakers = new NSSpeakerList();
					NSSpeaker speaker;

					speaker = new NSSpeaker();
					speaker.NSAudioChannelSetting = ENahimicSetting.NSEF_AUDIO_FRONT_LEFT_SPEAKER_ANGLE;
					NSSpeakers.Add(speaker);

					speaker = new NSSpeaker();
					speaker.NSAudioChannelSetting = ENahimicSetting.NSEF_AUDIO_FRONT_RIGHT_SPEAKER_ANGLE;
					NSSpeakers.Add(speaker);

					speaker = new NSSpeaker();
					speaker.NSAudioChannelSetting = ENahimicSetting.NSEF_AUDIO_FRONT_CENTER_SPEAKER_ANGLE;
					NSSpeakers.Add(speaker);

					speaker = new NSSpeaker();
					speaker.NSAudioChannelSetting = ENahimicSetting.NSEF_AUDIO_REAR_LEFT_SPEAKER_ANGLE;
					NSSpeakers.Add(speaker);

					speaker = new NSSpeaker();
					speaker.NSAudioChannelSetting = ENahimicSetting.NSEF_AUDIO_REAR_RIGHT_SPEAKER_ANGLE;
					NSSpeakers.Add(speaker);

					speaker = new NSSpeaker();
					speaker.NSAudioChannelSetting = ENahimicSetting.NSEF_AUDIO_SIDE_LEFT_SPEAKER_ANGLE;
					NSSpeakers.Add(speaker);

					speaker = new NSSpeaker();
					speaker.NSAudioChannelSetting = ENahimicSetting.NSEF_AUDIO_SIDE_RIGHT_SPEAKER_ANGLE;
					NSSpeakers.Add(speaker);
				}

				foreach (NSSpeaker speaker in NSSpeakers)
				{
					// The link goes both ways: the speaker keeps its button for placement and
					// visibility, and the button keeps its speaker for the mouse handlers and
					// symmetry.
					NahimicSettingsSpeakerButton speakerButton = getButtonFromSpeaker(speaker);
					speaker.NSSpeakerButton = speakerButton;
					speakerButton.Speaker = speaker;
					if (((int)NSAudioMask & speaker.NSAudioMask) != 0)
					{
						speakerButton.Visibility = Visibility.Visible;

						speaker.MMDeviceId = MMDeviceID;

						//check for existing value
						float val = 0;
						s_NahimicSettings.GetFloatSetting(speaker.NSAudioChannelSetting, out val);
						double angle = val * Math.PI / 180.0;

						speaker.NSAngle = angle;
						UpdateSpeakerAngle(speaker);
					}
					else
					{
						speakerButton.Visibility = Visibility.Hidden;
					}
				}
			}
			catch (COMException) { }

			s_NahimicSettings.SerializeOnWrite(true);
			IsBlind = false;
		}

		private void UpdateSpeakersMMDevice()
		{
			foreach (NSSpeaker speaker in NSSpeakers)
			{
				speaker.MMDeviceId = MMDeviceID;
			}
		}

		/// <summary>
		/// Each -= passes a new delegate for the same method and target, which removes the one
		/// added in Loaded, so repeated load and unload cycles do not stack handlers.
		/// </summary>
		private void NahimicSettingsBaseControl_Unloaded(object sender, RoutedEventArgs e)
		{
			UnsubscribeFromNSetting();

			foreach (NahimicSettingsSpeakerButton speakerButton in new NahimicSettingsSpeakerButton[] { PART_NSSpeakerFL, PART_NSSpeakerFR, PART_NSSpeakerFC, PART_NSSpeakerRL, PART_NSSpeakerRR, PART_NSSpeakerSL, PART_NSSpeakerSR })
			{
				speakerButton.PreviewMouseMove -= new MouseEventHandler(NSSpeaker_MouseMove);
				speakerButton.Click -= new RoutedEventHandler(NSSpeaker_Click);
				speakerButton.PreviewMouseDown -= new MouseButtonEventHandler(NSSpeaker_MouseDown);
				speakerButton.PreviewMouseUp -= new MouseButtonEventHandler(NSSpeaker_MouseUp);
			}
		}

		/// <summary>
		/// Only the first speaker bound to the changed setting is updated. When the new value
		/// equals the current angle, the loop stops before UpdateSpeakerAngle, so the value is not
		/// written back and the button is not moved again.
		/// </summary>
		public override void Notify(ENahimicSetting eSetting)
		{
			IsBlind = true;
			foreach (NSSpeaker speaker in NSSpeakers)
			{
				if (eSetting == speaker.NSAudioChannelSetting)
				{
					float val = 0;
					s_NahimicSettings.GetFloatSetting(eSetting, out val);
					double angle = val * Math.PI / 180.0;
					if (speaker.NSAngle == angle)
					{
						break;
					}

					speaker.NSAngle = angle;
					UpdateSpeakerAngle(speaker);

					break;
				}
			}
			IsBlind = false;
		}

		/// <summary>
		/// A press starts a possible drag. IsDragging is set at once, and after 120 ms a background
		/// thread makes the button movable, hides the cursor and starts loop audio, but only if the
		/// button is still held. A release within 120 ms clears IsDragging, so a short press never
		/// becomes a drag.
		/// </summary>
		void NSSpeaker_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (NSSpeakersDraggable)
			{
				NahimicSettingsSpeakerButton speakerButton = (NahimicSettingsSpeakerButton)sender;
				NSSpeaker speaker = getSpeakerFromButton(speakerButton);

				speakerButton.IsDragging = true;
				Thread dragThread = new Thread(delegate ()
				{
					Thread.Sleep(120);

					// Invoke runs the change on the UI thread, which owns the button and the
					// cursor; the worker thread may not touch them itself.
					this.Dispatcher.Invoke(DispatcherPriority.DataBind, (Action)(() =>
					{
						if (speakerButton.IsDragging)
						{
							speakerButton.IsMovable = true;
							Mouse.OverrideCursor = Cursors.None;
							speaker.StartLoopAudio();
						}
					}));
				});
				dragThread.Start();
			}
			// Stored for every press in a static field that all instances of this control share,
			// and read by NSSpeaker_Click.
			s_TickCount = Environment.TickCount;
		}

		void NSSpeaker_MouseUp(object sender, MouseButtonEventArgs e)
		{
			NahimicSettingsSpeakerButton speakerButton = (NahimicSettingsSpeakerButton)sender;
			NSSpeaker speaker = getSpeakerFromButton(speakerButton);

			// Releasing ends both a pending and an active drag, and restores the arrow cursor that
			// the drag thread hid.
			speakerButton.IsDragging = false;
			speakerButton.IsMovable = false;
			Mouse.OverrideCursor = Cursors.Arrow;
			speaker.StopLoopAudio();
		}

		static int s_TickCount = 0;

		void NSSpeaker_Click(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
			int currentTickCount = Environment.TickCount;

			// A click counts as playback only within 400 ms of the last press. A press at 1000 and
			// a click at 1300 gives 300 and plays; a click at 1500 gives 500 and is ignored.
			if (currentTickCount - s_TickCount > 400)
			{
				// dont appear as a click, so not a speaker playback
				return;
			}

			NahimicSettingsSpeakerButton speakerButton = (NahimicSettingsSpeakerButton)sender;
			NSSpeaker speaker = getSpeakerFromButton(speakerButton);

			speakerButton.IsDragging = false;
			speakerButton.IsMovable = false;
			Mouse.OverrideCursor = Cursors.Arrow;

			speaker.Play();
		}

		/// <summary>
		/// Writes the angle through the speaker, then places and rotates the button. With NSAngle 0
		/// the working angle is -π/2, so cos 0 and sin -1 put the button straight above the center;
		/// NSAngle π/2 gives -π, which is the left side.
		/// </summary>
		private void UpdateSpeakerAngle(NSSpeaker speaker)
		{
			speaker.SetSpeakerAngleSetting(speaker.NSAngle);

			double angle = speaker.NSAngle;
			NahimicSettingsSpeakerButton speakerButton = speaker.NSSpeakerButton;

			angle = -angle;
			angle -= Math.PI / 2.0;
			double deg = angle * 180 / Math.PI;
			// The rotation works out to 90 minus NSAngle in degrees: 90 for NSAngle 0, and 0 for
			// NSAngle π/2.
			speakerButton.LayoutTransform = new RotateTransform(deg + 180, 0, 0);

			Point p = new Point(canvasCenter.X + NSSpeakersRadius * Math.Cos(angle), canvasCenter.Y + NSSpeakersRadius * Math.Sin(angle));

			// Subtracting half the measured size centers the button on the circle point instead of
			// putting its corner there.
			Canvas.SetLeft(speakerButton, p.X - (speakerButton.ActualWidth / 2.0));
			Canvas.SetTop(speakerButton, p.Y - (speakerButton.ActualHeight / 2));
			Canvas.SetRight(speakerButton, 0.0);
			Canvas.SetBottom(speakerButton, 0.0);
			// The label shows whole degrees, the unit the setting is stored in.
			speakerButton.Content = (int)Math.Round(speaker.NSAngle * 180.0 / Math.PI);
		}
		private void PlaySpeakerDemoSound(ENahimicSetting eAudioChannelSetting)
		{
			foreach (NSSpeaker speaker in NSSpeakers)
			{
				if (speaker.NSAudioChannelSetting == eAudioChannelSetting)
				{
					speaker.Play();
				}
			}
		}
		NahimicSettingsSpeakerButton getButtonFromSpeaker(NSSpeaker speaker)
		{
			NahimicSettingsSpeakerButton speakerButton = null;
			switch (speaker.NSAudioChannelSetting)
			{
				case ENahimicSetting.NSEF_AUDIO_FRONT_LEFT_SPEAKER_ANGLE:
					speakerButton = PART_NSSpeakerFL;
					break;
				case ENahimicSetting.NSEF_AUDIO_FRONT_RIGHT_SPEAKER_ANGLE:
					speakerButton = PART_NSSpeakerFR;
					break;
				case ENahimicSetting.NSEF_AUDIO_FRONT_CENTER_SPEAKER_ANGLE:
					speakerButton = PART_NSSpeakerFC;
					break;
				case ENahimicSetting.NSEF_AUDIO_REAR_LEFT_SPEAKER_ANGLE:
					speakerButton = PART_NSSpeakerRL;
					break;
				case ENahimicSetting.NSEF_AUDIO_REAR_RIGHT_SPEAKER_ANGLE:
					speakerButton = PART_NSSpeakerRR;
					break;
				case ENahimicSetting.NSEF_AUDIO_SIDE_LEFT_SPEAKER_ANGLE:
					speakerButton = PART_NSSpeakerSL;
					break;
				case ENahimicSetting.NSEF_AUDIO_SIDE_RIGHT_SPEAKER_ANGLE:
					speakerButton = PART_NSSpeakerSR;
					break;
			}

			return speakerButton;
		}

		/// <summary>
		/// Linear search by reference; returns the first speaker linked to the button, or null.
		/// </summary>
		NSSpeaker getSpeakerFromButton(NahimicSettingsSpeakerButton speakerButton)
		{
			foreach (NSSpeaker speaker in NSSpeakers)
			{
				if (speaker.NSSpeakerButton == speakerButton)
				{
					return speaker;
				}
			}

			return null;
		}

		NSSpeaker getSpeakerFromSetting(ENahimicSetting eAudioChannelSetting)
		{
			foreach (NSSpeaker speaker in NSSpeakers)
			{
				if (speaker.NSAudioChannelSetting == eAudioChannelSetting)
				{
					return speaker;
				}
			}

			return null;
		}

		/// <summary>
		/// Only a button made movable by the drag thread follows the mouse. The mouse angle is
		/// clamped to the speaker's own minimum and maximum before it is stored and drawn.
		/// </summary>
		private void NSSpeaker_MouseMove(object sender, MouseEventArgs e)
		{
			NahimicSettingsSpeakerButton speakerButton = (NahimicSettingsSpeakerButton)sender;

			if (speakerButton.IsMovable)
			{
				double angle = ComputeMouseAngle();
				angle = Math.Min(angle, speakerButton.Speaker.NSMaximumAngle);
				angle = Math.Max(angle, speakerButton.Speaker.NSMinimumAngle);
				speakerButton.Speaker.NSAngle = angle;
				UpdateSpeakerAngle(speakerButton.Speaker);

				// With Symmetry, the paired speaker on the other side gets the negated angle, so
				// 30 degrees on the left puts the right at -30. The center has no pair, and pairs
				// are found by button Name.
				if (Symmetry)
				{
					switch (speakerButton.Name)
					{
						case "PART_NSSpeakerFC":
							break;

						case "PART_NSSpeakerFL":
							PART_NSSpeakerFR.Speaker.NSAngle = -angle;
							UpdateSpeakerAngle(PART_NSSpeakerFR.Speaker);
							break;

						case "PART_NSSpeakerFR":
							PART_NSSpeakerFL.Speaker.NSAngle = -angle;
							UpdateSpeakerAngle(PART_NSSpeakerFL.Speaker);
							break;

						case "PART_NSSpeakerRL":
							PART_NSSpeakerRR.Speaker.NSAngle = -angle;
							UpdateSpeakerAngle(PART_NSSpeakerRR.Speaker);
							break;

						case "PART_NSSpeakerRR":
							PART_NSSpeakerRL.Speaker.NSAngle = -angle;
							UpdateSpeakerAngle(PART_NSSpeakerRL.Speaker);
							break;

						case "PART_NSSpeakerSL":
							PART_NSSpeakerSR.Speaker.NSAngle = -angle;
							UpdateSpeakerAngle(PART_NSSpeakerSR.Speaker);
							break;

						case "PART_NSSpeakerSR":
							PART_NSSpeakerSL.Speaker.NSAngle = -angle;
							UpdateSpeakerAngle(PART_NSSpeakerSL.Speaker);
							break;
						default:
							throw new System.Exception("Unknowed Speaker");
					}
				}
			}
		}

		/// <summary>
		/// Atan2 takes x before y, so the angle is measured from the downward axis, and adding π
		/// moves 0 to the top to match UpdateSpeakerAngle. Mouse straight above gives 2π, wrapped
		/// to 0. Mouse to the left gives -π/2+π = π/2, and to the right 3π/2, wrapped to -π/2.
		/// Results lie in (-π, π].
		/// </summary>
		private double ComputeMouseAngle()
		{
			Point p = Mouse.GetPosition(PART_NS3DCanvas);
			double angle = Math.Atan2(p.X - canvasCenter.X, (p.Y - canvasCenter.Y));

			angle += Math.PI;
			if (angle > Math.PI)
			{
				angle -= 2.0 * Math.PI;
			}
			if (angle < -Math.PI)
			{
				angle += 2.0 * Math.PI;
			}

			return angle;
		}

		/// <summary>
		/// Set in Loaded from the canvas size. Until then it is (0, 0), so a placement made
		/// earlier, for instance by the NSAudioMask setter, is measured from the canvas corner.
		/// </summary>
		Point canvasCenter;
		/// <summary>
		/// A plain field, not a dependency property, so it is set from code and cannot be the
		/// target of a binding.
		/// </summary>
		public bool Symmetry;
		bool IsTemplateApplied;

		/// <summary>
		/// Each part field is replaced only when the template holds a child with that name and
		/// type; otherwise the field keeps its existing value.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			IsTemplateApplied = true;

			Canvas canvas = this.GetTemplateChild("PART_NS3DCanvas") as Canvas;
			if (canvas != null)
			{
				PART_NS3DCanvas = canvas;
			}

			NahimicSettingsSpeakerButton PART_NSSpeakerFLButton = this.GetTemplateChild("PART_NSSpeakerFL") as NahimicSettingsSpeakerButton;
			if (PART_NSSpeakerFLButton != null)
			{
				PART_NSSpeakerFL = PART_NSSpeakerFLButton;
			}
			NahimicSettingsSpeakerButton PART_NSSpeakerFRButton = this.GetTemplateChild("PART_NSSpeakerFR") as NahimicSettingsSpeakerButton;

			if (PART_NSSpeakerFRButton != null)
			{
				PART_NSSpeakerFR = PART_NSSpeakerFRButton;
			}
			NahimicSettingsSpeakerButton PART_NSSpeakerFCButton = this.GetTemplateChild("PART_NSSpeakerFC") as NahimicSettingsSpeakerButton;

			if (PART_NSSpeakerFCButton != null)
			{
				PART_NSSpeakerFC = PART_NSSpeakerFCButton;
			}
			NahimicSettingsSpeakerButton PART_NSSpeakerRLButton = this.GetTemplateChild("PART_NSSpeakerRL") as NahimicSettingsSpeakerButton;

			if (PART_NSSpeakerRLButton != null)
			{
				PART_NSSpeakerRL = PART_NSSpeakerRLButton;
			}
			NahimicSettingsSpeakerButton PART_NSSpeakerRRButton = this.GetTemplateChild("PART_NSSpeakerRR") as NahimicSettingsSpeakerButton;

			if (PART_NSSpeakerRRButton != null)
			{
				PART_NSSpeakerRR = PART_NSSpeakerRRButton;
			}
			NahimicSettingsSpeakerButton PART_NSSpeakerSLButton = this.GetTemplateChild("PART_NSSpeakerSL") as NahimicSettingsSpeakerButton;

			if (PART_NSSpeakerSLButton != null)
			{
				PART_NSSpeakerSL = PART_NSSpeakerSLButton;
			}
			NahimicSettingsSpeakerButton PART_NSSpeakerSRButton = this.GetTemplateChild("PART_NSSpeakerSR") as NahimicSettingsSpeakerButton;
			if (PART_NSSpeakerSRButton != null)
			{
				PART_NSSpeakerSR = PART_NSSpeakerSRButton;
			}
		}
	}
}
