using System.Windows.Controls;

namespace ZaldeNix
{
	/// <summary>
	/// A speaker on the circle. IsDragging is written from a worker thread, so these are plain
	/// properties.
	/// </summary>
	public class NahimicSettingsSpeakerButton : Button
	{
		public NSSpeaker Speaker { get; set; }
		public bool IsDragging { get; set; }
		public bool IsMovable { get; set; }
	}
}
