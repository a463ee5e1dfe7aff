using System.Windows.Controls;

namespace ZaldeNix
{
	/// <summary>
	/// A speaker on the circle. IsDragging marks a press that may become a drag, IsMovable a drag
	/// under way.
	/// </summary>
	public class NahimicSettingsSpeakerButton : Button
	{
		public NSSpeaker Speaker { get; set; }
		public bool IsDragging { get; set; }
		public bool IsMovable { get; set; }
	}
}
